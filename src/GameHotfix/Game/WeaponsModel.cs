/*
 * Drives the player's equipment over LocalDataManager.EquipPackData, whose equips list is the pack
 * and whose weapons list holds worn items; UnEquip moves a worn item back into the pack. Level-ups
 * read costs from config, check them with CheckLevelUp, pay them by item type, then save and
 * refresh attributes. Fusing goes through the shared _fuse selection: AddFuse admits items by the
 * first item's rule and DoFuse runs once the count matches GetFuseNeed. FuseAll and
 * GetFuseAllEquip reuse _fuse as scratch, dropping any manual selection. CheckFuseRedDot needs
 * BuildFuseRedDot to run first.
 */
using GameHotfix.Game;
using GameInit.Framework;

namespace GameHotfix.Game
{
    using System;
    using System.Collections.Generic;
    using GameHotfix.Framework;

    public class WeaponsModel : DataModelBase<WeaponsModel>
    {
        /// <summary>
        /// FuseAll invokes this with the items whose rarity rose and a null item list.
        /// </summary>
        public Action<List<Equipment>, List<ItemData>> UpdateFuseSuccessEvent;
        
        //锻造所选择的材料
        private List<Equipment> _fuse = new List<Equipment>();
        /// <summary>
        /// Per-rarity counts of GetFuseEquips items, rebuilt by BuildFuseRedDot.
        /// </summary>
        private Dictionary<Equipment.RareLevel, int> _fuseRare;
        /// <summary>
        /// Per-tid counts of GetFuseEquips items; null until BuildFuseRedDot first runs, and read
        /// by CheckFuseRedDot.
        /// </summary>
        private Dictionary<int, int> _fuseTid;
        
        public void SetHeroVisible(bool visible)
        {
            DispatchEvent(EquipEvent.UpdateHeroVisible, visible);
        }
        
        public List<Equipment> GetEquips()
        {
            return LocalDataManager.EquipPackData.equips;
        }

        /// <summary>
        /// Pack items come first, then worn ones; items at RareLevel.Twelve are left out, matching
        /// AddFuse, which rejects them.
        /// </summary>
        public List<Equipment> GetFuseEquips()
        {
            List<Equipment> fuses = new List<Equipment>();
            foreach (var equipment in LocalDataManager.EquipPackData.equips)
            {
                if(equipment.rare < Equipment.RareLevel.Twelve)
                    fuses.Add(equipment);
            }
            foreach (var equipment in LocalDataManager.EquipPackData.weapons)
            {
                if(equipment.rare < Equipment.RareLevel.Twelve)
                    fuses.Add(equipment);
            }
            return fuses;
        }
        
        public static int GetWeaponSkillID()
        {
            Equipment e = LocalDataManager.EquipPackData.GetSlotEquip(Equipment.SlotType.Arms);
            if (e != null)
            {
                return e.GetWeaponSkillID();
            }
            
            return 0;
        }

        /// <summary>
        /// Merges skills from all worn items, keeping the highest level per skill: level 2 from one
        /// item and 3 from another gives 3.
        /// </summary>
        public static Dictionary<int, int> GetEquipSkillIDs()
        {
            Dictionary<int, int> dict = new Dictionary<int, int>();
            foreach (var weapon in LocalDataManager.EquipPackData.weapons)
            {
                Dictionary<int,int> skills = weapon.GetEquipSkillIDs();
                foreach (KeyValuePair<int, int> kv in skills)
                {
                    int lv;
                    if (dict.TryGetValue(kv.Key, out lv))
                    {
                        if (lv < kv.Value)
                        {
                            dict.Remove(kv.Key);
                            dict.Add(kv.Key,kv.Value);
                        }
                    }
                    else
                    {
                        dict.Add(kv.Key, kv.Value);
                    }
                }
            }
            
            return dict;
        }

        public Dictionary<Equipment.SlotType, int> GetBlues()
        {
            Dictionary<Equipment.SlotType, int> dict = new Dictionary<Equipment.SlotType, int>();
            foreach (BlueData data in LocalDataManager.EquipPackData.blues)
            {
                // Dictionary.Add throws if two entries share a Type.
                dict.Add(data.Type, data.Num);
            }
            return dict;
        }
        
        public int GetBlueNum(int slot)
        {
            return GetBlueNum((Equipment.SlotType)slot);
        }
        
