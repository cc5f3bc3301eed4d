namespace JalveDex
{
    /// <summary>
    /// An item's kind as the bag pages group it; the tables give it as a number.
    /// </summary>
    public enum ItemType
    {
    }
}
