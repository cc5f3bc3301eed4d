/*
 * Loads an effect prefab from BattleResPool, places it and, for non-looping effects, removes it
 * after a configured lifetime, returning the object to the pool. CreateEffect returns the Effect
 * at once while Create finishes loading asynchronously, so Dispose may run before the object
 * arrives. The _isDisposed flag makes such a late object go straight back to the pool. When the
 * lifetime ends, OnEffectTimeOver is invoked if set, leaving cleanup to its owner; otherwise the
 * effect disposes itself.
 */
using System;
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using GameInit.Game;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 特效播放控制
    /// </summary>
    public class Effect :  IDispose
    {
        /// <summary>
        /// 所有的特效配置
        /// </summary>
        private static System.Collections.Generic.List<EffectDef> _allEffectConfigs = null;

        private GameObject _effectObject;
        private AutoDestroyScript _autoDestroyScript;

        public Action<Effect> OnEffectTimeOver;

        private bool _isDisposed;
        
        private string _path;
        /// <summary>
        /// Searches the cached list linearly by EffectName and returns the first match or null. A
        /// null result makes Create fall back to a one-second, non-looping lifetime.
        /// </summary>
        public static EffectDef GetEffectDef(string effectName)
        {
            if (_allEffectConfigs == null)
            {
                _allEffectConfigs = new System.Collections.Generic.List<EffectDef>();
                var dict = EffectConfig.GetDefDic();
                foreach (var  p in dict)
                    _allEffectConfigs.Add(p.Value);
            }

          

            for (int i = 0; i < _allEffectConfigs.Count; i++)
            {
                if (_allEffectConfigs[i].EffectName == effectName)
                    return _allEffectConfigs[i];
            }

            return null;
        }

        /// <summary>
        /// 创建场景特效
        /// </summary>
        /// <param name="effect"></param>
        /// <param name="pos"></param>
        /// <param name="scaleX"></param>
        /// <param name="scaleY"></param>
        /// <returns></returns>
        public static Effect CreateSceneEffect(string effect, Vector3 pos,float scaleX = 1,float scaleY = 1)
        {
            return CreateEffect(effect,BattleManager.Instance.UnitRoot,pos,false,scaleX,scaleY);
        }

        public static Effect CreateEffect(string effectName, Transform parent, Vector3 pos, bool isLocalPos = false,
            float scaleX = 1, float scaleY = 1)
        {
            if (string.IsNullOrEmpty(effectName))return null;
            
            var effect = new Effect();
            effect.Create(effectName, parent, pos, isLocalPos,scaleX,scaleY);
            return effect;
        }


        //所属技能的配置
        public string EffectName
        {
            get; 
            private set;
        }

        private async void Create(string name, Transform parent, Vector3 pos, bool isLocalPos = false, float scaleX = 1, float scaleY = 1)
        {

            // This check runs synchronously inside CreateEffect, before the caller can attach
            // OnEffectTimeOver, so an invalid name ends in Dispose.
            if (!name.IsValid())
            {
                OnEffectAutoDestroy();
                return;
            }

            _isDisposed = false;
            EffectName = name;
            _path = GameResPathUtils.GetEffectPrefab(name);
            _effectObject = await BattleResPool.ConstructObjectAsync(_path);
            // Dispose ran while the prefab was loading, so the loaded object is handed back to the
            // pool instead of being shown.
            if (_isDisposed)
            {
                BattleResPool.CollectObject(_path,_effectObject);
                OnEffectTimeOver = null;
                return;
            }
            if (_effectObject == null)
            {
                OnEffectAutoDestroy();
                return;
            }

            if (isLocalPos)
            {
                _effectObject.transform.localPosition = pos;
            }
            else
            {
                _effectObject.transform.position = pos;
            }

            _effectObject.SetActive(true);


            // With worldPositionStays false the object keeps its current local values under
            // parent, rather than preserving its world placement.
            _effectObject.transform.SetParent(parent, false);
            _effectObject.transform.localScale = new Vector3(scaleX, scaleY, 1);
            var def = GetEffectDef(name);
            float time = 1.0f;
            if (def != null)
            {
                // Looping effects get no AutoDestroyScript and stay until Dispose is called.
                if (def.Loop == 1) return;
                time = def.Time;
            }

            _autoDestroyScript = _effectObject.AddComponent<AutoDestroyScript>();
            _autoDestroyScript.SetLifeTime(time);
            _autoDestroyScript.OnDestroyAction = OnEffectAutoDestroy;
        }

        private void OnEffectAutoDestroy()
        {
            if (OnEffectTimeOver != null)
            {
                OnEffectTimeOver(this);
            }
            else
                Dispose();
        }

        public void Dispose()
        {
            // Each step is guarded by a null check, so a second Dispose call only resets the flag
            // and callback again.
            if (_effectObject != null)
            {
                BattleResPool.CollectObject(_path,_effectObject);
                _effectObject = null;
            }

            if (_autoDestroyScript != null)
            {
                UnityEngine.Object.Destroy(_autoDestroyScript);
                _autoDestroyScript = null;
            }

            _isDisposed = true;
            OnEffectTimeOver = null;
        }
    }
}
