namespace JalveDex.Buff
{
    /// <summary>
    /// Changes attraction areas: parameter 0 the skill action, 1 the attribute, 2 the value.
    /// </summary>
    public class ChangeAttractionAreaAttrBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeAttractionAreaAttr;
    }
}
