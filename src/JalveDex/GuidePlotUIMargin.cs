namespace JalveDex
{
    /// <summary>
    /// Where a guide step's arrow shows (CSGuidePlot's GuidePlotActionData_UIGuide); no code names a member.
    /// </summary>
    public enum GuidePlotUIMargin
    {
    }
}
