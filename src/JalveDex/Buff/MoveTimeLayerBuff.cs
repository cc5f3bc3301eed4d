namespace JalveDex.Buff
{
    /// <summary>
    /// Layers gained by moving: parameter 0 the ms of moving per layer, 1 the buff a layer gives.
    /// </summary>
    public class MoveTimeLayerBuff : StateEntryBuff
    {
        protected override int State => StateType.MoveTimeLayer;
    }
}
