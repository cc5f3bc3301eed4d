namespace JalveDex.Buff
{
    /// <summary>
    /// The target is not pulled by attraction areas while it lasts.
    /// </summary>
    public class ImmuneAttractBuff : FlagStateBuff
    {
        protected override int State => StateType.ImmuneAttract;
    }
}
