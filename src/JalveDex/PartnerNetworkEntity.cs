/*
 * Declares part of a Mirror-networked partner entity's message surface, grouped by region: rogue
 * word-entry results, dice and jump input, combat presentation, leaving the battlefield, GM test
 * commands and the weapon library. Methods marked Command are called on the owning client and run
 * on the server. Methods marked TargetRpc are sent by the server only to this object's owning
 * connection. Methods marked ClientRpc go to every client observing the object.
 */
using UnityEngine;
using Mirror;
using System.Collections.Generic;
using RougeSkill;
using static JalveDex.FAUnitMode;

namespace JalveDex
{
    public partial class PartnerNetworkEntity : CharacterNetworkEntity
    {
        /// <summary>
        /// With no NetworkConnection parameter, Mirror delivers this TargetRpc to the owner's
        /// connection only, so the discard outcome and entry ID reach just that player.
        /// </summary>
        [TargetRpc]
        public void TargetDiscardRougeWordEntryResult(bool success, int wordEntryID)
        {
        }

        /// <summary>
        /// 目标RPC：同步肉鸽刷新状态到客户端
        /// </summary>
        [TargetRpc]
        public void TargetSyncRougeRefreshState(int drawEntryID, int refreshTimes, int maxRefreshTimes, 
            int purchasePriceId, int refreshCostType, int refreshCost)
        {
        }

        /// <summary>
        /// 目标RPC：同步全选状态到客户端
        /// </summary>
        [TargetRpc]
        public void TargetSyncRougeSelectAllState(int drawEntryID, int selectAllTimes, int maxSelectAllTimes)
        {
        }

        /// <summary>
        /// 目标RPC：刷新词条结果返回
        /// </summary>
        [TargetRpc]
        public void TargetRefreshRougeWordEntryResult(bool success, List<WordEntryData> selectList, 
            int drawEntryID, int refreshTimes, int maxRefreshTimes, int purchasePriceId, 
            int refreshCostType, int refreshCost)
        {
        }

        /// <summary>
        /// 骰子次数
        /// </summary>
        [Command]
        public void CmdSubRollNum(int subCount)
        {

        }

        /// <summary>
        /// 请求結束投掷
        /// </summary>
        [Command]
        public void CmdEndRoll()
        {

        }

        /// <summary>
        /// 请求开始 按下
        /// </summary>
        [Command]
        public void CmdStartJump()
        {

        }

        /// <summary>
        /// 请求结束按键
        /// </summary>
        [Command]
        public void CmdEndJump()
        {

        }

        /// <summary>
        /// As a ClientRpc, every observing client receives the float roll value, not only the
        /// owner. This differs from the dice Commands above, which flow from client to server.
        /// </summary>
        [ClientRpc]
        public void RpcSetRollNum(float rollNum)
        {

        }

        #region 【战斗相关】

        /// <summary>
        /// 广播给 自身可见的 在客户端侧也执行表现（客户端owner只会受到该表现）
        /// </summary>
        [ClientRpc]
        public void RpcOnDamage(
            uint attackNetID,
            DamageInfo_C damageInfo)
        {
        }

        /// <summary>
        /// 广播给 自身 + 附近玩家 在客户端侧也执行表现（客户端owner不会受到该表现；只会受到    【RpcOnDamage】    【RpcOnDeath】   事件）
        /// </summary>
        [ClientRpc]
        public void RpcOnFightPreDeath(
            uint attackNetID,
            DamageInfo_C damageInfo)
        {
        }

        /// <summary>
        /// 广播给 自身可见的 在客户端侧也执行表现（客户端owner只会受到该表现）
        /// </summary>
        [ClientRpc]
        public void RpcOnDeath(
            uint attackNetID,
            bool isSelfDeath)
        {
        }


        #endregion

        #region 【撤离战场】

