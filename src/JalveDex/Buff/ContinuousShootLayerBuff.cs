namespace JalveDex.Buff
{
    /// <summary>
    /// Layers gained by shooting without a pause: parameter 0 the shots per layer, 1 the buff a layer gives.
    /// </summary>
    public class ContinuousShootLayerBuff : StateEntryBuff
    {
        protected override int State => StateType.ContinuousShootLayer;
    }
}
