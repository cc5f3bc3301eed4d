/*
 * Shows the equipment that can be fused as a scrolling list of rows, with up to five pieces in
 * each row. Refresh stores the sort order passed in arg[0] and rebuilds the list, and either
 * fuse-success notification from WeaponsModel also rebuilds it. Each rebuild refreshes the red-dot
 * state, fetches the candidate list, sorts it in place by the stored order, splits it into rows
 * and reloads the list with the single ListFuseRow template.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;

namespace GameHotfix.Game
{
    public class ListFuse : ListView
    {
        private ListFuseRow _listFuseRow;
        private SortType _sortType;
        
        protected override void ParseComponent()
        {
            _listFuseRow = new ListFuseRow();
            // The ListFuseRow is bound once to its child object and is then passed to Reload as
            // the row template.
            _listFuseRow.SetDisplayObject(Find("ListFuseRow"));
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // Both the typed success event and the named "OnFuseSuccess" event are hooked, and
            // each handler only rebuilds; UnRegisterEvent removes the same pair.
            WeaponsModel.Instance.UpdateFuseSuccessEvent += OnFuseSuccess;
            WeaponsModel.Instance.AddEventListener("OnFuseSuccess", OnFuseSuccess);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            WeaponsModel.Instance.UpdateFuseSuccessEvent -= OnFuseSuccess;
            WeaponsModel.Instance.RemoveEventListener("OnFuseSuccess", OnFuseSuccess);
        }
        
        private void OnFuseSuccess(List<Equipment> a, List<ItemData> __)
        {
            UpdateView();
        }
        
        private void OnFuseSuccess(BaseEvent be)
        {
            UpdateView();
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // arg[0] must be a SortType; a missing or differently typed argument throws here
            // before any rebuild.
            _sortType = (SortType)arg[0];
            UpdateView();
        }
        
        private void UpdateView()
        {
            WeaponsModel.Instance.BuildFuseRedDot();

            var canFuseEquips = WeaponsModel.Instance.GetFuseEquips();
            SortEquips(canFuseEquips);
            
            List<List<Equipment>> rows = new List<List<Equipment>>();
            for (int i = 0; i < canFuseEquips.Count; i++)
            {
                // Splits the list into rows of five: index 7 gives row 1, column 2, and 12 items
                // give rows of 5, 5 and 2. A new row list starts each time the column wraps to 0.
                int row = i / 5;
                int col = i % 5;

                if (col == 0)
                {
                    rows.Add(new List<Equipment>());
                }
                
                rows[row].Add(canFuseEquips[i]);
            }

            Reload(rows.Count, _listFuseRow, (item)=>
            {
                item.Show(rows[item.Index]);
            });
        }
        
        private void SortEquips(List<Equipment> equipments)
        {
            switch (_sortType)
            {
                case SortType.Rare:
                    // Rare order: higher rare first, then lower slot, then higher tid, then higher
                    // lv.
                    equipments.Sort((a, b) => 
                    {
                        if (a.rare != b.rare) return a.rare < b.rare ? 1 : -1;
                        if (a.slot != b.slot) return a.slot < b.slot ? -1 : 1;
                        if (a.tid != b.tid) return a.tid < b.tid ? 1 : -1;
                        return b.lv - a.lv;
                    });
                    break;
                case SortType.Slot:
                    // Slot order: lower slot first, then higher rare, then higher tid, then higher
                    // lv.
                    equipments.Sort((a, b) => 
                    {
                        if (a.slot != b.slot) return a.slot < b.slot ? -1 : 1;
                        if (a.rare != b.rare) return a.rare < b.rare ? 1 : -1;
                        if (a.tid != b.tid) return a.tid < b.tid ? 1 : -1;
                        return b.lv - a.lv;
                    });
                    break;
                case SortType.Grade:
                    // Grade order: higher lv first, then higher rare, then lower slot.
                    equipments.Sort((a, b) => 
                    {
                        if (a.lv != b.lv) return a.lv > b.lv ? -1 : 1;
                        if (a.rare != b.rare) return a.rare < b.rare ? 1 : -1;
                        if (a.slot != b.slot) return a.slot < b.slot ? -1 : 1;
                        return b.lv - a.lv;
                    });
                    break;
            }
        }
    }
}
