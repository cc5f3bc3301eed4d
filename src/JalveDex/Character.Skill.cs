using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The character's skills: its skill controller (added on first use) and the skill network
    /// entity on its player/monster object.
    /// </summary>
    public partial class Character
    {
        private SkillController m_pSkillController;
        public SkillControllerNetworkEntity skillControllerNetwork;

        public SkillController m_pSkillCon
        {
            get
            {
                if (m_pSkillController == null)
                {
                    m_pSkillController = gameObject.GetComponent<SkillController>() ?? gameObject.AddComponent<SkillController>();
                    m_pSkillController.Init(this);
                }
                return m_pSkillController;
            }
        }

        public override bool SkillDo(int nSkillId, SActionParam param = null)
        {
            return m_pSkillCon.SkillDo(nSkillId, param);
        }
    }

    public partial class TargetableObj
    {
        /// <summary>
        /// Casts a skill; only characters have skills.
        /// </summary>
        public virtual bool SkillDo(int nSkillId, SActionParam param = null)
        {
            return false;
        }
    }

    public partial class TargetableObjectData
    {
        /// <summary>
        /// The unit's skills by key (filled by its skill controller).
        /// </summary>
        public System.Collections.Generic.Dictionary<SkillKey, SkillBase> skillEffectDict = new System.Collections.Generic.Dictionary<SkillKey, SkillBase>();

        public CPSkillInfo GetOneSkillData(SkillKey key)
        {
            return skillEffectDict.TryGetValue(key, out var skill) ? skill.m_pSkillData : null;
        }
    }

    public partial class GamePlay
    {
        private SkillTargetMgr m_pSkillTargetMgr;
        private TSRayCast m_pTSRayCast;
        public SkillTagFrom m_skillTagFrom = new SkillTagFrom();
        public SkillTagCenter m_skillTagCenter = new SkillTagCenter();

        public SkillTargetMgr m_skillTargetMgr => m_pSkillTargetMgr ??= new SkillTargetMgr(this);

        public TSRayCast m_tsRayCast => m_pTSRayCast ??= new TSRayCast();
    }
}
