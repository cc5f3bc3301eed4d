namespace JalveDex
{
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
}
