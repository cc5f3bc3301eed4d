using JalveDex;
using UnityEngine;

/// <summary>
/// The model of a drop lying in the world; its network entity owns the drop record.
/// </summary>
public class MapItem : MonoBehaviour
{
    public MapItemNetworkEntity m_pNetworkEntity;
    public MapItemData m_pData;

    // Called by MapItemNetworkEntity through reflection.
    void OnInit(MapItemData data)
    {
        m_pData = data;
    }

    // Called by MapItemNetworkEntity through reflection.
    void OnShow(MapItemData data)
    {
        transform.position = data.Position;
        transform.rotation = data.Rotation;
        gameObject.SetActive(true);
    }
}
