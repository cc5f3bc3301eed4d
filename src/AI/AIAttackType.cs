namespace JalveDex
{
    /// <summary>
    /// How an AI attacks; none keeps the AI row's own way.
    /// </summary>
    public enum AIAttackType
    {
        none = 0,
        Melee = 1,
        Ranged = 2,
    }
}
