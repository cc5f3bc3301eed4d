namespace JalveDex
{
    /// <summary>
    /// Attribute ids read by name: r_Attr_HP is max HP (EAttribute.MaxHp); N200 a skill's extra
    /// damage rate.
    /// </summary>
    public enum AttrType
    {
        r_Attr_HP = 1,
        N200 = 200,
    }
}
