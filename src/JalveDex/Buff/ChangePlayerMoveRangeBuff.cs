namespace JalveDex.Buff
{
    /// <summary>
    /// Changes how far the player's moving skills go: parameter 0 in ten-thousandths per stack.
    /// </summary>
    public class ChangePlayerMoveRangeBuff : FlagStateBuff
    {
        protected override int State => StateType.ChangePlayerMoveRange;
    }
}
