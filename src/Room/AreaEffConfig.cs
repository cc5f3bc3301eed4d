using UnityEngine;

/// <summary>
/// An area effect on the scene-config object, bound to the room controller that runs the room.
/// </summary>
public class AreaEffConfig : MonoBehaviour
{
    public GamePCtrl m_pGPCtrl;

    public void SetInit(GamePCtrl pCtrl)
    {
        m_pGPCtrl = pCtrl;
    }
}
