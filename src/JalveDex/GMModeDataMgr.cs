using System.Collections.Generic;
using JalveDex;

/// <summary>
/// The GM switches of a GM-mode run (no damage, no skill cool-down, enemies frozen, ...), set by
/// the GM commands of a player's object.
/// </summary>
public class GMModeDataMgr
{
    private readonly Dictionary<GMStateType, bool> m_szState = new Dictionary<GMStateType, bool>();
    private readonly Dictionary<GMStateType, int> m_szStateInt = new Dictionary<GMStateType, int>();

    public void SetGMState(GMStateType type, bool bState)
    {
        m_szState[type] = bState;
    }

    public void SetGMStateInt(GMStateType type, int nValue)
    {
        m_szStateInt[type] = nValue;
    }

    public bool GetState(GMStateType type) => m_szState.TryGetValue(type, out bool b) && b;

    public int GetStateInt(GMStateType type, int nDef = 0) => m_szStateInt.TryGetValue(type, out int n) ? n : nDef;

    /// <summary>A switch of a GM-mode run; outside GM modes every switch is off.</summary>
    public static bool GetGMState(GMStateType type, GameBase game)
    {
        return game != null && game.IsGMMode() && game.gmModeDataMgr.GetState(type);
    }
}
