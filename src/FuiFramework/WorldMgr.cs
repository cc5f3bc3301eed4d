using System.Collections.Generic;

/// <summary>
/// World-wide settings; NetDebugIds limits the logged packets to these ids (all when empty).
/// </summary>
public class WorldMgr
{
    public static List<uint> NetDebugIds = new List<uint>();
}
