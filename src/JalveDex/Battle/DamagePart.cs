namespace JalveDex
{
    /// <summary>
    /// Part of a target a hit lands on (HurtCheck.damagePart); None parts take no hits.
    /// </summary>
    public enum DamagePart
    {
        None = 0,
        Body = 1,
        Head = 2,
        WeakPlace = 3,
        SpePlace = 4,
    }
}
