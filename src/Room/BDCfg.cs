using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the level config components on a room's scene-config object (spawn areas, exits, monster
/// paths, task points). Each one can offer game actions (trigger areas) of its own, and fills itself
/// from its config rows for the build (scene) it belongs to.
/// </summary>
public class BDCfg : MonoBehaviour
{
    public virtual List<GameAcConfig.GameAcData> GetNewAcData()
    {
        return new List<GameAcConfig.GameAcData>();
    }

    /// <summary>
    /// Fills the component from the rows whose build id is nBId; false when none is configured.
    /// </summary>
    public virtual bool LoadCfg(int nBId)
    {
        return false;
    }

    /// <summary>
    /// Loads every level config component on the object from the rows of build nBId.
    /// </summary>
    public static void LoadAll(GameObject pCfgObj, int nBId)
    {
        foreach (BDCfg pCfg in pCfgObj.GetComponents<BDCfg>()) pCfg.LoadCfg(nBId);
    }
}
