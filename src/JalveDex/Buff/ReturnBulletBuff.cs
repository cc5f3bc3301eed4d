namespace JalveDex.Buff
{
    /// <summary>
    /// Gives rounds back: parameter 0 the weapon kind, 1 how many.
    /// </summary>
    public class ReturnBulletBuff : StateEntryBuff
    {
        protected override int State => StateType.ReturnBullet;
    }
}
