/*
 * Shows the equipped-slot panel: six slots plus power, attack and HP texts. Each slot is a child
 * named by its index, holding an icon node, an empty-slot dot, an empty-slot image and an upgrade
 * tip. InitWeapons loads one equipment icon per slot in turn, and UpdateWeapon skips any slot
 * whose icon does not exist yet. Refresh and the "UpdateWeapon" event redraw the slots from the
 * equip pack, while both "UpdateAttribute" and "UpdateWeapon" rewrite the stat texts.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class Weapons : UIBaseView
    {
        /// <summary>
        /// The index matches both the child name and the SlotType value, and all four arrays share
        /// it.
        /// </summary>
        UIEquipIcon[] _weapons = new UIEquipIcon[6];
        Transform[] _weaponsDot = new Transform[6];
        Transform[] _weaponsImage = new Transform[6];
        Transform[] _weaponsUpgradeTips = new Transform[6];
        Text _power;
        Text _hp;
        Text _attack;

        protected override void ParseComponent()
        {
            _power = Find<Text>("dashboard/power/power");
            _hp = Find<Text>("dashboard/hp/hp");
            _attack = Find<Text>("dashboard/attack/attack");
        }


        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            InitWeapons();
        }

        /// <summary>
        /// Icons load one after another. The upgrade tip is looked up right after each icon is
        /// stored, in the same continuation, so a non-null icon means its dot, image and tip are
        /// set too.
        /// </summary>
        async void InitWeapons()
        {
            for (var i = 0; i < _weapons.Length; i++)
            {
                var icon = RectTransform.Find(i + "/icon").GetComponent<RectTransform>();
                _weaponsDot[i] = RectTransform.Find(i + "/dot");
                _weaponsImage[i] = RectTransform.Find(i + "/Image");
                _weapons[i] = await UIEquipIcon.AddToParent(icon);
                _weaponsUpgradeTips[i] = RectTransform.Find(i + "/upgradeTips");
            }
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            DataModelBase<AttributeModel>.Instance.AddEventListener("UpdateAttribute", OnAttributeChange);
            DataModelBase<WeaponsModel>.Instance.AddEventListener("UpdateWeapon", OnAttributeChange);
            DataModelBase<WeaponsModel>.Instance.AddEventListener("UpdateWeapon", UpdateWeapon);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            DataModelBase<AttributeModel>.Instance.RemoveEventListener("UpdateAttribute", OnAttributeChange);
            DataModelBase<WeaponsModel>.Instance.RemoveEventListener("UpdateWeapon", OnAttributeChange);
            DataModelBase<WeaponsModel>.Instance.RemoveEventListener("UpdateWeapon", UpdateWeapon);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            OnAttributeChange();
            UpdateWeapon();
        }

        private void OnAttributeChange(BaseEvent a = null)
        {
            _power.text = AttributeModel.GetAttributionPower().ToString();
            // Mathf.Round rounds halves to the even number, so 12.5 shows 12 and 13.5 shows 14;
            // power is shown as returned.
            _attack.text = Mathf.Round(AttributeModel.GetAttribute(AttributeType.Attack)).ToString();
            _hp.text = Mathf.Round(AttributeModel.GetAttribute(AttributeType.MaxHp)).ToString();
        }

        private void UpdateWeapon(BaseEvent a = null)
        {
            for (int i = 0; i < _weapons.Length; i++)
            {
                if (_weapons[i] != null)
                {
                    // Slot index i is cast directly to the slot type.
                    Equipment.SlotType slot = (Equipment.SlotType)i;
                    Equipment equipment = LocalDataManager.EquipPackData.GetSlotEquip(slot);
                    _weapons[i].Show(equipment);
                    // The dot shows only on an empty slot that the model reports as able to take
                    // equipment.
                    _weaponsDot[i].gameObject.SetActive(equipment == null && DataModelBase<WeaponsModel>.Instance.CheckSlotEquip(slot));
                    _weaponsImage[i].gameObject.SetActive(equipment == null);
                    // The tip shows only on an equipped slot whose equipment the model reports as
                    // upgradeable.
                    SetUpgradeTis(i, equipment != null && DataModelBase<WeaponsModel>.Instance.CheckEquipmentUpgrade(equipment));
                    // Reapplied on each update, overriding the icon's own 0.75 base scale.
                    _weapons[i].RectTransform.localScale = Vector3.one * 0.9f;
                }
            }
        }

        private void SetUpgradeTis(int index, bool isActive)
        {
            if (isActive)
            {
                // Killing any running tween first keeps loops from stacking when this is called
                // again on an active tip.
                _weaponsUpgradeTips[index].transform.DOKill();
                _weaponsUpgradeTips[index].transform.localScale = Vector3.one * 0.6f;
                // Pulses from 0.6 to full size over 0.5 s and back, without end (-1 loops, yoyo).
                _weaponsUpgradeTips[index].transform
                    .DOScale(Vector3.one, 0.5f).SetLoops(-1, LoopType.Yoyo);
            }
            else
            {
                // Stops the pulse; the tip is hidden at whatever scale it stopped at and reset
                // when next shown.
                _weaponsUpgradeTips[index].transform.DOKill();
            }
            _weaponsUpgradeTips[index].gameObject.SetActive(isActive);
        }
    }
}
