/*
 * Holds a partner's two weapon slots as sync data and records which slot is the main one. It also
 * carries a client-state SyncVar that the server acts on. SetPartner stamps each slot with its
 * position. InitWeapon fills the item data and the clip sizes, and UpdateWeapon later swaps only
 * the item data. The position lookups map weaponOne and weaponTwo to their slots and treat the
 * secondary slot as the other of the two. When the client state changes, the hook marks it dirty;
 * on the server, CreatePartner and GameStart are passed on to the room.
 */
using GHGameKit;
using Mirror;
using UnityEngine;
using JalveDex;

namespace JalveDex
{
public class PartnerNetworkEntityUp : NetworkBehaviour,INetworkClientState
{
	public Partner m_partner;

	public readonly SyncWeaponData weaponOne = new();
	public readonly SyncWeaponData weaponTow = new();
	public int mainWeaponPos = (int) MainWeaponPos.weaponOne;

	public void SetPartner(Partner partner)
	{
		m_partner = partner;

		weaponOne.m_pos = (int) WeaponPos.weaponOne;
		weaponTow.m_pos = (int) WeaponPos.weaponTwo;
	}

	public void InitWeapon(WeaponItemData oneData, WeaponItemData twoData)
	{
		weaponOne.m_weaponItemData = oneData;
		weaponTow.m_weaponItemData = twoData;
		// Clip sizes come from leftClips only here, so both data arguments must be non-null;
		// UpdateWeapon keeps the current clip counts.
		weaponOne.m_clipSize = weaponOne.m_weaponItemData.leftClips;
		weaponTow.m_clipSize = weaponTow.m_weaponItemData.leftClips;
	}

	/// <summary>
	/// 更新当前武器的英雄可使用技能信息
	/// </summary>
	public void UpdateWeapon(WeaponItemData oneData, WeaponItemData twoData)
	{
		weaponOne.m_weaponItemData = oneData;
		weaponTow.m_weaponItemData = twoData;
	}

	public SyncWeaponData GetWeaponSyncDataByPos(int pos)
	{
		if (pos == (int) WeaponPos.weaponOne)
			return weaponOne;
		else if (pos == (int) WeaponPos.weaponTwo)
			return weaponTow;
		else
		{
			// Any position other than the two slots returns null, so callers must check the
			// result.
			Debug.LogError($"GetWeaponSyncDataByPos: invalid pos={pos}, mainWeaponPos={mainWeaponPos}");
			return null;
		}
	}

	public SyncWeaponData GetMainWeaponSyncData()
	{
		return GetWeaponSyncDataByPos(mainWeaponPos);
	}

	public SyncWeaponData GetSecWeaponSyncData()
	{
		if (mainWeaponPos == (int) WeaponPos.weaponOne || mainWeaponPos == (int) WeaponPos.weaponTwo)
		{
			int secPos = (mainWeaponPos == (int) WeaponPos.weaponOne) ? (int) WeaponPos.weaponTwo : (int) WeaponPos.weaponOne;
			return GetWeaponSyncDataByPos(secPos);
		}
		Debug.LogError($"GetSecWeaponSyncData: invalid mainWeaponPos={mainWeaponPos}");
		return null;
	}

	public int GetSecWeaponPos()
	{
		// This has no validity check: any mainWeaponPos other than weaponOne, including invalid
		// values, gives weaponOne's partner, weaponTwo.
		int secPos = (mainWeaponPos == (int) WeaponPos.weaponOne) ? (int) WeaponPos.weaponTwo : (int) WeaponPos.weaponOne;
		return secPos;
	}


	[SyncVar(hook = nameof(OnClientStateChange))]
	public NetworkClientState m_clientState = NetworkClientState.None;

	private bool isClientStateDirty = false;

	// INetworkClientState 接口实现
	public NetworkClientState ClientState => m_clientState;
	public bool IsClientStateDirty => isClientStateDirty;

	/// <summary>
	/// 清除 dirty 标记（调用状态后）
	/// </summary>
	public void ClearClientStateDirty()
	{
		isClientStateDirty = false;
	}

	void OnClientStateChange(NetworkClientState oldState, NetworkClientState newState)
	{
		// The flag is set before the server check, so client instances also record the change
		// until ClearClientStateDirty is called.
		isClientStateDirty = true;
		// The client writes the state; the room acts on it on the server only.
		if (!isServer) return;

		// 根据状态执行特定操作
		switch (m_clientState)
		{
			case NetworkClientState.CreatePartner:
			{
				GamePlay gamePlay = Fun.GetGamePlay(this.gameObject);
				// Only objects that also carry PartnerNetworkEntity trigger partner creation, and
				// its m_uid tells the room which partner it is.
				if (this.TryGetComponent<PartnerNetworkEntity>(out PartnerNetworkEntity playerEntity))
				{
					gamePlay.m_room.m_pRoomNetworkEntity.SetGamePlayStatus(GamePlayStatus.CreatePartner);
					gamePlay.m_room.OnCreatePartner(playerEntity.m_uid);
				}
				break;
			}
			case NetworkClientState.GameStart:
			{
				GamePlay gamePlay = Fun.GetGamePlay(this.gameObject);
				gamePlay.m_room.OnGameStart();
				break;
			}
		}
	}

	public void SetClientState(NetworkClientState newState)
	{
		// Assigning the SyncVar on the server marks it for replication to clients.
		m_clientState = newState; // 服务器端可以直接修改
	}
}
}
