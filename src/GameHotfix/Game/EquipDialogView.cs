/*
 * Shows an owned piece of equipment and lets the player equip it, unequip it, upgrade it once,
 * upgrade it to the maximum, or open the dismantle dialog. Refresh stores the Equipment, shows
 * Equip or UnEquip depending on whether it is worn, redraws through UpdateView and hides the hero,
 * which Dispose shows again. WeaponsModel's UpdateEquipment event redraws only when its uid
 * matches, and DismantleEquip closes the dialog. The actions also dispatch RED_DOT_EQUIP on
 * PlayerModel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GameHotfix.Framework;
namespace GameHotfix.Game
{
	public class EquipDialogView : AlertDialogView
	{
		private Text _uiEquipName;
		private RectTransform _uiEquipIcon;
		private Image _uiAttributeIcon;
		private Text _uiAttributeName;
		private Text _textAttr;
		private GameObject _eff_attribute;
		private Button _uiBtnClose;
		private Button _btnDismantle;
		private Text _uiDescribeText;
		private Text _uiLevelText;
		private GameObject _eff_level;
		private Text _leftUpText;
		private RectTransform _attr;
		private RectTransform _goldIcon;
		private Text _textGoldNum;
		private Transform _blueprint;
		private Image _blueIcon;
		private Text _textBlueNum;
		private Button _btnUnEquip;
		private Button _btnEquip;
		private Button _btnUpgrade;
		private Button _btnUpgradeAll;
		/// <summary>
		/// Reused list of effect transforms, cleared and refilled by SetParticleScale on each
		/// Refresh.
		/// </summary>
		private List<Transform> particleTr = new List<Transform>();

		public EquipDialogView() : base("uiEquipDialog")
		{

		}

		protected override void ParseComponent()
		{
			_uiEquipName = Find<Text>("root/Top/uiEquipName");
			_uiEquipIcon = Find<RectTransform>("root/Top/uiEquipIcon");
			_uiAttributeIcon = Find<Image>("root/Top/attribute/Image/uiAttributeIcon");
			_uiAttributeName = Find<Text>("root/Top/attribute/Image/uiAttributeName");
			_textAttr = Find<Text>("root/Top/attribute/textAttr");
			_eff_attribute = Find("root/Top/attribute/eff_attribute");
			_uiBtnClose = Find<Button>("root/Top/uiBtnClose");
			_btnDismantle = Find<Button>("root/Top/btnDismantle");
			_uiDescribeText = Find<Text>("root/Top/uiDescribe/uiDescribeText");
			_uiLevelText = Find<Text>("root/Top/uiLevelText");
			_eff_level = Find("root/Top/uiLevelText/eff_level");
			_leftUpText = Find<Text>("root/Top/leftTips/leftUpText");
			_attr = Find<RectTransform>("root/attr");
			_goldIcon = Find<RectTransform>("root/cost/goldIcon");
			_textGoldNum = Find<Text>("root/cost/textGoldNum");
			_blueprint = Find<Transform>("root/blueprint");
			_blueIcon = Find<Image>("root/blueprint/blueIcon");
			_textBlueNum = Find<Text>("root/blueprint/textBlueNum");
			_btnUnEquip = Find<Button>("root/btnUnEquip");
			_btnEquip = Find<Button>("root/btnEquip");
			_btnUpgrade = Find<Button>("root/btnUpgrade");
			_btnUpgradeAll = Find<Button>("root/btnUpgradeAll");
		}

		protected override void ParseComponentExt()
		{
			base.ParseComponentExt();
			ListenButton(_uiBtnClose, CloseAlert);
			ListenButton(_btnUpgrade, OnUpgradeClick);
			ListenButton(_btnUpgradeAll, OnUpgradeAllClick);
			ListenButton(_btnEquip, OnEquipClick);
			ListenButton(_btnUnEquip, OnUnEquipClick);
			ListenButton(_btnDismantle, OnDismantleClick);
		}

		protected override bool Stack() => false;

		/// <summary>
		/// Opens the separate dismantle dialog for this equipment. The dismantle itself happens
		/// there, and this dialog closes when WeaponsModel raises DismantleEquip.
		/// </summary>
		private void OnDismantleClick()
		{
			if (_equipData != null)
			{
				DialogManager.ShowDismantleDialog(_equipData);
				DispatchEvent("UpdateWeapon");
				PlayerModel.Instance.DispatchEvent("RED_DOT_EQUIP");
			}
		}


		/// <summary>
		/// Levels up once, only after CheckLevelUp passes, and plays both effects. The widgets are
		/// redrawn only by UpdateView, which OnUpdateEquipment calls for an UpdateEquipment event
		/// whose uid matches.
		/// </summary>
		private void OnUpgradeClick()
		{
			if (_equipData != null)
			{
				if (WeaponsModel.Instance.CheckLevelUp(_equipData))
				{
					WeaponsModel.Instance.LevelUp(_equipData);
					PlayEff();
					AttributeModel.Instance.DispatchEvent("UpdateAttribute");
					PlayerModel.Instance.DispatchEvent("RED_DOT_EQUIP");
				}
			}
		}


		/// <summary>
		/// Uses the same CheckLevelUp gate as the single upgrade, but calls LevelUpMax instead of
		/// LevelUp.
		/// </summary>
		private void OnUpgradeAllClick()
		{
			if (_equipData != null)
			{
				if (WeaponsModel.Instance.CheckLevelUp(_equipData))
				{
					WeaponsModel.Instance.LevelUpMax(_equipData);
					PlayEff();
					AttributeModel.Instance.DispatchEvent("UpdateAttribute");
					PlayerModel.Instance.DispatchEvent("RED_DOT_EQUIP");
				}
			}
		}

		private void OnEquipClick()
		{
			if (_equipData != null)
			{
				WeaponsModel.Instance.Equip(_equipData);
				SoundManager.Instance.PlaySound("AU_1013");
				CloseAlert();
			}

			// RED_DOT_EQUIP is dispatched even when no equipment is set.
			PlayerModel.Instance.DispatchEvent("RED_DOT_EQUIP");
		}

		private void OnUnEquipClick()
		{
			if (_equipData != null)
			{
				// Unequipping goes by the item's slot, not its uid.
				WeaponsModel.Instance.UnEquip(_equipData.slot);
				CloseAlert();
			}

			PlayerModel.Instance.DispatchEvent("RED_DOT_EQUIP");
		}

		protected override void RegisterEvent()
		{
			base.RegisterEvent();
			WeaponsModel.Instance.AddEventListener("UpdateEquipment", OnUpdateEquipment);
			WeaponsModel.Instance.AddEventListener("DismantleEquip", OnDismantleEquip);
		}

		protected override void UnRegisterEvent()
		{
			base.UnRegisterEvent();
			WeaponsModel.Instance.RemoveEventListener("UpdateEquipment", OnUpdateEquipment);
			WeaponsModel.Instance.RemoveEventListener("DismantleEquip", OnDismantleEquip);
		}

		private void OnDismantleEquip(BaseEvent a)
		{
			DoCloseAlert();
		}


		private void OnUpdateEquipment(BaseEvent evt)
		{
			var equipment = (Equipment) evt.EventObj;
			// Filtering by uid keeps updates to other equipment from redrawing this dialog; while
			// _equipData is null, every event is ignored.
			if (_equipData != null && _equipData.uid == equipment.uid)
			{
				UpdateView();
			}
		}

		private UIItemIcon _eIcon;
		private Equipment _equipData;

		protected override void Refresh(params object[] arg)
		{
			base.Refresh(arg);
			// arg[0] must be the Equipment to show.
			_equipData = (Equipment) arg[0];
			var isEquip = WeaponsModel.Instance.IsWeaponEquip(_equipData);
			_btnEquip.gameObject.SetActive(!isEquip);
			_btnUnEquip.gameObject.SetActive(isEquip);

			UpdateView();

			SetLeftUpText();
			InitAttributeItem();
			// Hides the hero while the dialog is open; Dispose calls SetHeroVisible(true) to undo
			// this.
			WeaponsModel.Instance.SetHeroVisible(false);
			GuideModel.Instance.CheckGuide(GuideId.EquipButton);
			SetParticleScale();
		}

		/// <summary>
		/// Shrinks the two effect objects on screens narrower than the 1080x1920 reference. The
		/// reference ratio is 1080/1920 = 0.5625; a 1080x2400 screen gives 0.45, so the scale is
		/// 0.45/0.5625 = 0.8. Ratios of 0.5625 or more reset the scale to 1.
		/// </summary>
		private void SetParticleScale()
		{
			float viewWidth = 1080f;
			float viewHeight = 1920f;
			float targetLength = viewWidth / viewHeight;
			float rateLength = (float) Screen.width / Screen.height;
			// Clearing first keeps repeated Refresh calls from appending the same transforms
			// again.
			particleTr.Clear();
			particleTr.Add(_eff_attribute.transform);
			particleTr.Add(_eff_level.transform);
			foreach (Transform transform in particleTr)
			{
				if (rateLength < targetLength)
				{
					var scale = rateLength / targetLength;
					transform.localScale = Vector3.one * scale;
				}
				else
				{
					transform.localScale = Vector3.one;
				}
			}
		}

		private UIAttributeItem _attributeItem;

		/// <summary>
		/// Destroys everything under _attr, then awaits one new UIAttributeItem that shows
		/// _equipData.
		/// </summary>
		private async void InitAttributeItem()
		{
			foreach (Transform child in _attr)
			{
				Object.Destroy(child.gameObject);
			}

			_attributeItem = await UIAttributeItem.AddToParent(_attr);
			_attributeItem.Show(_equipData);
		}

		private async void UpdateView()
		{
			// The dismantle button appears only above level 1.
			_btnDismantle.gameObject.SetActive(_equipData.lv > 1);

			// Old icons go to ResourceManager.CollectObj before one new icon is added. The icon,
			// name and description then come from the first dismantle output, so that list must
			// hold at least one item.
			foreach (Transform child in _uiEquipIcon)
			{
				ResourceManager.CollectObj(child.gameObject);
			}

			_eIcon = await UIItemIcon.AddToParent(_uiEquipIcon);
			var outputs = WeaponsModel.GetDismantleOutputs(_equipData);
			_eIcon.Show(outputs[0]);
			_eIcon.DisplayObject.transform.localScale = Vector3.one * 0.8f;
			ItemDef itemCfg = ItemConfig.Get(outputs[0].ConfigID);
			_uiEquipName.text = LocationManager.GetLanguage(itemCfg.Resname);

			_uiDescribeText.text = LocationManager.GetLanguage(itemCfg.Desc);
			var attributeIcon = "";
			if (_equipData.GetEquipCfg().AttrKey == "13")
				attributeIcon = "sword";
			else if (_equipData.GetEquipCfg().AttrKey == "12")
				attributeIcon = "life";
			_uiAttributeIcon.sprite = await SpriteAtlasMgr.Instance.LoadSprite("uiEquipDialog", attributeIcon);
			_uiAttributeIcon.SetNativeSize();
			var def = _equipData.GetEquipCfg();
			var attrList = AttributeModel.ParseAttrStr(def.AttrKey, def.AttrValue);
			// Only the first parsed attribute is shown, and ElementAt(0) throws when the parsed
			// collection is empty. Its value comes from GetBaseAttribute for that key.
			var attr = attrList.ElementAt(0);
			var attrKey = attr.Key;
			var attrValue = _equipData.GetBaseAttribute(attrKey);
			AttributionDef attributionDef = AttributionConfig.Get(attrKey);
			var type = attributionDef.Type;
			// Type 1 values are shown as percentages: 0.15 becomes " +15%". Math.Round rounds
			// halves to even, so 0.125 shows " +12%". Other types leave both texts unchanged.
			switch (type)
			{
				case 0:
					_textAttr.text = " +" + attrValue.ToString();
					_uiAttributeName.text = LocationManager.GetLanguage(attributionDef.Name);
					break;
				case 1:
					_textAttr.text = " +" + System.Math.Round((double) (attrValue * 100)) + "%";
					_uiAttributeName.text = LocationManager.GetLanguage(attributionDef.Name);
					break;
			}


			// Hidden first, so it becomes visible only when some cost entry is a Type 2 item
			// handled below.
			_blueprint.gameObject.SetActive(false);

			// Each cost is an item id paired with an amount. Gold shows owned/required, e.g. 500
			// owned against 800 needed shows "500/800" in red. Other ids count only if their
			// ItemDef has Type 2; the config's Slot then picks the blueprint icon and the owned
			// count from GetBlueNum.
			var costs = WeaponsModel.Instance.GetLevelUpCost(_equipData);
			for (int i = 0; i < costs.Count; i++)
			{
				int id = costs[i].Key;
				int cost = costs[i].Value;
				if (id == ItemID.Gold)
				{
					_textGoldNum.text = ItemModel.GetItemNum(ItemID.Gold) + "/" + cost;
					var goldEnough = ItemModel.CheckItemEnough(id, cost);
					_textGoldNum.color = goldEnough ? Color.white : Color.red;
				}
				else
				{
					ItemDef itemCfg2 = ItemConfig.Get(id);
					// A missing config makes itemCfg2?.Type null, which never equals 2, so that
					// cost is skipped.
					if (itemCfg2?.Type == 2)
					{
						var slot = (Equipment.SlotType) itemCfg2.Slot;
						LoadBlueIcon(slot);
						int num = WeaponsModel.Instance.GetBlueNum(slot);
						_textBlueNum.color = num >= cost ? Color.white : Color.red;
						_textBlueNum.text = num + "/" + cost;
						_blueprint.gameObject.SetActive(true);
					}
				}
			}


			_uiLevelText.text = LocationManager.GetLanguage(1102) + _equipData.lv + "/" + _equipData.GetEquipCfg().LevelMAX;
		}

		private void SetLeftUpText()
		{
			var rare = _equipData.rare;
			switch (rare)
			{
				case Equipment.RareLevel.One:
					_leftUpText.text = LocationManager.GetLanguage(1113);
					break;
				case Equipment.RareLevel.Two:
					_leftUpText.text = LocationManager.GetLanguage(1114);
					break;
				case Equipment.RareLevel.Three:
					_leftUpText.text = LocationManager.GetLanguage(1115);
					break;
				case Equipment.RareLevel.Four:
				case Equipment.RareLevel.Five:
				case Equipment.RareLevel.Six:
					_leftUpText.text = LocationManager.GetLanguage(1116);
					break;
				case Equipment.RareLevel.Seven:
				case Equipment.RareLevel.Eight:
				case Equipment.RareLevel.Nine:
					_leftUpText.text = LocationManager.GetLanguage(1117);
					break;
				case Equipment.RareLevel.Ten:
				case Equipment.RareLevel.Eleven:
				case Equipment.RareLevel.Twelve:
					_leftUpText.text = LocationManager.GetLanguage(1118);
					break;
			}
		}

		/// <summary>
		/// Maps the slot to a sprite name in the "Equips" atlas; slots not listed leave the name
		/// empty. Because this is async void, the sprite may be assigned after UpdateView has moved
		/// on.
		/// </summary>
		private async void LoadBlueIcon(Equipment.SlotType st)
		{
			string png = "";

			switch (st)
			{
				case Equipment.SlotType.Arms:
					png = "drawing-arms";
					break;
				case Equipment.SlotType.Belt:
					png = "drawing-belt";
					break;
				case Equipment.SlotType.Necklace:
					png = "drawing-necklace";
					break;
				case Equipment.SlotType.Clothes:
					png = "drawing-clothes";
					break;
				case Equipment.SlotType.Shoe:
					png = "drawing-shoe";
					break;
				case Equipment.SlotType.Glove:
					png = "drawing-glove";
					break;
			}

			_blueIcon.sprite = await SpriteAtlasMgr.Instance.LoadSprite("Equips", png);
		}

		/// <summary>
		/// Both effect objects must carry a ParticleSystem, since GetComponent is called on each
		/// play.
		/// </summary>
		private void PlayEff()
		{
			_eff_attribute.GetComponent<ParticleSystem>().Play();
			_eff_level.GetComponent<ParticleSystem>().Play();
		}

		/// <summary>
		/// After the base teardown and the child disposals, this reverses the hero hiding done in
		/// Refresh and runs the EquipTips guide check.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			_eIcon?.Dispose();
			_attributeItem?.Dispose();
			WeaponsModel.Instance.SetHeroVisible(true);
			GuideModel.Instance.CheckGuide(GuideId.EquipTips);
		}
	}


}
