/*
 * Keeps a per-object map from an integer attach-point type to a Transform, filled by name or by
 * direct reference and read back by type. Registering Shadow points a child DecalRenderer at the
 * registered transform. Registering Body makes sure a BodyLayDownController is present on it.
 */
using UnityEngine;
using Ghost.EX;
using JalveDex;
using System.Collections.Generic;
using GHGame;

/// <summary>
/// <para>挂点处理</para>
/// <para>挂点管理类 可拓展参数static 由所有Load响应处理</para>
/// </summary>
public class BindPoseGuaDian : MonoBehaviour
{
    // prefab 需要先行处理
    Dictionary<int, Transform> bindPose = new Dictionary<int, Transform>();
    /// <summary>
    /// Returns null when no transform was registered for type.
    /// </summary>
    public Transform GetBindPose(int type)
    {
        Transform trans;
        if (bindPose.TryGetValue(type, out trans))
            return trans;

        return null;
    }
    public void AddBindPose(Transform trans, int type)
    {
        Transform value;
        // A repeat registration replaces the earlier one. That branch sets value to trans, so the
        // log reports whether the new trans is non-null, while a first registration always logs
        // false.
        if (bindPose.TryGetValue(type, out value))
        {
            value = trans;
            bindPose[type] = trans;
        }
        else
        {
            bindPose.Add(type, trans);
        }

        Log.Info("[BindPoseGuaDian]不太可能。 type={0}, value={1}", type, value != null);

        // Shadow and body setup runs on trans, or on this object's own transform when
        // trans is null.
        value = trans ?? transform;

        if (GuaDianType.Shadow == type)
        {
            var targetDecal = value.GetComponentInChildren<DecalRenderer>();
            if (targetDecal != null)
            {
                targetDecal.FollowTarget = value;
            }
        }

        //趴在地板上
        if (GuaDianType.Body == type)
        {
            BodyLayDownController bodyLayDownCtrl = value.GetComponent<BodyLayDownController>();
            if (bodyLayDownCtrl == null)
            {
                // Added only when missing, so registering Body repeatedly keeps a single
                // controller.
                bodyLayDownCtrl = value.gameObject.AddComponent<BodyLayDownController>();
            }
        }
    }
    public void AddBindPose(string name, int type)
    {
        Transform child = transform.Find(name);

        AddBindPose(child, type);
    }
}
