/*
 * Shows one row of five fuse items from a list of equipment. Each item is created from a prefab on
 * first use and reused on later refreshes. Slots past the end of the list are shown with null.
 * Dispose releases the items and returns every child of the items node to the resource manager, so
 * the next refresh builds them again.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class ListFuseRow : ListItemBase
    {
        List<UIListFuseItem> _cells = new List<UIListFuseItem>();
        private RectTransform _items;
        private List<Equipment> _equips;

        protected override void ParseComponent()
        {
            _items = Find<RectTransform>("items");
        }

        public override ListItemBase Clone(GameObject instance)
        {
            var cell = new ListFuseRow();
            cell.SetDisplayObject(instance);
            return cell;
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // Expects a List<Equipment> as the first argument.
            _equips = arg[0] as List<Equipment>;
            ShowItems();
        }

        async void ShowItems()
        {
            for (int i = 0; i < 5; i++)
            {
                if(_cells.Count > i)
                {
                    _cells[i].Show(_equips.Count > i ? _equips[i] : null);
                }
                else
                {
                    var cell = await UIListFuseItem.AddToParent(_items);
                    // The row may have been refreshed again while this item loaded, and slot i may
                    // already be filled; the new item is then dropped and the existing one gets
                    // this slot's data.
                    if (_cells.Count > i)
                    {
                        cell.Dispose();
                        ResourceManager.CollectObj(cell.RectTransform.gameObject);
                        _cells[i].Show(_equips.Count > i ? _equips[i] : null);
                        continue;
                    }
                    cell.Show(_equips.Count > i ? _equips[i] : null);
                    // Same centred layout as the equipment row: x runs from -420 to 420 in steps
                    // of 210.
                    cell.RectTransform.localPosition = new Vector3(210 * (i - 2), 0, 0);
                    _cells.Add(cell);
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var cell in _cells)
            {
                cell.Dispose();
            }
            // Clearing the cache makes ShowItems create fresh items next time instead of reusing
            // disposed ones.
            _cells.Clear();
            foreach (Transform item in _items)
            {
                ResourceManager.CollectObj(item.gameObject);
            }
        }
    }
}