        /// <summary>
        /// The client-to-server half of the room change; the TargetReChangeRoom message below is
        /// the server-to-owner direction, so callers of one should expect the other side to be
        /// handled separately.
        /// </summary>
        [Command]
        public void CmdReChangeRoom()
        {
        }

        /// <summary>
        /// 退出房间
        /// </summary>
        [TargetRpc]
        public void TargetReChangeRoom()
        {
        }


   


 
     
        #endregion




        /// <summary>
        /// 退出房间
        /// </summary>
        [TargetRpc]
        public void TargetGiveUp(GFReason reason)
        {

        }

        /// <summary>
        /// NetworkPos is sent as an RPC argument, so Mirror must have a writer and reader for it,
        /// just as it needs them for DamageInfo_C and GFReason elsewhere in this class.
        /// </summary>
        [TargetRpc]
        public void TargetToTanFei(NetworkPos endPoint, float speed, float height, int buffid)
        {

        }


        #region Gm 指令相关

        /// <summary>
        /// 改变当前枪械的弹夹余量
        /// </summary>
        [TargetRpc]
        public void TargetOnClipSizeChange(int nUniqueID, int leftSize)
        {

        }

        /// <summary>
        /// 存档
        /// </summary>
        [Command]
        public void Test_SaveData()
        {

        }

        /// <summary>
        /// 读档
        /// </summary>
        [Command]
        public void Test_LoadData()
        {

        }

        /// <summary>
        /// Runs on the server alongside the save and load test commands, triggered by the owning
        /// client; the name has no Cmd prefix, but the attribute alone makes it a Command.
        /// </summary>
        [Command]
        public void Test_ClearData()
        {
        }




        /// <summary>
        /// 采集品状态改变
        /// </summary>
        [TargetRpc]
        public void CollectionStateChanged(int collectionID, CollectionState state)
        {

        }

        /// <summary>
        /// 击飞
        /// </summary>
        /// <param name="pDir">FA的击飞解析方法，使用的是给的受击方向取反，使用setx，sety，setz的方式进行击飞</param>
        /// <param name="forceMode">表现模式，如果是0，代表就按照power即击飞力进行解析，如果是1，则代表使用setx，sety，setz的方式进行速度设置</param>
        [TargetRpc]
        public void TargetToFly(Vector3 pDir, int forceMode, int nFlyCfgID)
        {

        }
        #endregion

        /// <summary>
        /// Takes an old value and a new value, the shape Mirror uses for SyncVar change hooks.
        /// </summary>
        private void OnPartnerDataChanged(SyncPartnerData b, SyncPartnerData newData)
        {

        }




        /// <summary>
        /// GM强制增加子弹
        /// </summary>
        [TargetRpc]
        public void TargetForceAddClip(int addCount)
        {

        }

        #region 【武器库相关】


        /// <summary>
        /// The NPC ID is chosen by the calling client; the server only receives the value sent.
        /// </summary>
        [Command]
        public void CmdTakeWeaponToGameSuccess(int npcBornId)
        {

        }      

        /// <summary>
        /// Takes no arguments, so the call itself is the whole request.
        /// </summary>
        [Command]
        public void CmdOpenSaveGameWeaponToLib()
        {

        }
        /// <summary>
        /// The list is serialized element by element, so WeaponLibraryInfo needs Mirror
        /// serialization; the two ints travel as raw values.
        /// </summary>
        [Command]
        public void CmdSaveGameWeaponTolibSuccess(List<WeaponLibraryInfo> weaponLibList, int eRea, int weaponResultState)
        {

        }        

        /// <summary>
        /// 武器库装备
        /// </summary>
        [Command]
        public void CmdWeaponLibEquip(string uid, int pos, bool formTake)
        {

        }
        /// <summary>
        /// Identifies the weapon by an int uid, unlike CmdWeaponLibEquip, which takes a string uid
        /// plus a formTake flag.
        /// </summary>
        [Command]
        public void CmdWeaponLibEquipByGame(int uid, int pos)
        {

        }



        #endregion
    }
}