        public int GetBlueNum(Equipment.SlotType slot)
        {
            return LocalDataManager.EquipPackData.GetBlueNum(slot);
        }
        
        public void AddNewEquip(string placement, int tid, int lv = 1)
        {
            LocalDataManager.EquipPackData.AddEquip(tid,lv);
            // timer is declared and set first so the callback can capture it and delete its own
            // timer after the first run, so the red-dot refresh happens once.
            uint timer=0;
            timer = TimerHeap.AddTimer(0, 100, () =>
            {
                CheckRedDot();
                TimerHeap.DelTimer(timer);
            });
            
            AnalyticsModel.Instance.TrackGetEquip(tid,placement);
        }

        private void AddEquip(Equipment e)
        {
            LocalDataManager.EquipPackData.AddEquip(e);
            DispatchEvent(EquipEvent.OnBadgeChanged, null);
        }

        private void CheckRedDot()
        {
            DispatchEvent(EquipEvent.OnBadgeChanged, null);
            PlayerModel.Instance.DispatchEvent("RED_DOT_EQUIP", null);
        }

        private bool RemoveEquip(Equipment e)
        {
            // The badge event fires only when the pack actually held e.
            bool result = LocalDataManager.EquipPackData.RemoveEquip(e);
            if (result)
            {
                DispatchEvent(EquipEvent.OnBadgeChanged, null);
            }

            return result;
        }

        public void Equip(Equipment e)
        {
            // Only items found in the pack can be equipped; the item displaced from the slot goes
            // back into the pack.
            if (RemoveEquip(e))
            {
                Equipment old = LocalDataManager.EquipPackData.Equip(e);
                if (old != null)
                {
                    AddEquip(old);
                }
                
                AnalyticsModel.Instance.TrackWearEquip((int)e.slot,e.lv,e.tid);
                DispatchEvent(EquipEvent.UpdateWeapon, null);
            }
        }

        /// <summary>
        /// Passing notify false lets callers such as DoFuse and DismantleEquip move items without
        /// an extra UpdateWeapon refresh.
        /// </summary>
        public void UnEquip(Equipment.SlotType slot, bool notify = true)
        {
            Equipment e = LocalDataManager.EquipPackData.UnEquip(slot);
            if (e != null)
            {
                AddEquip(e);
            }

            if (notify)
            {
                DispatchEvent(EquipEvent.UpdateWeapon, null);
            }
        }

        public SortType GetSortType()
        {
            return LocalDataManager.EquipPackData.GetSortType();
        }

        public void ChangeSortType()
        {
            LocalDataManager.EquipPackData.ChangeSortType();
            DispatchEvent(EquipEvent.UpdateWeapon, null);
        }

        public void LevelUp(Equipment e)
        {
            if (CheckLevelUp(e))
            {
                // Costs are read and paid before e.LevelUp, because GetLevelUpCost prices the
                // current level.
                var list = GetLevelUpCost(e);
                int blueCost = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    int id = list[i].Key;
                    int value = list[i].Value;
                    ItemDef itemDef = ItemConfig.Get(id);
                    // Entries whose item type is neither Item nor Blue are skipped without
                    // payment; blueCost keeps the blue amount for analytics, which reports the
                    // slot plus one.
                    switch (itemDef.Type)
                    {
                        case (int) ItemType.Item:
                            //扣除金币
                            ItemModel.Instance.Cost(id, value, "WeaponLevelUp", true);
                            break;
                        case (int) ItemType.Blue:
                            //扣除蓝图
                            LocalDataManager.EquipPackData.CostBlue((Equipment.SlotType) itemDef.Slot, value);
                            DispatchEvent(EquipEvent.UpdateWeapon, null);
                            blueCost = value;
                            break;
                    }
                }

                e.LevelUp();
                DispatchEvent(EquipEvent.UpdateEquipment, e);
                DispatchEvent(EquipEvent.UpdateWeapon, null);
                LocalDataManager.EquipPackData.Save();
                AttributeModel.ChangeAttribute();
                AnalyticsModel.Instance.TrackEquipUp((int)e.slot+1,e.lv,blueCost,e.tid);
            }
        }

