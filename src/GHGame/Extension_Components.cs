/*
 * Extension methods that walk and change Unity hierarchies. They destroy or activate a subtree,
 * find descendants by name or slash path, gather components or transforms recursively, and build a
 * transform's path from its root. Every recursive walk is depth-first in child-index order.
 * SetActiveEx alone depends on a global flag: in fast mode it toggles renderers and UI graphics
 * instead of calling SetActive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GHGame
{
    public static class Extension_Components
    {

        #region SetActive 层级父子SetActive

        public static void DestroyChildren(this GameObject parent)
        {
            if (!parent)
                return;

            var trans = parent.transform;
            // Walks from the last child down, so indices stay valid as each child leaves the
            // parent.
            for (var i = trans.childCount - 1; i >= 0; --i)
            {
                var t = trans.GetChild(i);
                if (Application.isPlaying)
                {
                    if (t.gameObject != null)
                    {
                        // Unparenting takes the child out of the hierarchy at once. Destroy takes
                        // effect only at the end of the frame, so without this the child would
                        // still be counted under parent until then. Destroy cannot be used outside
                        // play mode, hence DestroyImmediate below.
                        t.parent = null;
                        GameObject.Destroy(t.gameObject);
                    }  
                }
                else
                {
                    if (t.gameObject != null)
                    {
                        t.parent = null;
                        GameObject.DestroyImmediate(t.gameObject);
                    }   
                }
            }
            trans.DetachChildren();
        }

        public static void SetActiveAndChildren(this GameObject parent, bool value)
        {
            if (!parent)
                return;

            // Children are set before the parent, recursively, so every object in the subtree gets
            // the same activeSelf, not only the root.
            for (var i = parent.transform.childCount - 1; i >= 0; --i)
            {
                parent.transform.GetChild(i).gameObject.SetActiveAndChildren(value);
            }

            parent.SetActive(value);
        }
        #endregion
        #region UnityForEach 运行时所有操作

        /// <summary>
        /// 根据TransformPath 查找gameObject的子对象,Path不包含transform自己
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static GameObject Find(this GameObject gameObject, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            // Empty segments are skipped, so A//B/ means A then B. Each segment goes through
            // FindSub, which searches at any depth below the current object. A path made only of
            // slashes returns null.
            string[] transforms = path.Split('/');
            GameObject root = gameObject;
            GameObject result = null;
            foreach (var tt in transforms)
            {
                if (!string.IsNullOrEmpty(tt))
                {

                    result = FindSub(root, tt);
                    if (null == result)
                    {
                        return null;
                    }

                    root = result;
                }
            }
            return result;
        }


        public static GameObject FindSub(this GameObject gameObject, string name)
        {
            // A direct child with this name wins first. Only after that are subtrees searched
            // depth-first in child order, so of two matches the one found at a shallower level is
            // preferred.
            Transform child = gameObject.transform.Find(name);
            if (child != null)
            {
                return child.gameObject;
            }
            for (int i = 0; i < gameObject.transform.childCount; ++i)
            {
                child = gameObject.transform.GetChild(i);
                if (child != null)
                {
                    GameObject grandson = FindSub(child.gameObject, name);

                    if (grandson != null)
                    {
                        return grandson;
                    }
                }
            }
            return null;
        }


        public static List<T> FindAllComponentsInChildren<T>(this Transform transform, List<T> items) where T : Component
        {

            // Appends to the caller's list without clearing it. It takes at most one component of
            // type T per transform, including the start transform and inactive descendants.
            if (null == items || null == transform) return items;

            var component = transform.GetComponent<T>();
            if (null != component) items.Add(component);

            int iCount = transform.childCount;
            if (iCount > 0)
            {
                Transform tmpTransform = null;
                for (int i = 0; i < iCount; i++)
                {
                    tmpTransform = transform.GetChild(i);
                    FindAllComponentsInChildren(tmpTransform, items);
                }
            }
            return items;
        }

        public static string GetPath(this Transform self)
        {
            string path = string.Empty;
            GetPath(self, ref path);
            return path;
        }

        private static void GetPath(this Transform current, ref string path)
        {
            // Stops at the root, so the root's name is left out: for Root/A/B, calling on B gives
            // A/B, and calling on Root or null gives an empty string.
            if (null == current || null == current.parent) return;

            if (string.IsNullOrEmpty(path))
            {
                path = current.name;
            }
            else
            {
                path = current.name + "/" + path;
            }

            GetPath(current.parent, ref path);
        }

        #endregion

        #region Component 获取组件相关的接口
        /// <summary>
        /// 设置激活状态，解决两种类型节点，一 Image or RawImage 节点， 二 Text节点
        /// 
        /// 性能问题：当SetActive on prefab-in-scene with no changes [643.474ms] 尽量避免频繁切状态
        /// </summary>
        /// <param name="go"></param>
        /// <param name="active"></param>
        public static void SetActiveEx(this GameObject go, bool active)
        {
            // In fast mode every GameObject stays active and only rendering is switched. A
            // GameObject with a Renderer has that Renderer toggled and its Graphic left alone;
            // otherwise its Graphic is toggled.
            if (LocalUtils.IsFastMode)
            {
                var cmps = go.GetComponentsInChildren<Component>(true);
                if (null == cmps) return;
                for (var i = 0; i < cmps.Length; ++i)
                {
                    if (cmps[i].TryGetComponent<Renderer>(out var renderer))
                    {
                        renderer.enabled = active;
                        continue;
                    }
                    if (cmps[i].TryGetComponent<Graphic>(out var graphic))
                    {
                        graphic.enabled = active;
                    }
                }

            }
            else
            {
                go.SetActive(active);
            }


        }


        public static Transform[] GetAllChildren(this Transform root)
        {
            // The result is in pre-order and starts with root itself; 128 is only the list's
            // starting capacity.
            List<Transform> results = new List<Transform>(128);

            GetAllChildren(root, ref results);

            return results.ToArray();
        }

        private static void GetAllChildren(Transform parent, ref List<Transform> results)
        {
            results.Add(parent);

            if (parent.childCount > 0)
            {
                for (int i = 0, imax = parent.childCount; i < imax; ++i)
                {
                    GetAllChildren(parent.GetChild(i), ref results);
                }
            }
        }
        #endregion
    }
}
