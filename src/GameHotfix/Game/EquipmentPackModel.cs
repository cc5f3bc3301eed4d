/*
 * Keeps one player's equipment pack: blueprint stacks per slot type in blues, owned items in
 * equips, worn items in weapons, and gid, the counter that hands out item uids. Each method that
 * changes these lists calls Save afterwards, and adding an item or changing sortType re-sorts
 * equips by sortType before saving. Equip and UnEquip change only weapons and leave equips as it
 * is. GetAttribute sums a stat over weapons alone.
 */
using System.Collections.Generic;
namespace GameHotfix.Game
{
    public class Blueprint
    {
        public Equipment.SlotType type;
        public int num;

        public Blueprint(Equipment.SlotType type, int num)
        {
            this.type = type;
            this.num = num;
        }
    }

    [System.Serializable]
    public class EquipPackData : SerializeData
    {

        /// <summary>
        /// Blueprint stacks, one per slot type as long as they are filled only through AddBlue.
        /// </summary>
        public List<BlueData> blues;
        /// <summary>
        /// Worn items; Equip keeps one per slot by swapping out the item already there.
        /// </summary>
        public List<Equipment> weapons;
        public List<Equipment> equips;

        /// <summary>
        /// Next uid to hand out; starts at 10001 and rises by one on each AddEquip(tid, lv).
        /// </summary>
        public int gid;
        public SortType sortType;

        /// <summary>
        /// 增加图纸
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        public void AddBlue(Equipment.SlotType type, int num = 1)
        {
            // Merges into the first stack of the same type and appends a new stack only when none
            // exists. Example: two calls with the same type and num 1 leave one stack of 2.
            foreach (var blue in blues)
            {
                if (blue.Type == type)
                {
                    blue.Num += num;
                    Save();
                    return;
                }
            }
            blues.Add(new BlueData(type, num));
            Save();
        }

