/*
 * Shows one row of the equipment list: a blueprint placeholder when the row data is empty,
 * otherwise up to five equipment icons and five blueprint icons under the "icons" node. Icons are
 * created from a prefab on first use and kept for reuse, so later refreshes only call Show on
 * them. UpdateView is async void and Refresh can run again while icons are still loading. For that
 * reason the getters check the cache again after each await and drop a duplicate instance.
 */
using GameHotfix.Framework;
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;

namespace GameHotfix.Game
{
    public class ListEquipRow : ListItemBase
    {
        List<UIEquipIcon> _equipIcons = new List<UIEquipIcon>();
        List<UIBlueIcon> _blueIcons = new List<UIBlueIcon>();
        RectTransform _icons;
        GameObject _blueprint;
        EquipRowData _data;

        protected override void ParseComponent()
        {
            _icons = Find<RectTransform>("icons");
            _blueprint = Find("blueprint");
        }

        /// <summary>
        /// The list view clones rows through this, binding a fresh row object to the new instance.
        /// </summary>
        public override ListItemBase Clone(GameObject instance)
        {
            var cell = new ListEquipRow();
            cell.SetDisplayObject(instance);
            return cell;
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // Expects an EquipRowData as the first argument; anything else leaves _data null.
            _data = arg[0] as EquipRowData;
            UpdateView();
        }

        /// <summary>
        /// _data is read again after each await, so a refresh that lands mid-loop makes the
        /// remaining slots use the new row.
        /// </summary>
        async void UpdateView()
        {
            _blueprint.gameObject.SetActive(_data.IsEmpty);
            _icons.gameObject.SetActive(!_data.IsEmpty);
            for (var i = 0; i < ListEquip.RowNum; i++)
            {
                var equipIcon = await GetEquipIcon(i);
                var equipData = _data.GetEquip(i);
                equipIcon.Show(equipData);
                // 刷新红点
                var r = DataModelBase<WeaponsModel>.Instance.CheckEquipRedDot(equipData);
                equipIcon.SetRedDot(r);
            }
            for (var i = 0; i < ListEquip.RowNum; i++)
            {
                UIBlueIcon blueIcon = await GetBlueIcon(i);
                var blueData = _data.GetBlue(i);
                blueIcon.Show(blueData);
            }
        }

        async UniTask<UIEquipIcon> GetEquipIcon(int idx)
        {
            if (_equipIcons.Count > idx)
            {
                return _equipIcons[idx];
            }
            var icon = await UIEquipIcon.AddToParent(_icons as RectTransform);
            // Another UpdateView may have filled this index while the prefab was loading; the
            // extra icon is then disposed and returned to the resource manager, and the cached one
            // is used.
            if (_equipIcons.Count > idx)
            {
                icon.Dispose();
                ResourceManager.CollectObj(icon.RectTransform.gameObject);
                return _equipIcons[idx];
            }
            // Index 0 to 4 gives x = -420, -210, 0, 210, 420, centring the five icons on the
            // parent.
            icon.RectTransform.localPosition = new Vector3(210 * (idx - 2), 0, 0);
            icon.DisplayObject.transform.localScale = Vector3.one * 0.9f;
            _equipIcons.Add(icon);
            return _equipIcons[idx];
        }

        async UniTask<UIBlueIcon> GetBlueIcon(int idx)
        {
            if (_blueIcons.Count > idx)
            {
                return _blueIcons[idx];
            }
            var icon = await UIBlueIcon.AddToParent(_icons as RectTransform);
            // Same duplicate check as for equipment icons.
            if (_blueIcons.Count > idx)
            {
                icon.Dispose();
                ResourceManager.CollectObj(icon.RectTransform.gameObject);
                return _blueIcons[idx];
            }
            _blueIcons.Add(icon);
            icon.RectTransform.localPosition = new Vector3(210 * (idx - 2), 0, 0);
            icon.DisplayObject.transform.localScale = Vector3.one * 0.9f;
            return _blueIcons[idx];
        }
    }
}
