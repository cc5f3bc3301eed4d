using System.Collections.Generic;

/// <summary>
/// Attribute values by attribute id.
/// </summary>
public class AttrMap : Dictionary<int, long>
{
    public AttrMap Clone()
    {
        AttrMap map = new AttrMap();
        foreach (var pair in this)
        {
            map[pair.Key] = pair.Value;
        }
        return map;
    }
}
