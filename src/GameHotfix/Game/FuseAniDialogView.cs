/*
 * Plays the equipment fusion animation in one of two modes, chosen by the bool passed to Refresh.
 * In single-fuse mode, WeaponsModel's fuse data appears as a result icon plus one or two material
 * icons that shake and slide to the center. A DOTween callback then swaps in the final icon,
 * effects and level/attribute tips, and only after the tips finish does DoFuse(true) commit the
 * fuse and show the close button. In fuse-all mode, five material icons spin into the center and
 * the dialog closes itself after WeaponsModel.FuseAll. Both modes share equipPosis and
 * startEquipPosis, and reward decides what closing opens next.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class FuseAniDialogView : AlertDialogView
    {
        private RectTransform _title;
        private RectTransform _frame;
        private RectTransform _effectPosi;
        private RectTransform _fusePosi;
        private RectTransform _equipPosi01;
        private RectTransform _equipPosi02;
        private RectTransform _equipPosi03;
        private RectTransform _fuseAllPosi;
        private RectTransform _equipPosi04;
        private RectTransform _equipPosi05;
        private RectTransform _equipPosi06;
        private RectTransform _equipPosi07;
        private RectTransform _equipPosi08;
        private Text _equipName;
        private RectTransform _levelUpperLimit;
        private Text _oldGrade;
        private Text _newGrade;
        private RectTransform _attributeChange;
        private Text _oldValue;
        private Text _newValue;
        private RectTransform _newAttribute;
        private Text _newAttributeText;
        private Button _closeBtn;
        /// <summary>
        /// Materials returned by the single fuse. It is null in fuse-all mode; when it is
        /// non-empty, the close button opens the return-materials dialog instead of a plain close.
        /// </summary>
        private List<ItemData> reward;
        private bool isFuseAll;
        /// <summary>
        /// Indices 0–2 are the single-fuse material slots under fusePosi and 3–7 the five fuse-all
        /// slots under fuseAllPosi; every method indexes this list by those ranges.
        /// </summary>
        private List<RectTransform> equipPosis;
        /// <summary>
        /// Index-aligned with equipPosis, this list is used to undo the move-to-center tweens
        /// before the dialog closes.
        /// </summary>
        private List<Vector3> startEquipPosis;

        public FuseAniDialogView() : base("uiFuseAniDialog")
        {
        }

        protected override void ParseComponent()
        {
            _title = Find<RectTransform>("Root/top/title");
            _frame = Find<RectTransform>("Root/top/frame");
            _effectPosi = Find<RectTransform>("Root/top/effectPosi");
            _fusePosi = Find<RectTransform>("Root/top/fusePosi");
            _equipPosi01 = Find<RectTransform>("Root/top/fusePosi/equipPosi01");
            _equipPosi02 = Find<RectTransform>("Root/top/fusePosi/equipPosi02");
            _equipPosi03 = Find<RectTransform>("Root/top/fusePosi/equipPosi03");
            _fuseAllPosi = Find<RectTransform>("Root/top/fuseAllPosi");
            _equipPosi04 = Find<RectTransform>("Root/top/fuseAllPosi/equipPosi04");
            _equipPosi05 = Find<RectTransform>("Root/top/fuseAllPosi/equipPosi05");
            _equipPosi06 = Find<RectTransform>("Root/top/fuseAllPosi/equipPosi06");
            _equipPosi07 = Find<RectTransform>("Root/top/fuseAllPosi/equipPosi07");
            _equipPosi08 = Find<RectTransform>("Root/top/fuseAllPosi/equipPosi08");
            _equipName = Find<Text>("Root/top/equipName");
            _levelUpperLimit = Find<RectTransform>("Root/bottom/tips/LevelUpperLimit");
            _oldGrade = Find<Text>("Root/bottom/tips/LevelUpperLimit/oldGrade");
            _newGrade = Find<Text>("Root/bottom/tips/LevelUpperLimit/newGrade");
            _attributeChange = Find<RectTransform>("Root/bottom/tips/attributeChange");
            _oldValue = Find<Text>("Root/bottom/tips/attributeChange/oldValue");
            _newValue = Find<Text>("Root/bottom/tips/attributeChange/newValue");
            _newAttribute = Find<RectTransform>("Root/bottom/tips/newAttribute");
            _newAttributeText = Find<Text>("Root/bottom/tips/newAttribute/newAttributeText");
            _closeBtn = Find<Button>("Root/bottom/closeBtn");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_closeBtn, OnCloseBtnClick);
            ShowFadeAni = false;
            equipPosis = new List<RectTransform>();
            startEquipPosis = new List<Vector3>();
            // The add order fixes the indices that Fuse, ShowFuseMaterials, FuseAllAnimation and
            // PlayFinalEff rely on.
            equipPosis.Add(_equipPosi01);
            equipPosis.Add(_equipPosi02);
            equipPosis.Add(_equipPosi03);
            equipPosis.Add(_equipPosi04);
            equipPosis.Add(_equipPosi05);
            equipPosis.Add(_equipPosi06);
            equipPosis.Add(_equipPosi07);
            equipPosis.Add(_equipPosi08);
            // Positions are captured here, before any tween has moved the slots, so they are the
            // layout positions.
            foreach (var item in equipPosis)
            {
                startEquipPosis.Add(item.localPosition);
            }
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // arg[0] must be a boxed bool; a missing or differently typed argument throws before
            // anything is shown.
            isFuseAll = (bool) arg[0];
            // Runs first so that icons and effects left from a previous show are cleared before
            // new ones are added.
            InitView();
            if(isFuseAll) FuseAll();
            else Fuse();
        }

        private void InitView()
        {
            // Iterates from the last child down so indices stay valid if collecting detaches the
            // child from the parent.
            for (var i = _frame.childCount - 1; i >= 0; i--)
            {
                ResourceManager.CollectObj(_frame.GetChild(i).gameObject);
            }

            for (var i = _effectPosi.childCount - 1; i >= 0; i--)
            {
                ResourceManager.CollectObj(_effectPosi.GetChild(i).gameObject);
            }

            // Re-enables every slot, because PlayFinalEff and ShowFinalEquip hide them during a
            // run.
            foreach (var item in equipPosis)
            {
                item.gameObject.SetActive(true);
                for (var i = item.childCount - 1; i >= 0; i--)
                {
                    ResourceManager.CollectObj(item.GetChild(i).gameObject);
                }
            }
            // Everything below starts hidden and is revealed by animation callbacks; the close
            // button appears only after the fuse commits, or at once in fuse-all mode.
            _title.gameObject.SetActive(false);
            _equipName.gameObject.SetActive(false);
            _levelUpperLimit.gameObject.SetActive(false);
            _attributeChange.gameObject.SetActive(false);
            _newAttribute.gameObject.SetActive(false);
            _closeBtn.gameObject.SetActive(false);
        }

        private async void Fuse()
        {
            var readyFuse = DataModelBase<WeaponsModel>.Instance.IsReadyFuse();
            var fuseData = DataModelBase<WeaponsModel>.Instance.GetFuse();
            
            // With no fuse data nothing is shown and no fuse happens, and the close button stays
            // hidden from InitView.
            if (fuseData.Count == 0)
                return;
            //合成装备展示
            var icon = await UIEquipIcon.AddToParent(_frame);
            // fuseData[0] fills the large frame icon, while the last entry is treated as the
            // fusion result elsewhere.
            icon.Interactable = false;
            icon.Show(fuseData[0]);
            icon.RectTransform.localScale = Vector3.one * 1f;
            
            // The count picks the layout: 3 entries put fuseData[1] at slot 0, 4 entries put
            // fuseData[1] at both slots 1 and 2, and any other count shows only the frame icon.
            if (fuseData.Count == 3)
            {
                var icon1 = await UIEquipIcon.AddToParent(equipPosis[0]);
                icon1.Interactable = false;
                icon1.Show(fuseData[1]);
                icon1.RectTransform.localScale = Vector3.one * 0.5f;
                PlayerEff("eff_equip_star",equipPosis[0],Vector3.zero,200);
            }
            else if (fuseData.Count == 4)
            {
                for (var i = 1; i <= 2; i++)
                {
                    var icon1 = await UIEquipIcon.AddToParent(equipPosis[i]);
                    icon1.Interactable = false;
                    icon1.Show(fuseData[1]);
                    icon1.RectTransform.localScale = Vector3.one * 0.5f;
                    PlayerEff("eff_equip_star",equipPosis[i],Vector3.zero,200);
                }
            }
            //合成动画
            FuseAnimation(fuseData);
            // Analytics are reported for the last entry as soon as the animation is queued, before
            // the fuse is committed in DOFuse.
            var equip = fuseData[fuseData.Count - 1];
            DataModelBase<AnalyticsModel>.Instance.TrackEquipFuse((int)equip.slot,equip.lv,(int)equip.rare,equip.tid);
        }
        
        /// <summary>
        /// Shakes the material slots for 0.5 s, after which each slot's OnComplete starts a
        /// separate 0.2 s move to the center. The final callback at 0.5 + 0.2 = 0.7 s lines up with
        /// the end of that move. For counts other than 3 or 4 nothing shakes, but the callback
        /// still fires at 0.7 s.
        /// </summary>
        private void FuseAnimation(List<Equipment> fuseData)
        {
            var _sequence = DOTween.Sequence();
            var shakeDuration = 0.5f;
            var shakePower = Vector3.one * 10f;
            var shakeVibrato = 30;
            var moveDur = 0.2f;
            if (fuseData.Count == 3)
            {
                var tweener1 = _equipPosi01.DOShakePosition(shakeDuration, shakePower, shakeVibrato)
                    .OnComplete(() =>
                    {
                        _equipPosi01.DOLocalMove(Vector3.zero, moveDur);
                    });
                _sequence.Append(tweener1);
            }
            else if (fuseData.Count == 4)
            {
                var tweener1 = _equipPosi02.DOShakePosition(shakeDuration, shakePower, shakeVibrato)
                    .OnComplete(() =>
                    {
                        _equipPosi02.DOLocalMove(Vector3.zero, moveDur);
                    });
                var tweener2 = _equipPosi03.DOShakePosition(shakeDuration, shakePower, shakeVibrato)
                    .OnComplete(() =>
                    {
                        _equipPosi03.DOLocalMove(Vector3.zero, moveDur);
                    });
                _sequence.Append(tweener1);
                // Join makes the second slot shake alongside the first rather than after it.
                _sequence.Join(tweener2);
                // The sound fires at 0.4 s, during the shake, and only the four-entry layout adds
                // it.
                _sequence.InsertCallback(0.4f,()=>
                {
                    SoundManager.Instance.PlaySound("AU_equipment_synthesis");
                });
            }
            
            _sequence.InsertCallback(shakeDuration+moveDur,()=>
            {
                // The effect is played first, which hides the fuse-all slots; then the result icon
                // replaces the frame contents, and the tips chain ends in DOFuse.
                PlayFinalEff(fuseData[fuseData.Count - 1].rare);
                ShowFinalEquip(fuseData);
                UpgradeAttributeTips(fuseData);
            });
        }
        
        /// <summary>
        /// Hides the single-fuse slots and replaces the frame icon with the result, the last entry.
        /// The icon pops 1 → 1.3 → 0.8 → 1 in 0.1 s steps, and the glow spawns at the low point,
        /// 0.2 s in. Because the method is async void, the caller's UpgradeAttributeTips starts
        /// before the icon has loaded.
        /// </summary>
        private async void ShowFinalEquip(List<Equipment> fuseData)
        {
            _equipPosi01.gameObject.SetActive(false);
            _equipPosi02.gameObject.SetActive(false);
            _equipPosi03.gameObject.SetActive(false);
            // Also collects the fuseData[0] icon that Fuse placed in the frame.
            for (var i = _frame.childCount - 1; i >= 0; i--)
            {
                ResourceManager.CollectObj(_frame.GetChild(i).gameObject);
            }
            
            var icon = await UIEquipIcon.AddToParent(_frame);
            icon.Interactable = false;
            icon.Show(fuseData[fuseData.Count - 1]);
            icon.DisplayObject.transform.localScale = Vector3.one;
            var qunence = DOTween.Sequence();
            qunence.Append(icon.RectTransform.DOScale(Vector3.one * 1.3f, 0.1f));
            qunence.Append(icon.RectTransform.DOScale(Vector3.one * 0.8f, 0.1f));
            qunence.AppendCallback(() =>
            {
                PlayerEff("eff_equip_shaoguang",_frame,Vector3.zero,170);
            });
            qunence.Append(icon.RectTransform.DOScale(Vector3.one, 0.1f));
        }

        /// <summary>
        /// Fills the name, level cap and attribute tips from the config of the first entry
        /// (material) and the last entry (result), then starts their reveal.
        /// </summary>
        private void UpgradeAttributeTips(List<Equipment> fuseData)
        {
            _title.gameObject.SetActive(true);
            var equip = fuseData[fuseData.Count - 1].GetEquipCfg();
            // Equname is parsed as an integer language key; int.Parse throws if it is not an
            // integer string.
            _equipName.text = LocationManager.GetLanguage(int.Parse(equip.Equname));
            // Quality is cast to RareLevel so the name tint follows GetColor's tiers.
            _equipName.color = GetColor((Equipment.RareLevel)equip.Quality);
            _equipName.gameObject.SetActive(true);
            _oldGrade.text = fuseData[0].GetEquipCfg().LevelMAX.ToString();
            _newGrade.text = equip.LevelMAX.ToString();
            // Only the first attribute of each equipment is used, since the loop breaks after one
            // pass; an empty attribute set leaves the previous texts in place.
            foreach (var item in fuseData[0].GetAttribution())
            {
                var cfg = AttributionConfig.Get(item.Key);
                switch (cfg.Type)
                {
                    //加值
                    case 0:
                        _oldValue.text = item.Value.ToString();
                        // The label is read from a Text on the attributeChange container itself.
                        // Attribute types other than 0 and 1 set neither the label nor the value.
                        _attributeChange.GetComponent<Text>().text = LocationManager.GetLanguage(cfg.Name);
                        break;
                    
                    //加百分比
                    case 1:
                        // Percent attributes are fractions: 0.153 becomes 15.3, rounds to 15 and
                        // is shown as "15%".
                        _oldValue.text = Mathf.Round(item.Value * 100).ToString() + "%";
                        _attributeChange.GetComponent<Text>().text = LocationManager.GetLanguage(cfg.Name);
                        break;
                }
                break;
            }

            foreach (var item in fuseData[fuseData.Count - 1].GetAttribution())
            {
                var cfg = AttributionConfig.Get(item.Key);
                switch (cfg.Type)
                {
                    //加值
                    case 0:
                        _newValue.text = item.Value.ToString();
                        break;
                    
                    //加百分比
                    case 1:
                        _newValue.text = Mathf.Round(item.Value * 100).ToString() + "%";
                        break;
                }
                break;
            }
            // An empty string here makes AttributeTipsAnimation skip the new-attribute row.
            _newAttributeText.text = DataModelBase<AttributeModel>.Instance.GetSkillAttr(fuseData[fuseData.Count - 1].GetEquipCfg());
            
            AttributeTipsAnimation();
        }

        /// <summary>
        /// Reveals the level row, the attribute row and, if present, the new-attribute row one
        /// after another. Each row grows from 0.6 to 1.2 in 0.2 s, then settles to 1 through a
        /// separate 0.1 s tween started on completion. DOFuse is appended last, so the fuse is
        /// committed only after every row has appeared.
        /// </summary>
        private void AttributeTipsAnimation()
        {
            var qunence = DOTween.Sequence();
            _levelUpperLimit.localScale = Vector3.one * 0.6f;
            _levelUpperLimit.gameObject.SetActive(true);
            var tweener1 = _levelUpperLimit.DOScale(Vector3.one * 1.2f,0.2f)
                .OnComplete(() =>
                {
                    _levelUpperLimit.DOScale(Vector3.one,0.1f);
                });
            qunence.Append(tweener1);

            qunence.AppendCallback(() =>
            {
                _attributeChange.gameObject.SetActive(true);
            });
            // The scale is set now, while the row is hidden, so it starts small when the callback
            // activates it.
            _attributeChange.localScale = Vector3.one * 0.6f;
            var tweener2 = _attributeChange.DOScale(Vector3.one * 1.2f,0.2f)
                .OnComplete(() =>
                {
                    _attributeChange.DOScale(Vector3.one,0.1f);
                });
            qunence.Append(tweener2);

            if (_newAttributeText.text != string.Empty)
            {
                qunence.AppendCallback(() =>
                {
                    _newAttribute.gameObject.SetActive(true);
                });
                _newAttribute.localScale = Vector3.one * 0.6f;
                var tweener3 = _newAttribute.DOScale(Vector3.one * 1.2f,0.2f)
                    .OnComplete(() =>
                    {
                        _newAttribute.DOScale(Vector3.one,0.1f);
                    });
                qunence.Append(tweener3);
            }
            qunence.AppendCallback(DOFuse);
        }

        /// <summary>
        /// Commits the single fuse, keeps the returned materials for OnCloseBtnClick, shows the
        /// close button, and raises refresh events on PlayerModel and on this view.
        /// </summary>
        private void DOFuse()
        {
            reward = DataModelBase<WeaponsModel>.Instance.DoFuse(true);
            _closeBtn.gameObject.SetActive(true);
            DataModelBase<PlayerModel>.Instance.DispatchEvent("RED_DOT_EQUIP", null);
            DispatchEvent("UpdateFuseItem", null);
            DispatchEvent("OnFuseSuccess", null);
        }
        
        private void FuseAll()
        {
            // Clearing reward sends the close button down the plain CloseAlert path; the button is
            // shown before the animation starts.
            reward = null;
            ShowFuseMaterials();
            _closeBtn.gameObject.SetActive(true);
            FuseAllAnimation();
        }
        
        /// <summary>
        /// Fills slots 3–7 with five icons. They are awaited one at a time, so they keep appearing
        /// while FuseAllAnimation is already running.
        /// </summary>
        private async void ShowFuseMaterials()
        {
            var fuseAllEquip = DataModelBase<WeaponsModel>.Instance.GetFuseAllEquip();
            for (var i = 0; i < 5; i++)
            {
                var equipment = GetFuseMaters(fuseAllEquip);
                var icon = await UIEquipIcon.AddToParent(equipPosis[i+3]);
                icon.Interactable = false;
                icon.Show(equipment);
                icon.RectTransform.localScale = Vector3.one * 0.6f;
            }
        }

        /// <summary>
        /// Takes a random entry and removes it from the given list, so later calls draw from what
        /// remains. Once the list is empty, it builds placeholder equipment instead.
        /// </summary>
        private Equipment GetFuseMaters(List<Equipment> fuseAllEquip)
        {
            Equipment equipment;
            if (fuseAllEquip.Count > 0)
            {
                var index = Random.Range(0, fuseAllEquip.Count);
                equipment = fuseAllEquip[index];
                fuseAllEquip.Remove(equipment);
            }
            else
            {
                // Integer Random.Range excludes its maximum, so slot is 0–7, cls is 0–2 and limit
                // is 1000–1998. For slot 2 and cls 1 the tid is 101000 + 100 + 1 = 101101.
                var slot = Random.Range(0, 8);
                var cls = Random.Range(0, 3);
                var tid = 101000 + slot * 50 + cls;
                var limit = Random.Range(1000, 1999);
                equipment = new Equipment(tid,limit,1);
            }
            return equipment;
        }

        /// <summary>
        /// First, all five slots shake together for 0.5 s. Next, the container spins 360° over 0.5
        /// s while the slots move to the center over the same 0.5 s, and then the final effect
        /// plays; the sound fires earlier, at 0.4 s. After a 1 s pause, DoFuseAll closes the
        /// dialog.
        /// </summary>
        private void FuseAllAnimation()
        {
            var _sequence = DOTween.Sequence();
            for (var i = 3; i < 8; i++)
            {
                var tweener = equipPosis[i].DOShakePosition(0.5f, Vector3.one * 5, 30);
                // The first shake starts a new step and the rest join it, so all five shakes run
                // in parallel.
                if (i == 3) _sequence.Append(tweener);
                else _sequence.Join(tweener);
            }

            var tweener2 = _fuseAllPosi.DORotate(new Vector3(0,0,360), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear)
                .OnUpdate(() =>
                {
                    // Resets each slot's world rotation every frame so the icons stay upright
                    // while their parent spins.
                    for (var i = 3; i < 8; i++) equipPosis[i].eulerAngles = Vector3.zero;
                });
            _sequence.Append(tweener2);
            
            for (var i = 3; i < 8; i++)
            {
                var tweener1 = equipPosis[i].DOLocalMove(Vector3.zero, 0.5f);
                _sequence.Join(tweener1);
            }
            
            _sequence.AppendCallback(() =>
            {
                var fuseAllEquip = DataModelBase<WeaponsModel>.Instance.GetFuseAllEquip();
                // Reads the fuse-all list again at this point and plays the effect for the enum
                // value one above its last entry's rarity; for example, Three becomes Four, which
                // selects purple.
                PlayFinalEff(fuseAllEquip[fuseAllEquip.Count - 1].rare+1);
            });
            _sequence.InsertCallback(0.4f,()=>
            {
                SoundManager.Instance.PlaySound("AU_equipment_synthesis");
            });
            
            _sequence.AppendInterval(1f);
            _sequence.AppendCallback(DoFuseAll);
        }

        /// <summary>
        /// Chooses the effect suffix by rarity tier, spawns the effect under effectPosi, and hides
        /// slots 3–7 in both modes. For RareLevel.One, or any value outside Two–Twelve, the name
        /// stays at the bare prefix and the scale stays 0.
        /// </summary>
        private void PlayFinalEff(Equipment.RareLevel r)
        {
            var eff = "eff_fuse_";
            var scale = 0f;
            switch (r)
            {
                case Equipment.RareLevel.Two:
                    eff += "green";
                    scale = 50f;
                    break;
                case Equipment.RareLevel.Three:
                    eff += "blue";
                    scale = 50f;
                    break;
                case Equipment.RareLevel.Four:
                case Equipment.RareLevel.Five:
                case Equipment.RareLevel.Six:
                    eff += "purple";
                    scale = 50f;
                    break;
                case Equipment.RareLevel.Seven:
                case Equipment.RareLevel.Eight:
                case Equipment.RareLevel.Nine:
                    eff += "orange";
                    scale = 50f;
                    break;
                case Equipment.RareLevel.Ten:
                case Equipment.RareLevel.Eleven:
                case Equipment.RareLevel.Twelve:
                    eff += "red";
                    scale = 50f;
                    break;
            }
            PlayerEff(eff,_effectPosi,Vector3.zero,scale);
            for (var i = 3; i < 8; i++)
            {
                equipPosis[i].gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// Loads the prefab by name asynchronously, instantiates it, and places it under parent
        /// with the given local position and uniform scale. Callers continue before the effect
        /// exists.
        /// </summary>
        private async void PlayerEff(string name,Transform parent,Vector3 localPosi,float scale)
        {
            var effPrefab = await ResourceManager.LoadAssetAsync<GameObject>(GameResPathUtils.GetEffectPrefab(name));
            var eff = Object.Instantiate(effPrefab);
            eff.transform.SetParent(parent);
            eff.transform.localPosition = localPosi;
            eff.transform.localScale = Vector3.one * scale;
        }

        /// <summary>
        /// Closes the dialog, runs the model's fuse-all, and returns the slots to their captured
        /// positions for the next show.
        /// </summary>
        private void DoFuseAll()
        {
            DoCloseAlert();
            DataModelBase<WeaponsModel>.Instance.FuseAll();
            for (var i = 0; i < equipPosis.Count; i++)
            {
                equipPosis[i].localPosition = startEquipPosis[i];
            }
        }

        private void UpgradeAttributeTips()
        {
            var fuseAllEquip = DataModelBase<WeaponsModel>.Instance.GetFuse();
        }

        /// <summary>
        /// Restores the slot positions and raises the refresh events on WeaponsModel. It then hands
        /// reward to the return-materials dialog after DoCloseAlert, or uses CloseAlert when there
        /// is nothing to return.
        /// </summary>
        private void OnCloseBtnClick()
        {
            for (var i = 0; i < equipPosis.Count; i++)
            {
                equipPosis[i].localPosition = startEquipPosis[i];
            }
            
            DataModelBase<WeaponsModel>.Instance.DispatchEvent("OnFuseSuccess", null);
            DataModelBase<WeaponsModel>.Instance.DispatchEvent("UpdateFuseItem", null);
            if (reward != null && reward.Count > 0)
            {
                DoCloseAlert();
                DialogManager.ShowReturnMaterialsDialogView(reward);
            }
            else
            {
                CloseAlert();
            }
        }

        /// <summary>
        /// Uses the same tiers as PlayFinalEff; RareLevel.One and any unlisted value give white.
        /// </summary>
        private Color GetColor(Equipment.RareLevel r)
        {
            switch (r)
            {
                case Equipment.RareLevel.One:
                    return Color.white;
                case Equipment.RareLevel.Two:
                    return Color.green;
                case Equipment.RareLevel.Three:
                    return Color.blue;
                case Equipment.RareLevel.Four:
                case Equipment.RareLevel.Five:
                case Equipment.RareLevel.Six:
                    return new Color(183f / 255f, 66f / 255f, 251f / 255f);
                case Equipment.RareLevel.Seven:
                case Equipment.RareLevel.Eight:
                case Equipment.RareLevel.Nine:
                    return new Color(212f / 255f, 111f / 255f, 0f);
                case Equipment.RareLevel.Ten:
                case Equipment.RareLevel.Eleven:
                case Equipment.RareLevel.Twelve:
                    return new Color(200f / 255f, 20f / 255f, 47f / 255f);
            }

            return Color.white;
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
