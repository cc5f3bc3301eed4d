/*
 * Turns on off-screen skinning updates for the assigned renderer once it becomes visible.
 */
using UnityEngine;

public class BVisible : MonoBehaviour
{
    public SkinnedMeshRenderer m_pRender;

    private void OnBecameInvisible()
    {
    }
    
    private void OnBecameVisible()
    {
        m_pRender.updateWhenOffscreen = true;
    }
}