        public void LevelUpMax(Equipment e)
        {
            if (CheckLevelUp(e))
            {
                int blueCost = 0;
                // Each pass reprices for the level just reached and pays it; the loop ends on the
                // first failing check, which also shows tip 1020 when the cap is what stopped it.
                // blueCost ends with the last pass's blue amount, not the total.
                while (CheckLevelUp(e))
                {
                    var list = GetLevelUpCost(e);
                    
                    for (int i = 0; i < list.Count; i++)
                    {
                        int id = list[i].Key;
                        int value = list[i].Value;
                        
                        ItemDef itemDef = ItemConfig.Get(id);
                        switch (itemDef.Type)
                        {
                            case (int) ItemType.Item:
                                //扣除金币
                                ItemModel.Instance.Cost(id, value, "WeaponLevelUpNax", true);
                                break;
                            case (int) ItemType.Blue:
                                //扣除蓝图
                                blueCost = value;
                                LocalDataManager.EquipPackData.CostBlue((Equipment.SlotType) itemDef.Slot, value);
                                break;
                        }
                    }

                    e.LevelUp();
                }

                DispatchEvent(EquipEvent.UpdateWeapon, null);
                DispatchEvent(EquipEvent.UpdateEquipment, e);
                LocalDataManager.EquipPackData.Save();
                AttributeModel.ChangeAttribute();
                AnalyticsModel.Instance.TrackEquipUp((int)e.slot+1,e.lv,blueCost,e.tid);
            }
        }

        public List<KeyValuePair<int, int>> GetLevelUpCost(Equipment e)
        {
            // ids and costs are paired by position: LevelUp "1,7" with LevelUpValue "500,3" gives
            // (1,500) and (7,3). int.Parse throws on non-numeric entries, and a costs list shorter
            // than ids throws on indexing.
            var ids = e.GetEquipCfg().LevelUp.Split(',');
            var costs = e.GetEquipLevelUpCfg().LevelUpValue.Split(',');
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
            for (int i = 0; i < ids.Length; i++)
            {
                list.Add(new KeyValuePair<int, int>(int.Parse(ids[i]),int.Parse(costs[i])));
            }

            return list;
        }

        /// <summary>
        /// Dismantle refund: one of the config's ItemId when ItemConfig knows it, plus the level-up
        /// costs of every level from 1 to lv-1, merged by ConfigID.
        /// </summary>
        public static List<ItemData> GetDismantleOutputs(Equipment e)
        {
            int id = e.GetEquipCfg().ItemId; //原本碎片产出
            List<ItemData> list = new List<ItemData>();
            if (ItemConfig.Get(id) != null)
            {
                list.Add(new ItemData(id,1));
            }
            for (int i = 1; i < e.lv; i++)//升级材料返还
            {
                // At lv 3 this adds the costs of levels 1 and 2; a lv 1 item returns only the
                // ItemId entry.
                List<ItemData> drops = ItemModel.GetRewards(e.GetEquipCfg().LevelUp, e.GetEquipLevelUpCfg(i).LevelUpValue);
                foreach (ItemData data in drops)
                {
                    bool isContains = false;

                    for (int j = 0; j < list.Count; j++)
                    {
                        ItemData d = list[j];
                        if (list[j].ConfigID == data.ConfigID)
                        {
                            // A matching entry is replaced by a new ItemData holding the summed
                            // count.
                            list[j] = new ItemData(d.ConfigID, d.Count + data.Count);
                            isContains = true;
                            break;
                        }
                    }

                    if (!isContains)
                    {
                        list.Add(data);
                    }
                }
                
            }

            return list;
        }

