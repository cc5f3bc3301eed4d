/*
 * Caches one SkillData per skill id, so every caller asking for a given id shares the same
 * instance and sees its level changes. Init must run before any lookup, since the dictionary is
 * created there.
 */
using System.Collections.Generic;

namespace GameHotfix.Game
{
    /// <summary>
    /// 技能控制 用于配置技能数据,以及控制怪物类型的伤害增加
    /// </summary>
    public class SkillDataModel : Framework.DataModelBase<SkillDataModel>
    {
        private Dictionary<int, SkillData> _skillData;
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            _skillData = new Dictionary<int, SkillData>();
        }

        /// <summary>
        /// 获取 技能数据
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public SkillData GetSkillData(int skillId)
        {
            if (!_skillData.TryGetValue(skillId, out var data))
            {
                // Created at the default level 1, which the SkillData constructor may still
                // override from RogueModel.
                data = new SkillData(skillId);
                _skillData.Add(skillId, data);
            }

            return data;
        }

        public SkillData CreateSkillData(int skillId, int level = 1)
        {
            // level applies only when the id is new; an existing entry is returned unchanged
            // whatever level is passed.
            if (!_skillData.TryGetValue(skillId, out var data))
            {
                data = new SkillData(skillId,level);
                _skillData.Add(skillId, data);
            }
            
            return data;
        }

        /// <summary>
        /// 移除skill数据
        /// </summary>
        public void RemoveSkillData(int skillId)
        {
            if (!_skillData.ContainsKey(skillId)) return;
            // A later GetSkillData for this id builds a fresh instance from config.
            _skillData.Remove(skillId);
        }

        /// <summary>
        /// 技能升级
        /// </summary>
        /// <param name="skillId"></param>
        public void LevelUpSkill(int skillId)
        {
            if (!_skillData.TryGetValue(skillId, out var data)) return;

            // The level-up event is dispatched only when a row for the next level exists.
            if (data.LevelUp())
                DispatchEvent(new SkillEvent(SkillEvent.SKILL_LEVELUP_SUCCESS, data));
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void Dispose()
        {
            _skillData?.Clear();
        }
    }
}
