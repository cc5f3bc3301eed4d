/*
 * Network component for a targetable object: it holds a server-synced buff dictionary keyed by
 * BuffIDKey, declares RPCs for buff and attached effects, keeps its TargetableObj, and is
 * destroyed network-wide on request.
 */
using Mirror;
using TrueSync;
using UnityEngine;

namespace JalveDex
{
    public class TargetableNetworkEntity : NetworkBehaviour
    {
        public readonly SyncDictionary<BuffIDKey, SyncBuffInfo> m_buffInfoList = new();

        // buff 效果显示
        [TargetRpc]
        public void TargetChangeBuffEffect(BuffIDKey buffIdKey,bool isShow)
        {
            
        }
        // 播放特效
        [ClientRpc]
        public void RpcPlayAttachEffect(int effectId, int attachPoint)
        {
            
        }

        public TargetableObj targetableObj;
        public void OnInitTargetable(TargetableObj targetableObj)
        {
            this.targetableObj = targetableObj;
        }

        public virtual void OnServerDestroy()
        {
            NetworkServer.Destroy(gameObject);
        }
    }
}
