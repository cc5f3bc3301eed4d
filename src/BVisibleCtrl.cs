/*
 * At start, finds the first LODGroup on this object or its children. For each skinned mesh
 * renderer in its LOD levels, it turns off off-screen updates and attaches a BVisible that turns
 * them back on when that renderer becomes visible.
 */
using UnityEngine;

public class BVisibleCtrl : MonoBehaviour
{
    void Start()
    {
        AddBVisible();
    }

    void AddBVisible()
    {
        LODGroup group = this.gameObject.GetComponentInChildren<LODGroup>();
        // Without a LODGroup, no renderer is changed.
        if (group == null)
            return;
        LOD[] lods = group.GetLODs();
        for (int i = 0; i < lods.Length; ++i)
        {
            LOD lod = lods[i];
            Renderer[] renders = lod.renderers;
            for (int j = 0; j < renders.Length; ++j)
            {
                Renderer r = renders[j];

                SkinnedMeshRenderer smr = r as SkinnedMeshRenderer;
                if (smr != null)
                {
                    smr.updateWhenOffscreen = false;

                    BVisible v = r.gameObject.AddComponent<BVisible>();
                    v.m_pRender = smr;
                }

            }

        }
    }
}
