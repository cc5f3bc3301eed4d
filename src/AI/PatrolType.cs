/// <summary>
/// How a unit patrols: along its list of points, or around its birth point.
/// </summary>
public enum PatrolType
{
    None = 0,
    PosList = 1,
    Radius = 2,
}
