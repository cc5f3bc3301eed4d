/*
 * Networked map item. On initialization it stores its drop data, finds the drop entity's prefab,
 * instantiates it under this object and links a new MapItem component back to this entity. The
 * pickup state lives in SyncVars, but their change hooks and the TargetPick RPC have empty bodies.
 */
using System.Reflection;
using Mirror;
using UnityEngine;
using JalveDex;
using YooAsset;

public class MapItemNetworkEntity : NetworkBehaviour
{
    public void OnInitialize(DropItemData data, MapItemData mapItemData)
    {
        this.m_dropItemData = data;
        DRCPNEntity entity;
        // When the config entry is missing, entity stays null, so the method logs the ID and
        // returns without spawning anything; m_dropItemData has already been assigned by then.
        DRCPNEntity.m_szDict.TryGetValue(this.m_dropItemData.m_pItemCfg.DropEntityId, out entity);
        if (entity == null)
        {
            Debug.LogError("----------无效实体ID--------------" + this.m_dropItemData.m_pItemCfg.DropEntityId);
            return;
        }
        // The path is built from the entity's asset name; for example, AssetName "Chest" gives
        // Assets/Prefabs/Entity/Chest.prefab.
        string location = string.Format("Assets/Prefabs/Entity/{0}.prefab", entity.AssetName);
        AssetHandle handle = YooAssetCounter.LoadAssetSync<GameObject>(location);
        GameObject gameObject = handle.InstantiateSync(mapItemData.Position, mapItemData.Rotation, base.gameObject.transform);
        if (gameObject)
        {
            this.m_mapItem = gameObject.AddComponent<MapItem>();
            this.m_mapItem.m_pNetworkEntity = this;
            // OnInit and OnShow are non-public, so they are called through reflection, OnInit
            // first and then OnShow, both with the same map item data.
            typeof(MapItem).GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.m_mapItem, new MapItemData[]
            {
                mapItemData
            });
            typeof(MapItem).GetMethod("OnShow", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.m_mapItem, new MapItemData[]
            {
                mapItemData
            });
        }
    }

    private void OnDropItemDataChanged(DropItemData oldData, DropItemData newData)
    {
    }

    [TargetRpc]
    public void TargetPick(NetworkConnectionToClient connection)
    {
    }

    private void OnFoundChanged(bool oldValue, bool newValue)
    {
    }

    private void OnCanPickChanged(bool oldValue, bool newValue)
    {
    }

    private void OnPickResultChanged(bool oldValue, bool newValue)
    {
    }

    private void OnPickFinished(bool oldValue, bool newValue)
    {
    }

    public MapItem m_mapItem;

    [SyncVar(hook = "OnDropItemDataChanged")]
    public DropItemData m_dropItemData = new DropItemData();

    [SyncVar(hook = "OnFoundChanged")]
    public bool m_bFound;

    [SyncVar(hook = "OnCanPickChanged")]
    public bool m_bCanPick;

    [SyncVar]
    public int m_nRequestID;

    [SyncVar]
    public int m_nFinalID;

    [SyncVar(hook = "OnPickResultChanged")]
    public bool m_bPickResult = false;

    [SyncVar(hook = "OnPickFinished")]
    public bool m_bPickFinished = false;
}
