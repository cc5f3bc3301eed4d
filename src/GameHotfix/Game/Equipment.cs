/*
 * Holds one equipment instance, with its config id, level, rarity and slot, and works out its
 * stats and skills from config. The main constructor takes rarity from EquipConfigHelper and slot
 * from the config's Relictype. Attributes are the config's base value grown per level, plus rare
 * bonuses summed along a chain that starts at the base config and follows each FuseId; skills walk
 * the same chain. The copy constructor lets fuse code snapshot or preview an item without changing
 * the original.
 */
namespace GameHotfix.Game
{
    using System.Collections.Generic;

    [System.Serializable]
    public class Equipment
    {
        /// <summary>
        /// Used both as the UI state of a fuse candidate (see WeaponsModel.GetFuseType) and
        /// compared against a config's integer FuseType, where Wait asks for the same tid and Check
        /// asks for the same slot and rarity.
        /// </summary>
        public enum FuseType
        {
            Idle,
            Wait,
            Check,
			Other
        }
        /// <summary>
        /// Numeric values equal config Quality and serve as array indexes in GetRareFactor.
        /// </summary>
        public enum RareLevel
        {
            None = 0,
            One=1,
            Two=2,
            Three=3,
            Four=4,
            Five =5,
            Six=6,
            Seven=7,
            Eight=8,
            Nine=9,
            Ten=10,
            Eleven=11,
            Twelve=12,
        }
        public enum SlotType
        {
            Arms=0,//武器
            Necklace=1,//项链
            Belt=2,//腰带
            Shoe=3,//鞋子
            Clothes=4,//衣服
            Glove=5,//手套
        }
        public int uid;
        public int tid;
        public int lv;
        public RareLevel rare;

        public SlotType slot;
        public Equipment(int tid,int uid,int lv = 1)
        {
            this.tid = tid;
            this.uid = uid;
            this.lv = lv;
            this.rare = EquipConfigHelper.Instance.GetEquipRare(tid);
            EquipmentDef def = this.GetEquipCfg();
            this.slot =(SlotType)def.Relictype;
        }
        public Equipment(Equipment e)
        {
            uid = e.uid;
            tid = e.tid;
            lv = e.lv;
            rare = e.rare;
            slot = e.slot;
        }
        public Equipment()
        {
        }
        /// <summary>
        /// Stops at the config's LevelMAX; a call at the cap leaves lv unchanged.
        /// </summary>
        public void LevelUp()
        {
            if (lv < GetEquipCfg(tid).LevelMAX)
            {
                lv++;
            }
        }
        
        public float GetAttribute(int attr)
        {
            float value = GetBaseAttribute(attr);

            value += GetRareAttribute(attr);
            
            return value;
        }

        //基础属性值
        public float GetBaseAttribute(int attr)
        {
            float value = 0;
            EquipmentDef def = GetEquipCfg();
            Dictionary<int, float> attrDict = AttributeModel.ParseAttrStr(def.AttrKey, def.AttrValue);
            foreach (KeyValuePair<int,float> kv in attrDict)
            {
                if (kv.Key == attr)
                {
                    // Grows linearly from level 1: base 10 with LevelupValue 2 at lv 5 gives 10 +
                    // 4*2 = 18.
                    float v = kv.Value + (lv - 1) * def.LevelupValue;
                    value += v;
                    break;
                }
            }
            return value;
        }

        private float GetRareFactor(string factor)
        {
            string[] factors = factor.Split('|');
            // Picks the '|'-separated entry at the rarity's number, so rare Three reads index 3.
            return float.Parse(factors[(int) rare]);
        }

        private float GetRareAttribute(int attr)
        {
            float value = 0;

            // Walks from the base config along FuseId, adding each step's rare bonus for attr, and
            // stops after the first step whose Quality reaches this item's rarity, or when a
            // lookup gives null.
            for (EquipmentDef def = GetBaseEquip(); def != null; def = GetFuseEquip(def))
            {
                Dictionary<int, float> attrDict = AttributeModel.ParseAttrStr(def.AttrRareKey, def.AttrRareValue);
                foreach (KeyValuePair<int, float> kv in attrDict)
                {
                    if (kv.Key == attr)
                    {
                        value += kv.Value;
                        break;
                    }
                }

                if (def.Quality >= (int) rare)
                    break;
            }

            return value;
        }
        
        public Dictionary<int, float> GetAttribution()
        {
            Dictionary<int, float> dict = new Dictionary<int, float>();
            List<int> attrIDs = AttributeModel.GetAllAttrIDs();
            foreach (int id in attrIDs)
            {
                float value = GetAttribute(id);
                // Only positive values are kept, after formatting by AttributeModel.
                if(value>0)
                {
                    value = AttributeModel.FormatAttrValue(id, value);
                    dict.Add(id, value);
                }
            }
            return dict;
        }
        public EquipmentDef GetEquipCfg()
        {
            return EquipmentConfig.Get(tid);
        }

        public int GetWeaponSkillID()
        {
            if (slot == SlotType.Arms)
            {
                return GetEquipCfg().WeaponSkillID;
            }

            return 0;
        }
        
        public Dictionary<int, int> GetEquipSkillIDs()
        {
            Dictionary<int,int> dict = new Dictionary<int, int>();
            for (EquipmentDef def = GetBaseEquip(); def != null; def = GetFuseEquip(def))
            {
                if (def.SkillID != 0)
                {
                    // Unlike GetRareAttribute, a step at exactly this rarity is still included,
                    // and only a step with a skill can stop the walk. A skill seen twice keeps its
                    // highest SkillLevel.
                    if (def.Quality > (int)rare)
                        break;
                    
                    int lv;
                    if (dict.TryGetValue(def.SkillID, out lv))
                    {
                        if (lv < def.SkillLevel)
                        {
                            dict.Remove(def.SkillID);
                            dict.Add(def.SkillID,def.SkillLevel);
                        }
                    }
                    else
                    {
                        dict.Add(def.SkillID, def.SkillLevel);
                    }
                }
            }
            
            return dict;
        }

        public EquipmentDef GetBaseEquip()
        {
            // Rounds tid down to a multiple of 50: tid 123 gives 100.
            int id = tid - tid % 50;
            return EquipmentConfig.Get(id);
        }

        public static EquipmentDef GetFuseEquip(EquipmentDef cfg)
        {
            return EquipmentConfig.Get(cfg.FuseId);
        }

        public EquipLevelUpDef GetEquipLevelUpCfg(int level = 0)
        {
            // A level of 0 means the current lv.
            return EquipConfigHelper.GetLevelUPCfg((int)slot, level == 0 ? lv : level);
        }
        public static EquipmentDef GetEquipCfg(int tid)
        {
            return EquipmentConfig.Get(tid);
        }
    }
}
