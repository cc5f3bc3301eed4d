/// <summary>
/// Scene loading state; isOneComplete marks that the first scene is in.
/// </summary>
public class MapLoader
{
    public static MapLoader ins = new MapLoader();
    public bool isOneComplete;
}