        /// <summary>
        /// Returns false at the first cost that cannot be met, recording tip id 1016 for an Item
        /// shortfall or 1018 for a Blue one; that tip is shown only when showTips is set. At the
        /// level cap it returns false and shows tip 1020 whatever showTips says.
        /// </summary>
        public bool CheckLevelUp(Equipment e,bool showTips = false)//检查升级条件
        {
            int max = e.GetEquipCfg().LevelMAX;
            if (e.lv < max)
            {
                var list = GetLevelUpCost(e);
                bool result = true;
                int reason = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    int id = list[i].Key;
                    int value = list[i].Value;
                    ItemDef itemDef = ItemConfig.Get(id);
                    switch (itemDef.Type)
                    {
                        case (int) ItemType.Item:
                            // Cost entries of other item types are not checked.
                            result = result && ItemModel.CheckItemEnough(id, value);
                            if (!result)
                            {
                                reason = 1016;
                            }
                            break;
                        case (int) ItemType.Blue:
                            result = result && GetBlueNum((Equipment.SlotType) itemDef.Slot) >= value;
                            if (!result)
                            {
                                reason = 1018;
                            }
                            break;
                    }
                    
                    if(!result)
                        break;
                }
                if(!result & showTips)
                    UITipView.AddTips(reason);
                return result;
            }
            else
            {
                UITipView.AddTips(1020);
                return false;
            }
        }

        /// <summary>
        /// Adds blue items for a slot type; isNotify false skips the UpdateWeapon refresh, and
        /// analytics receives the new total.
        /// </summary>
        public void AddBlue(string placement,Equipment.SlotType type, int num = 1,bool isNotify = true)
        {
            LocalDataManager.EquipPackData.AddBlue(type, num);
            if(isNotify)
                DispatchEvent(EquipEvent.UpdateWeapon, null);
            AnalyticsModel.Instance.TrackGetItem((int)type,placement, LocalDataManager.EquipPackData.GetBlueNum(type));
        }
        
        /// <summary>
        /// Returns a new list with the selected items followed by a preview: the first item raised
        /// one rarity, moved to its FuseId config, at the highest level among them (levels 3, 7 and
        /// 5 preview at 7). An empty selection returns the live _fuse list itself.
        /// </summary>
        public List<Equipment> GetFuse()
        {
            if (_fuse.Count > 0)
            {
                List<Equipment> list = new List<Equipment>();
                int lv = 1;
                int indexLv = 0;
                for (int i = 0; i < _fuse.Count; i++)
                {
                    Equipment e = _fuse[i];
                    list.Add(e);
                    if (e.lv > lv)
                    {
                        indexLv = i;
                        lv = e.lv;
                    }
                }
                
                Equipment temp = GetFuseEquipment(_fuse[0]);
                temp.lv = lv;
                list.Add(temp);
                
                return list;
            }
            else
            {
                return _fuse;
            }
        }
        
        

        /// <summary>
        /// Gives the UI state of e against the current selection: Idle when nothing is chosen,
        /// Check when e is already chosen, Wait when e may join, Other otherwise.
        /// </summary>
        public Equipment.FuseType GetFuseType(Equipment e)
        {
            if (_fuse.Count == 0)
            {
                return Equipment.FuseType.Idle;
            }
            else if (_fuse.Contains(e))
            {
                return Equipment.FuseType.Check;
            }
            else
            {
                // A full selection accepts nothing more; otherwise the first item's config
                // decides: FuseType Wait needs the same tid, Check needs the same slot and rarity,
                // and any other value accepts nothing.
                if (_fuse.Count < GetFuseNeed())
                {
                    int fuseType = _fuse[0].GetEquipCfg().FuseType;
                    int relicType = _fuse[0].GetEquipCfg().Relictype;
                    if (fuseType == (int) Equipment.FuseType.Wait)
                    {
                        if (_fuse[0].tid == e.tid)
                        {
                            return Equipment.FuseType.Wait;
                        }
                    }
                    else if (fuseType == (int) Equipment.FuseType.Check)
                    {
                        if (relicType == (int)e.slot && _fuse[0].rare==e.rare)
                        {
                            return Equipment.FuseType.Wait;
                        }
                    }
                }
                return Equipment.FuseType.Other;
            }
        }

        public int GetFuseNeed(Equipment.RareLevel rare = Equipment.RareLevel.None)
        {
            if (rare == Equipment.RareLevel.None && _fuse.Count>0)
            {
                rare = _fuse[0].rare;
            }
            // Three items below rarity Four, two from Four up: Two needs 3, Five needs 2. With no
            // rarity given and nothing selected, None counts as below Four, so 3.
            return rare < Equipment.RareLevel.Four ? 3 : 2;
        }

        /// <summary>
        /// Toggles e in the selection. e must fit the first item's config FuseType rule: Wait needs
        /// the same tid, Check needs the same slot and rarity, and other values add no check. A
        /// full selection ignores new items, and null items or items at Twelve are ignored.
        /// </summary>
        public void AddFuse(Equipment e)
        {
            if (e == null || e.rare>= Equipment.RareLevel.Twelve)
            {
                return;
            }

            int length = _fuse.Count;
            if (length > 0)
            {
                int fuseType = _fuse[0].GetEquipCfg().FuseType;
                int relicType = _fuse[0].GetEquipCfg().Relictype;
                if (fuseType == (int) Equipment.FuseType.Wait)
                {
                    if (_fuse[0].tid != e.tid)
                    {
                        return;
                    }
                }
                else if (fuseType == (int) Equipment.FuseType.Check)
                {
                    if (relicType != (int) e.slot || _fuse[0].rare != e.rare)
                    {
                        return;
                    }
                }
            }

            // A uid already in the selection is toggled off instead of added.
            foreach (Equipment a in _fuse)
            {
                if (e.uid == a.uid)
                {
                    RemoveFuse(e);
                    return;
                }
            }

            // length is the count before adding, so the list never grows past GetFuseNeed.
            if (length >= GetFuseNeed())
            {
                return;
            }
            
            _fuse.Add(e);
            DispatchEvent(EquipEvent.UpdateFuseItem, null);
        }

        public bool IsWeaponEquip(Equipment e)
        {
            // Compares by reference with the item worn in e's slot.
            return e != null && LocalDataManager.EquipPackData.GetSlotEquip(e.slot) == e;
        }
        
        public void FuseAll()
        {
            List<Equipment> old = GetFuseEquips();

            // Copies are taken because DoFuse changes rarity, tid and level on the kept item in
            // place; without them the comparison below would see no change.
            List<Equipment> oldCopy = new List<Equipment>();
            foreach (var o in old)
            {
                oldCopy.Add(new Equipment(o));
            }
            
            // Repeats full passes until one fuses nothing, so items produced in one pass can fuse
            // again in the next.
            while (DoFuseAll())
            {
                
            }

            List<Equipment> current = GetFuseEquips();


            List<Equipment> results = new List<Equipment>();
            foreach (var c in current)
            {
                foreach (var o in oldCopy)
                {
                    // Items kept by a fuse keep their uid but change rarity; consumed items are
                    // gone from current, so only upgraded survivors are reported, once each.
                    if (c.uid == o.uid && c.rare != o.rare)
                    {
                        results.Add(c);
                        break;
                    }
                }
            }
            
            if(results.Count>0)
            {
                DispatchEvent(EquipEvent.UpdateFuseItem, null);
                UpdateFuseSuccessEvent(results, null);
            }
        }

        private bool DoFuseAll(bool onlyCheck = false)
        {
            // Check mode leaves _fuse untouched and only reports whether some group is complete.
            if(!onlyCheck)
                _fuse.Clear();
            List<Equipment> list = GetFuseEquips();
            if (list.Count == 0)
                return false;

            List<Equipment> all = new List<Equipment>();
            foreach (var equipment in list)
            {
                // Only rarities below Four take part, so GetFuseNeed gives 3 whenever _fuse holds
                // a group member or is empty; in check mode it reads the current selection's first
                // item instead.
                if(equipment.rare < Equipment.RareLevel.Four)
                    all.Add(equipment);
            }
            if (all.Count == 0)
                return false;

            // Sorting by rarity, slot, then tid puts equal tids next to each other; groups are
            // formed by equal tid alone.
            all.Sort((a, b) =>
            {
                if (a.rare != b.rare)
                    return a.rare - b.rare;
                if (a.slot != b.slot)
                    return a.slot - b.slot;
                return a.tid - b.tid;
            });
            
            int length = 0;
            // The first item matches last_tid and so starts the first run at length 1.
            int last_tid = all[length].tid;
            bool temp_result = false;
            for (int i = 0; i < all.Count; i++)
            {
                if (last_tid != all[i].tid)
                {
                    if (!onlyCheck)
                    {
                        _fuse.Clear();
                    }
                    
                    length = 1;
                    last_tid = all[i].tid;
                    
                    if (!onlyCheck)
                    {
                        _fuse.Add(all[i]);
                    }
                }
                else
                {
                    length++;
                    if (!onlyCheck)
                    {
                        _fuse.Add(all[i]);
                    }
                    // Nine rare One items of one tid give three fuses in this pass; the next pass
                    // fuses the three results into one, and the pass after finds nothing and
                    // returns false.
                    if (length == GetFuseNeed())
                    {
                        if (onlyCheck)
                            return true;
                        DoFuse(false);
                        temp_result = true;
                        // DoFuse clears _fuse itself, so the next item of the same tid starts a
                        // fresh group from 0.
                        length = 0;
                    }
                }
            }
            
            if(!onlyCheck)
                _fuse.Clear();
            return temp_result;
        }

        public bool CheckAutoFuse()
        {
            // Dry run: true as soon as some tid has enough items, with no change to the pack or
            // selection.
            return DoFuseAll(true);
        }
        
        /// <summary>
        /// Collects the items that one DoFuseAll pass would group, without fusing them; later
        /// passes are not simulated. It uses _fuse as scratch and leaves it empty.
        /// </summary>
        public List<Equipment> GetFuseAllEquip()
        {
            List<Equipment> result = new List<Equipment>();
            List<Equipment> list = GetFuseEquips();
            List<Equipment> all = new List<Equipment>();
            foreach (var equipment in list)
            {
                if(equipment.rare < Equipment.RareLevel.Four)
                    all.Add(equipment);
            }
            if (all.Count == 0)
                return result;

            all.Sort((a, b) =>
            {
                if (a.rare != b.rare)
                    return a.rare - b.rare;
                if (a.slot != b.slot)
                    return a.slot - b.slot;
                return a.tid - b.tid;
            });

            int length = 0;
            int last_tid = all[length].tid;
            for (int i = 0; i < all.Count; i++)
            {
                if (last_tid != all[i].tid)
                {
                    length = 1;
                    last_tid = all[i].tid;
                    _fuse.Clear();
                    _fuse.Add(all[i]);
                }
                else
                {
                    length++;
                    _fuse.Add(all[i]);
                    if (length == GetFuseNeed())
                    {
                        foreach (var f in _fuse)
                            result.Add(f);
                        
                        length = 0;
                        _fuse.Clear();
                    }
                }
            }
            
            _fuse.Clear();
            return result;
        }

        public bool IsReadyFuse()
        {
            // Ready only when the count exactly equals what the first item's rarity needs.
            return _fuse.Count == GetFuseNeed();
        }
        
        /// <summary>
        /// Fuses the selection into its first item and returns the items refunded for the others,
        /// or null when the selection isn't ready.
        /// </summary>
        public List<ItemData> DoFuse(bool notify = true)
        {
            if (IsReadyFuse())
            {
                int lv = 1;
                int indexLv = 0;
                bool isWeapon = false;
                // Worn members are unequipped without the UpdateWeapon refresh, so every member
                // sits in the pack; ties in level keep the earliest index. Levels 1, 4 and 2 keep
                // index 1 and level 4.
                for (int i = 0; i < _fuse.Count; i++)
                {
                    Equipment e = _fuse[i];
                    if (IsWeaponEquip(e))
                    {
                        UnEquip(e.slot,false);
                        isWeapon = true;
                    }
                    
                    if (e.lv > lv)
                    {
                        lv = e.lv;
                        indexLv = i;
                    }
                }

                Equipment fuseEquipment = GetFuseEquipment(_fuse[0]);
                
                List<ItemData> result = new List<ItemData>();
                for (int i = 0; i < _fuse.Count; i++)
                {
                    // With levels 1, 4 and 2, only the level-2 item is refunded: its ItemId entry
                    // if any and its level-1 costs, minus any Blue items.
                    if (_fuse[i].lv > 1 && i != indexLv)//Lv1无消耗，IndexLv为保留
                    {
                        //把子物品加到返回表里
                        List<ItemData> list = GetDismantleOutputs(_fuse[i]);
                        foreach (var data in list)
                        {
                            if (data.GetConfig().Type == (int) ItemType.Blue)
                                continue;
                            bool b = false;
                            for (int j = 0; j < result.Count; j++)
                            {
                                if (data.ConfigID == result[j].ConfigID)
                                {
                                    result[j] = new ItemData(data.ConfigID, result[j].Count + data.Count);
                                    b = true;
                                    break;
                                }
                            }

                            if (!b)
                            {
                                result.Add(data);
                            }
                            // Each refunded entry is also added to the inventory here, so the
                            // returned list is only a summary.
                            ItemModel.Instance.Add("FuseEquipment", data.ConfigID, data.Count);
                        }
                    }
                    
                    // Every member but the first leaves the pack; the first is kept and upgraded
                    // below.
                    if(i!=0)
                        RemoveEquip(_fuse[i]);//移除武器
                }
                
                // The first item keeps its uid and takes the next rarity and the config's FuseId,
                // once its own refund above is worked out.
                _fuse[0].rare = fuseEquipment.rare;
                _fuse[0].tid = fuseEquipment.tid;
                _fuse[0].lv = lv;//保留的武器级别是最高的级别

                // If any member was worn, the upgraded first item is equipped in its slot, even
                // when a different member was the worn one.
                if (isWeapon)
                {
                    Equip(_fuse[0]);
                }

                LocalDataManager.EquipPackData.Save();
                
                _fuse.Clear();
                return result;
            }
            
            return null;
        }

        private void FuseSuccessEvent()
        {
            
        }

        /// <summary>
        /// Builds a preview copy one rarity up, capped at Twelve, with tid set to the source
        /// config's FuseId; the source item is not changed. Rare Three gives Four.
        /// </summary>
        private static Equipment GetFuseEquipment(Equipment e)
        {
            Equipment temp = new Equipment(e);
            temp.rare = (Equipment.RareLevel) (temp.rare + 1);
            if (temp.rare > Equipment.RareLevel.Twelve)
                temp.rare = Equipment.RareLevel.Twelve;
            temp.tid = e.GetEquipCfg().FuseId;
            
            return temp;
        }

        private void RemoveFuse(Equipment e)
        {
            // Matches by reference; the event fires only when something was removed.
            if (_fuse.Contains(e))
            {
                _fuse.Remove(e);
                DispatchEvent(EquipEvent.UpdateFuseItem, null);
            }
        }
        public void RemoveFuseAll()
        {
            if (_fuse != null)
            {
                _fuse.Clear();
                DispatchEvent(EquipEvent.UpdateFuseItem,null);
            }
        }
        
        

        public void ClearFuse()
        {
            _fuse.Clear();
            DispatchEvent(EquipEvent.UpdateFuseItem,null);
        }

        /// <summary>
        /// Ends a fuse session: clears the selection, re-sorts the pack and refreshes the equipment
        /// view.
        /// </summary>
        public void FuseOver()
        {
            ClearFuse();
            LocalDataManager.EquipPackData.SortEquip();
            DispatchEvent(EquipEvent.UpdateWeapon,null);
        }

        public float GetAttribute(int attr)
        {
            return LocalDataManager.EquipPackData.GetAttribute(attr);
        }

        /// <summary>
        /// Searches the pack only; worn items return null.
        /// </summary>
        public Equipment GetPackEquip(int uid)
        {
            foreach (Equipment e in LocalDataManager.EquipPackData.equips)
            {
                if (e.uid == uid)
                {
                    return e;
                }
            }
            return null;
        }
        
        public void DismantleEquip(int uid)
        {
            Equipment e = GetPackEquip(uid);
            if (e != null)
            {
                // Outputs are worked out before removal and granted only if the pack removal
                // succeeds.
                List<ItemData> list = GetDismantleOutputs(e);
                if (RemoveEquip(e))
                {
                    ItemModel.Instance.Add("DismantleEquip", list, true);
                    DispatchEvent(EquipEvent.DismantleEquip,null);
                    DialogManager.ShowRewardsDialog(list,"");
                }
            }
            else
            {
                // A worn item is unequipped into the pack without the UpdateWeapon refresh, then
                // the call repeats and finds it there; an unknown uid does nothing.
                foreach (Equipment weapon in LocalDataManager.EquipPackData.weapons)
                {
                    if (weapon.uid == uid)
                    {
                        e = weapon;
                        break;
                    }
                }

                if (e != null)
                {
                    UnEquip(e.slot, false);
                    DismantleEquip(uid);
                }
            }
        }

        /// <summary>
        /// Rebuilds the red-dot counts, then records each slot seen among GetFuseEquips items. It
        /// returns true at the first item that can fuse, so slots may be partial then and is
        /// complete only when false is returned.
        /// </summary>
        public bool CheckEquipFuse(out Dictionary<Equipment.SlotType,bool> slots)
        {
            BuildFuseRedDot();
            slots = new Dictionary<Equipment.SlotType, bool>();
            foreach (Equipment e in GetFuseEquips())
            {
                if (!slots.ContainsKey(e.slot))
                {
                    slots.Add(e.slot, true);
                }
                if (CheckFuseRedDot(e))
                    return true;
            }


            return false;
        }

        /// <summary>
        /// Badge is on when any item can fuse, when an empty slot has an item below Twelve for it
        /// in the pack, or when any worn item can pay its next level-up.
        /// </summary>
        public bool CheckWeaponsBadge()
        {
            Dictionary<Equipment.SlotType, bool> fuseSlots;
            if (CheckEquipFuse(out fuseSlots))
            {
                return true;
            }
            else
            {
                foreach (Equipment.SlotType item in Enum.GetValues(typeof(Equipment.SlotType)))
                {
                    Equipment e = LocalDataManager.EquipPackData.GetSlotEquip(item);
                    if (e == null)
                    {
                        if (fuseSlots.ContainsKey(item))
                        {
                            return true;
                        }
                    }
                }

                foreach (Equipment e in LocalDataManager.EquipPackData.weapons)
                {
                    if (CheckEquipmentUpgrade(e))
                        return true;
                }
                
                return false;
            }
        }

        /// <summary>
        /// Checks affordability only: gold by ItemID.Gold and blue items by their slot; other items
        /// pass, and neither the level cap nor tips are involved, unlike CheckLevelUp.
        /// </summary>
        public bool CheckEquipmentUpgrade(Equipment equipment)
        {
            List<KeyValuePair<int, int>> list = WeaponsModel.Instance.GetLevelUpCost(equipment);
            for (int i = 0; i < list.Count; i++)
            {
                int id = list[i].Key;
                int value = list[i].Value;
                if (id == ItemID.Gold)
                {
                    bool enough = ItemModel.CheckItemEnough(id, value);
                    if(!enough)
                        return false;
                }
                else
                {
                    ItemDef itemCfg = ItemConfig.Get(id);
                    if (itemCfg != null && itemCfg.Type == (int)ItemType.Blue)
                    {
                        Equipment.SlotType slot = (Equipment.SlotType) itemCfg.Slot;
                        int blueNum = WeaponsModel.Instance.GetBlueNum(slot);
                        if (blueNum < value)
                            return false;
                    }
                }
            }
            
            return true;
        }
        
        /// <summary>
        /// Counts GetFuseEquips items per rarity and per tid; CheckFuseRedDot depends on the tid
        /// counts, so this must run first.
        /// </summary>
        public void BuildFuseRedDot()
        {
            _fuseRare = new Dictionary<Equipment.RareLevel, int>();
            _fuseTid = new Dictionary<int, int>();
            foreach (Equipment e in GetFuseEquips())
            {
                if (_fuseRare.ContainsKey(e.rare))
                {
                    _fuseRare[e.rare] += 1;
                }
                else
                {
                    _fuseRare.Add(e.rare,1);
                }

                if (_fuseTid.ContainsKey(e.tid))
                {
                    _fuseTid[e.tid] += 1;
                }
                else
                {
                    _fuseTid.Add(e.tid,1);
                }
            }
        }

        public bool CheckFuseRedDot(Equipment e)
        {
            List<Equipment> list = GetFuseEquips();
            if (list.Count==0)
                return false;
            
            int fuseType = e.GetEquipCfg().FuseType;
            if (fuseType == (int) Equipment.FuseType.Wait)
            {
                // The count includes e itself when e is below Twelve: three rare One items of one
                // tid give a count of 3 against a need of 3.
                if (_fuseTid.ContainsKey(e.tid) && _fuseTid[e.tid]>=GetFuseNeed(e.rare))
                {
                    return true;
                }
            }
            else if (fuseType == (int) Equipment.FuseType.Check)
            {
                // Counts GetFuseEquips items with e's slot and rarity, e included when it is among
                // them.
                List<Equipment> results = list.FindAll(x => x.slot == e.slot && x.rare == e.rare);
                if (results.Count >= GetFuseNeed(e.rare))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the pack holds any item for the slot; worn items are not checked.
        /// </summary>
        public bool CheckSlotEquip(Equipment.SlotType slot)
        {
            foreach (Equipment e in LocalDataManager.EquipPackData.equips)
            {
                if (e.slot == slot)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckEquipRedDot(Equipment e)
        {
            // True when e's slot has nothing worn.
            return e != null && LocalDataManager.EquipPackData.GetSlotEquip(e.slot)==null;
        }
    }
}
