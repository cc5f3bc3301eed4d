/*
 * Tile listing an equipment's attribute for each rarity tier. Refresh takes an Equipment, and
 * UpdateView walks from its base equipment through each GetFuseEquip step. Each step's skill
 * attribute is written into the next tier label, from rare3 up to rare7. Tiers the equipment has
 * not reached are shown grey with a lock.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace GameHotfix.Game
{
    public class UIAttributeItem : UIBaseView
    {
        private Text _rare3;
        private Text _rare4;
        private Text _rare5;
        private Text _rare6;
        private Text _rare7;

        private Equipment _equipData;

        protected override void ParseComponent()
        {
            _rare3 = Find<Text>("attrRare/3/rare3");
            _rare4 = Find<Text>("attrRare/4/rare4");
            _rare5 = Find<Text>("attrRare/5/rare5");
            _rare6 = Find<Text>("attrRare/6/rare6");
            _rare7 = Find<Text>("attrRare/7/rare7");
        }

        public static async UniTask<UIAttributeItem> AddToParent(RectTransform parent)
        {
            return await AddToParent<UIAttributeItem>(ResPathUtils.GetUIPrefab("uiAttributeItem"),
                parent);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _equipData = (Equipment)arg[0];
            UpdateView();
        }

        private void UpdateView()
        {
            var equipmentDef = _equipData.GetBaseEquip();
            var rare = 0;
            // Non-belt items start at the rare4 label and hide the rare3 row; belts start at
            // rare3.
            if (_equipData.slot != Equipment.SlotType.Belt)
            {
                rare = 1;
                _rare3.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                rare = 0;
                _rare3.transform.parent.gameObject.SetActive(true);
            }

            // The loop ends when GetFuseEquip returns null. Steps beyond the fifth label find no
            // text and are skipped.
            for (; equipmentDef != null; equipmentDef = Equipment.GetFuseEquip(equipmentDef))
            {
                Text text = null;
                switch (rare)
                {
                    case 0:
                        text = _rare3;
                        break;
                    case 1:
                        text = _rare4;
                        break;
                    case 2:
                        text = _rare5;
                        break;
                    case 3:
                        text = _rare6;
                        break;
                    case 4:
                        text = _rare7;
                        break;
                }

                if (text != null)
                {
                    var att = AttributeModel.Instance.GetSkillAttr(equipmentDef);
                    text.text = att;
                    // A step with a higher ID than the held equipment's tid has not been reached
                    // yet, so it gets grey text and the lock image.
                    if (_equipData.tid < equipmentDef.ID)
                        text.color = Color.gray;
                    else
                        text.color = Color.white;
                    text.transform.parent.Find("lockImage").gameObject.SetActive(att == "" ||
                                                                                 _equipData.tid < equipmentDef.ID);
                    // rare advances only on a non-empty attribute, so an empty step is written to
                    // the current label and the next step overwrites it. For example, a non-belt
                    // item with an empty base step writes "" to rare4 with the lock on, and the
                    // first fuse step then reuses rare4.
                    if (att != "")
                        rare++;
                }
            }
        }
    }
}