		/// <summary>
		/// 消耗图纸
		/// </summary>
		/// <param name="type"></param>
		/// <param name="num"></param>
		/// <returns></returns>
		public bool CostBlue(Equipment.SlotType type, int num = 1)
        {
            BlueData blue = null;
            foreach (var b in blues)
            {
                if (b.Type == type)
                {
                    blue = b;
	                break;
                }
            }
            // Fails with no change when no stack exists or it is too small. Example: Num 2 and a
            // cost of 2 leave 0, so the stack is dropped and GetBlueNum then returns 0.
            if (blue != null && blue.Num >= num)
            {
                blue.Num -= num;
                if (blue.Num <= 0)
                {
                    blues.Remove(blue);
                }
                // Usage is tracked with the slot type cast to int before saving.
                AnalyticsModel.Instance.TrackUseItem((int)type, "Equip");
                Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 图纸数量
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetBlueNum(Equipment.SlotType type)
        {
            foreach (var blue in blues)
            {
                if (blue.Type == type)
                {
                    return blue.Num;
                }
            }
            return 0;
        }

		/// <summary>
		/// 增加装备
		/// </summary>
		/// <param name="tid"></param>
		public Equipment AddEquip(int tid, int lv = 1)
        {
            // Post-increment: the first call gets uid 10001 and leaves gid at 10002.
            int uid = gid++;
            Equipment equip = new Equipment(tid, uid, lv);
            AddEquip(equip);
            return equip;
        }

        /// <summary>
        /// 增加装备
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public Equipment AddEquip(Equipment e)
        {
            // Sorting here keeps equips ordered by the current sortType; SortEquip saves too, so
            // this path saves twice.
            equips.Add(e);
            SortEquip();
            Save();
            return e;
        }

		/// <summary>
		/// 移除装备
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public bool RemoveEquip(Equipment e)
		{
			// Saves even when e was not in the list and false is returned.
			bool ret = equips.Remove(e);
			Save();
			return ret;
		}

		public int Count()
		{
			return equips.Count;
		}

		public Equipment At(int idx)
		{
			// Indexes the sorted list; List throws ArgumentOutOfRangeException outside 0 to
			// Count() - 1.
			return equips[idx];
		}

		public SortType GetSortType()
		{
			return sortType;
		}

		public void ChangeSortType()
		{
			// Cycles Slot, Rare, Grade, then back to Slot; any other value stays as it is but
			// still re-sorts.
			switch (sortType)
			{
				case SortType.Slot:
					{
						sortType = SortType.Rare;
						break;
					}
				case SortType.Rare:
					{
						sortType = SortType.Grade;
						break;
					}
				case SortType.Grade:
					{
						sortType = SortType.Slot;
						break;
					}
			}
			SortEquip();
		}

        public void SortEquip()
        {
			switch (sortType)
			{
				case SortType.Rare:
					// Rare order: higher rare first, then lower slot, then higher tid, then higher
					// lv. A negative result puts a before b, so rare 3 lands ahead of rare 2.
					equips.Sort(
					( a,  b) =>
					{
						if (a.rare != b.rare)
						{
							return (int)a.rare < (int)b.rare ? 1 : -1;
						}
						else if (a.slot != b.slot)
						{
							return (int)a.slot < (int)b.slot ? -1 : 1;
						}
						else if (a.tid != b.tid)
						{
							return a.tid < b.tid ? 1 : -1;
						}
						else
						{
							return b.lv - a.lv;
						}
					});
					break;
				case SortType.Slot:
					// Slot order: lower slot first, then higher rare, higher tid and higher lv.
					equips.Sort(
					(a, b) =>
					{
						if (a.slot != b.slot)
						{
							return (int)a.slot < (int)b.slot ? -1 : 1;
						}
						if (a.rare != b.rare)
						{
							return (int)a.rare < (int)b.rare ? 1 : -1;
						}
						else if (a.tid != b.tid)
						{
							return a.tid < b.tid ? 1 : -1;
						}
						else
						{
							return b.lv - a.lv;
						}
					});
					break;
				case SortType.Grade:
					// Grade order: higher lv first, then higher rare, then lower slot; items equal
					// in all three compare as 0, and List.Sort is unstable, so their order may
					// change between sorts.
					equips.Sort(
					(a, b) =>
					{
						if (a.lv != b.lv)
						{
							return a.lv > b.lv ? -1 : 1;
						}
						else if (a.rare != b.rare)
						{
							return (int)a.rare < (int)b.rare ? 1 : -1;
						}
						else if (a.slot != b.slot)
						{
							return (int)a.slot < (int)b.slot ? -1 : 1;
						}
						else
						{
							return b.lv - a.lv;
						}
					});
					break;
			}
            // Saves even when sortType matched no case and nothing was sorted.
            Save();
        }

        /// <summary>
        /// 获取装备槽的装备
        /// </summary>
        /// <param name="slot"></param>
        /// <returns></returns>
        public Equipment GetSlotEquip(Equipment.SlotType slot)
        {
            // Returns the first worn item in the slot, or null when the slot is empty.
            foreach (var e in weapons)
            {
                if (e.slot == slot)
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// 装备，并返回搓掉的装备
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public Equipment Equip(Equipment e)
        {
            Equipment old = GetSlotEquip(e.slot);
            // Null comes back both when the slot was empty (e is still added) and when an item
            // with e's uid is already worn (nothing changes and nothing is saved).
            if (old == null || old.uid != e.uid)
            {
                if (old != null)
                {
                    weapons.Remove(old);
                }
                weapons.Add(e);
                Save();
                return old;
            }
            return null;
        }

        /// <summary>
        /// 卸载，并返回卸下的装备
        /// </summary>
        /// <param name="slot"></param>
        /// <returns></returns>
        public Equipment UnEquip(Equipment.SlotType slot)
        {
            Equipment old = GetSlotEquip(slot);
            if (old != null)
            {
                // Removes only from weapons and hands the item back to the caller.
                weapons.Remove(old);
                Save();
                return old;
            }
            return null;
        }
        /// <summary>
        /// 获取佩戴装备的总属性
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public float GetAttribute(int attr)
        {
            float total = 0;
            foreach (var e in weapons)
            {
                // Sums over worn items, giving 0 when nothing is worn.
                total += e.GetAttribute(attr);
            }
            return total;
        }

        public EquipPackData()
        {
            blues = new List<BlueData>();
            weapons = new List<Equipment>();
            equips = new List<Equipment>();

            // Same defaults that Clear restores: uid counter at 10001 and Slot sorting.
            gid = 10001;
            sortType = SortType.Slot;
        }

        public void Clear()
        {
            equips.Clear();
            blues.Clear();
            weapons.Clear();
            // Resetting gid makes later AddEquip uids restart at 10001.
            gid = 10001;
            sortType = SortType.Slot;
            Save();
        }
    }

}
