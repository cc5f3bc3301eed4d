namespace JalveDex.Buff
{
    /// <summary>
    /// Changes refracting projectiles: parameter 0 the skill, 1 the attribute, 2 the value.
    /// </summary>
    public class ChangeRefractAttrBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeRefractAttr;
    }
}
