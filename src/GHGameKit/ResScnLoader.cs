namespace GHGameKit
{
    /// <summary>The loader of the game's scenes (the battle server's rooms take scene slots instead).</summary>
    public class ResScnLoader
    {
    }
}
