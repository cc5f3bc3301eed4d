/*
 * Server-side request handlers on the partner entity for buying goods, reviving, opening and
 * refreshing a chest, and opening a store. Buy and revive are guarded by an in-progress flag, so a
 * request that arrives while an earlier one is still awaiting is turned away. The chest and store
 * handlers refresh the synced data object first, wait one frame, and then send the targeted reply,
 * which gives the refreshed data a frame to go out before the reply.
 */
using System;
using Cysharp.Threading.Tasks;
using GHGameKit;
using Google.Protobuf;
using Mirror;
using UnityEngine;
using JalveDex;

namespace JalveDex
{
public partial class PartnerNetworkEntity : CharacterNetworkEntity
{
	[RpcHandler("HandleCmdBuyGoods")]
	public async void CmdBuyGoods(int storeID, int goodsID, int pickSlot)
	{
		// A second purchase while one is still awaiting is refused at once with a failure reply
		// rather than queued.
		if (m_buyGoodsInProgress)
		{
			TargetBuyGoods(success: false);
			return;
		}
		// The flag is set before the first await, so it covers the whole asynchronous purchase.
		m_buyGoodsInProgress = true;
		try
		{
			await ExecuteCmdBuyGoodsAsync(storeID, goodsID, pickSlot);
		}
		catch (Exception ex)
		{
			Debug.LogError($"Buy goods failed. storeID={storeID}, goodsID={goodsID}, error={ex.Message}");
			TargetBuyGoods(success: false);
		}
		finally
		{
			// The flag is cleared on success and on failure, so a thrown exception cannot block
			// later purchases.
			m_buyGoodsInProgress = false;
		}
	}

	[RpcHandler("HandleCmdOnRevive")]
	public async void CmdOnRevive()
	{
		// Duplicate revive requests are dropped without any reply.
		if (m_reviveRequestInProgress)
			return;
		m_reviveRequestInProgress = true;
		try
		{
			await ExecuteCmdOnReviveAsync();
		}
		catch (Exception ex)
		{
			GHLog.Error($"Revive request failed. uid={m_partner?.m_playerData?.uid}, error={ex.Message}");
		}
		finally
		{
			m_reviveRequestInProgress = false;
		}
	}

	[RpcHandler("HandleCmdOpenMChest")]
	public async void CmdOpenMChest(int ruleId, int npcId)
	{
		// Because the method is async void, exceptions must be caught here or they escape the
		// handler.
		try
		{
			int curChapter = m_gamePlay.m_game.CurChapter;
			RougeSkill.SyncMChestData currentMChestData = m_partner.m_mChestMgr.GetMChestData(ruleId, curChapter, npcId);
			m_chestData.Refresh(currentMChestData);
			await UniTask.DelayFrame(1);
			TargetOpenMChest(ruleId, curChapter, npcId, currentMChestData.m_buyWordEntity, m_partner.m_mChestMgr.GetMaxRefreshTimes());
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	[RpcHandler("HandleCmdRefreshChest")]
	public async void CmdRefreshChest(int npcId)
	{
		try
		{
			if (m_partner.m_mChestMgr.RefreshChest(m_gamePlay.m_game.CurChapter, npcId, out var newMChestData))
			{
				m_chestData.Refresh(newMChestData);
				await UniTask.DelayFrame(1);
				TargetRefreshChest(success: true, m_partner.m_mChestMgr.GetMaxRefreshTimes());
				return;
			}
			// A failed refresh may still return data, and that data is synced so the client sees
			// the current chest.
			if (newMChestData != null)
			{
				m_chestData.Refresh(newMChestData);
			}
			await UniTask.DelayFrame(1);
			TargetRefreshChest(success: false, m_partner.m_mChestMgr.GetMaxRefreshTimes());
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	[RpcHandler("HandleCmdOpenStrore")]
	public async void CmdOpenStrore(int storeOwnerID, int storeID)
	{
		m_partner.m_storeMgr.OpenStrore(storeOwnerID, storeID, null, null);
		m_storeData.Refresh(m_partner.m_storeMgr.GetStoreData());
		await UniTask.DelayFrame(1);
		TargetOpenStore(storeID);
	}
}
}
