/*
 * Component that stores a pooled object's pool key and its trail renderers.
 */
using UnityEngine;

public class ObjectPoolNode : MonoBehaviour
{
    public string m_sAssetName;
    public TrailRenderer[] trs;
    public ParticleSystem[] particleSystems;
    public bool isGetParticle = false;
}
