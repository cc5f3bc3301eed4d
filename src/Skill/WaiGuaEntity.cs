namespace JalveDex
{
    /// <summary>
    /// 场景里可被子弹打到的外挂物件（按怪物对待，不受伤害层限制）
    /// </summary>
    public class WaiGuaEntity : TargetableObj
    {
    }
}
