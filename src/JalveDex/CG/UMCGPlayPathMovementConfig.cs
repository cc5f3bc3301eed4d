namespace JalveDex.CG
{
    /// <summary>
    /// A model's path movement in a CG, kept per layer by CGInputWhiteTexData; no code reads a member.
    /// </summary>
    public class UMCGPlayPathMovementConfig
    {
    }
}
