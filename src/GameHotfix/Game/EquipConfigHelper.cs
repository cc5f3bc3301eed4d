/*
 * Maps equipment config ids to rarity, caching each lookup, and turns a slot and level into a
 * level-up config key.
 */
namespace GameHotfix.Game
{
    using System.Collections.Generic;
    using GameHotfix.Framework;
    public class EquipConfigHelper : DataModelBase<EquipConfigHelper>
    {
        public Dictionary<int, Equipment.RareLevel> rareDict = new Dictionary<int, Equipment.RareLevel>();
        
        public Equipment.RareLevel GetEquipRare(int eid)
        {
            Equipment.RareLevel rare;
            // On a miss, scans all defs for a matching ID and caches the result; an unknown id
            // returns RareLevel.One uncached.
            if (rareDict.TryGetValue(eid, out rare))
            {
                return rare;
            }
            else
            {
                Dictionary<int, EquipmentDef> map = EquipmentConfig.GetDefDic();
                foreach (KeyValuePair<int, EquipmentDef> kv in map)
                {
                    if (kv.Value.ID == eid)
                    {
                        rare = (Equipment.RareLevel)kv.Value.Quality;
                        rareDict.Add(kv.Value.ID, rare);
                        return rare;
                    }
                }
            }
            return Equipment.RareLevel.One;
        }

        public static EquipLevelUpDef GetLevelUPCfg(int slot, int level)
        {
            // Slot 2 at level 15 gives key 2015; keys stay distinct only while level is below
            // 1000.
            int id = slot * 1000 + level;
            return EquipLevelUpConfig.Get(id);
        }
    }
}
