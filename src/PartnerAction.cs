/// <summary>
/// Integer codes 1 to 11 for partner actions, grouped as stance, firing and aiming, horizontal and
/// vertical movement, and selection.
/// </summary>
public class PartnerAction
{
    // stand state
    public const int Crouch = 1;
    public const int Stand  = 2;
    public const int Jump   = 3;

    // fire state
    public const int StartFire = 4;
    public const int EndFire   = 5;
    public const int OnAim     = 6;
    public const int OffAim    = 7;

    // move
    public const int MoveH = 8;
    public const int MoveV = 9;

    // misc
    public const int Select   = 10;
    public const int UnSelect = 11;
}
