/*
 * Pairs a skill config id with a level and reads every property from SkillConfig on each call. The
 * level row is looked up under id * 100 + level, so id 12 at level 3 uses key 1203. LevelUp stops
 * at the skill's MaxLevel.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class Rogue
    {
        public int ID;
        public int Level;

        public Rogue(int id, int lv = 0)
        {
            ID = id;
            Level = lv;
        }

        public SkillDef GetConfig()
        {
            return SkillConfig.Get(ID);
        }

        public SkillLevelDef GetLevelConfig()
        {
            return SkillLevelConfig.Get(ID * 100 + Level);
        }

        public void LevelUp()
        {
            if (!IsMaxLevel())
            {
                Level++;
            }
        }

        public bool IsMaxLevel()
        {
            SkillDef def = GetConfig();
            return Level >= def.MaxLevel;
        }

        public bool IsUltimateSkill()
        {
            SkillDef def = GetConfig();
            // A nonzero base skill id marks the skill as ultimate.
            return def.BaseSkillID != 0;
        }

        public bool IsEquipSkill()
        {
            SkillDef def = GetConfig();
            return def.IsEquipSkill;
        }

        public bool IsHandSkill()
        {
            SkillDef def = GetConfig();
            return def.Type == (int) RogueType.Hand;
        }

        public RogueType GetRogueType()
        {
            return (RogueType) GetConfig().Type;
        }

        public bool IsBuffSkill()
        {
            return GetConfig().Type == (int) RogueType.Buff;
        }
    }
}
