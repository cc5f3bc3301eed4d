namespace JalveDex.Buff
{
    /// <summary>
    /// Changes a weapon's clip: parameter 0 the weapon kind, 1 the extra rounds.
    /// </summary>
    public class ChangeClipCapacityBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeClipCapacity;
    }
}
