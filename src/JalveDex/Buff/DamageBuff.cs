using TrueSync;

namespace JalveDex.Buff
{
    /// <summary>
    /// Damage over time: on every interval the target takes parameter 0 (an expression or a number) times the
    /// stacks, of the damage kind parameter 1, from the buff's giver.
    /// </summary>
    public class DamageBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            if (BattleCtrl.checkIfDead(m_pTargetData)) return;
            var pCfg = new DamageCfgParam
            {
                m_nValue = (int)(GetParamValue(0) * System.Math.Max(1, m_nAdd)),
                m_nDamageType = (DamageType)Param(1),
            };
            if (pCfg.m_nValue <= 0) return;
            var pFrom = new DamageFromData { m_nID = m_pData.m_nBuffID, m_nDamageType = DamageFromType.Buff, sourceUniqueID = sourceUniqueID };
            var pos = m_pTargetData.m_pTargetableObj != null ? m_pTargetData.m_pTargetableObj.transform.position : UnityEngine.Vector3.zero;
            BattleCtrl.OnDamage(m_pAttackData, m_pTargetData, pCfg, pFrom, DamagePart.Body, pos);
        }
    }
}
