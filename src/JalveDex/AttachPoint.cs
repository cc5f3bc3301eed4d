namespace JalveDex
{
    /// <summary>Attach points read by name (CharacterNode.GetAttachPoint numbers).</summary>
    public enum AttachPoint
    {
        Head = 2,
        Chest = 3,
        Body = 6,
        WeaponMuzzle = 41,
    }
}
