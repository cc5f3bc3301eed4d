namespace JalveDex
{
    /// <summary>Something that lives and dies in a room.</summary>
    public interface ILife
    {
    }
}
