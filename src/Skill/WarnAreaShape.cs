/// <summary>
/// 预警区域形状
/// </summary>
public enum WarnAreaShape
{
    Circle = 1,
    Rect = 2,
    Sector = 3,
}
