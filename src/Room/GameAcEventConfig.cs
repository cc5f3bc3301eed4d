using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The room's game-action events: when the action nAcNum fires, the task nTaskIndex starts.
/// </summary>
public class GameAcEventConfig : MonoBehaviour
{
    [Serializable]
    public class AcEvent
    {
        public int nAcNum;
        public int nTaskIndex;
    }

    public List<AcEvent> m_szEvents = new List<AcEvent>();
}
