/*
 * Stores which active skills the player owns, with their levels, and which four skill IDs fill the
 * equipped slots. The constructor and Clear seed the data with every skill whose first upgrade
 * costs nothing. LevelUp and Clear persist changes through Save.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
	[System.Serializable]
	public class ActiveSkillData : SerializeData
	{
		public void LevelUp(SkillDef cfg)
		{
			foreach (ActiveSkillUnit activeSkillUnit in this.activeSkills)
			{
				if (activeSkillUnit.ID == cfg.ID)
				{
					activeSkillUnit.Level++;
					this.Save();
					return;
				}
			}
			// A skill not yet owned is added at level 1, with its type taken from the ID offset
			// modulo 3. For example, ID 80014 gives 4 % 3 = 1.
			int num = (cfg.ID - 80010) % 3;
			this.activeSkills.Add(new ActiveSkillUnit(cfg.ID, (ActiveSkillType)num, 1));
			this.Save();
		}

		public int Level(int id)
		{
			foreach (ActiveSkillUnit activeSkillUnit in this.activeSkills)
			{
				if (activeSkillUnit.ID == id)
				{
					return activeSkillUnit.Level;
				}
			}
			// Skills that are not owned report level 0.
			return 0;
		}

		public ActiveSkillData()
		{
			this.activeSkills = new List<ActiveSkillUnit>();
			this.curAciveSkills = new int[4];
			this.Init();
		}

		private void Init()
		{
			int ownedCount = 0;
			foreach (int skillId in DataModelBase<ActiveSkillModel>.Instance.GetAllActiveSkill())
			{
				ActiveSkillType type = DataModelBase<ActiveSkillModel>.Instance.GetType(skillId);
				int skillLast = skillId % 10;
				// Example: skill 80012 of type 2 has last digit 2, so its upgrade ID is 2*1000 +
				// 2*100 = 2200. A cost of zero at both index 0 and index 1 means the skill starts
				// owned.
				int upGradeID = (int)type * 1000 + skillLast * 100;
				int[] cost = DataModelBase<ActiveSkillModel>.Instance.GetCost(upGradeID);
				if (cost[0] == 0 && cost[1] == 0)
				{
					ActiveSkillUnit item = new ActiveSkillUnit(skillId, type, 1);
					this.activeSkills.Add(item);
					// Only the first four free skills are equipped. Later ones are owned but
					// unslotted, and slots with nothing in them stay 0.
					if (ownedCount < 4)
					{
						this.curAciveSkills[ownedCount] = skillId;
					}
					ownedCount++;
				}
			}
		}

		public void Clear()
		{
			this.activeSkills.Clear();
			// The slots are rebuilt before Init so that the seeding starts from empty slots.
			this.curAciveSkills = new int[4];
			this.Init();
			this.Save();
		}

		public List<ActiveSkillUnit> activeSkills;

		public int[] curAciveSkills;
	}
}
