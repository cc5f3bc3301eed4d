namespace JalveDex
{
    /// <summary>
    /// A unit's buffs: its buff controller, and the manager that puts buffs on it.
    /// </summary>
    public partial class TargetableObj
    {
        public BuffController m_pBuffController => m_TargetableObjectData != null ? BuffMgr.Inst.GetBuffController(m_TargetableObjectData) : null;

        public BuffMgr m_buffMgr => BuffMgr.Inst;
    }
}
