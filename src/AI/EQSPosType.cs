/// <summary>
/// How the next attack position is chosen.
/// </summary>
public enum EQSPosType
{
    Normal = 0,
    Retreat = 1,
}
