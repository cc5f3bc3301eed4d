namespace JalveDex
{
    /// <summary>
    /// The slot an equipment piece takes; the tables give it as a number.
    /// </summary>
    public enum Equip_Pos_Type
    {
    }
}
