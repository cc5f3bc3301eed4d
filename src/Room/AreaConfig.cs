using UnityEngine;

/// <summary>
/// The room's area settings on the scene-config object; the area manager hands it the room
/// controller it serves.
/// </summary>
public class AreaConfig : MonoBehaviour
{
    public GamePCtrl m_pGPCtrl;

    public void SetInit(GamePCtrl pCtrl)
    {
        m_pGPCtrl = pCtrl;
    }
}
