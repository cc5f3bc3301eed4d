/*
 * Builds the rows of the equipment list from the weapons model and hands them to the list view. On
 * each refresh and on every "UpdateWeapon" event, owned equipment is packed five per row, one
 * placeholder row follows, and blueprint rows come after it. Reload then shows each row through
 * clones of the ListEquipRow template. The listener added in RegisterEvent is removed in
 * UnRegisterEvent with the same method, so the two must stay matched.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class ListEquip : ListView
    {
        /// <summary>
        /// Items per row; ListEquipRow also loops over this many icon slots.
        /// </summary>
        public const int RowNum = 5;
        private ListEquipRow _listEquipRow = null;

        protected override void ParseComponent()
        {
            _listEquipRow = new ListEquipRow();
            _listEquipRow.SetDisplayObject(Find("ListEquipRow"));
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            UpdateEquips();
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            DataModelBase<WeaponsModel>.Instance.AddEventListener("UpdateWeapon", UpdateEquips);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            DataModelBase<WeaponsModel>.Instance.RemoveEventListener("UpdateWeapon", UpdateEquips);
        }

        /// <summary>
        /// Example: with 7 equips and 6 blueprints, rows 0 and 1 hold 5 and 2 equips, row 2 is the
        /// placeholder, and rows 3 and 4 hold 5 and 1 blueprints, so 5 rows are loaded. With no
        /// equips the placeholder is row 0.
        /// </summary>
        void UpdateEquips(BaseEvent a = null)
        {
            var equips = DataModelBase<WeaponsModel>.Instance.GetEquips();
            var rows = new List<EquipRowData>();
            for (var i = 0; i < equips.Count; i++)
            {
                var iRow = i / RowNum;
                var iCol = i % RowNum;
                if (iCol == 0)
                {
                    rows.Add(new EquipRowData());
                }
                rows[iRow].AddEquip(equips[i]);
            }
            // 末尾添加一个占位
            rows.Add(new EquipRowData().AddEmpty());

            Dictionary<Equipment.SlotType, int> blues = DataModelBase<WeaponsModel>.Instance.GetBlues();
            // Blueprint rows are indexed from just past the placeholder, and j starts again at
            // zero for their columns.
            int blueStart = rows.Count;
            int j = 0;
            foreach (var kv in blues)
            {
                var iRow = j / RowNum;
                var iCol = j % RowNum;
                if (iCol == 0)
                {
                    rows.Add(new EquipRowData());
                }
                rows[blueStart + iRow].AddBlue(new Blueprint(kv.Key, kv.Value));
                j++;
            }

            // The callback captures this call's rows list, so each item shows the row at its index
            // from the latest build.
            Reload(rows.Count, _listEquipRow, (ListItemBase item) =>
            {
                item.Show(rows[item.Index]);
            }, true);
        }
    }
}
