/*
 * Reads one wait entry from an untyped list by position: four ints first, then two nested lists
 * for position and rotation, read only when the fourth int is positive.
 */
using System.Collections;
using UnityEngine;

//波次数据中需要等待某个浮游炮出现
namespace JalveDex
{
    public class WaitEleState
    {
        public DRCPNFAEleInfo EleCfgData { get; protected set; } = null;

        // 浮游炮配置id
        public int EleCfgId { get; protected set; } = 0;
        public int GroupId { get; protected set; } = 0;
        public int PassSec { get; protected set; } = 0;
        public bool HaveTranInfo { get; protected set; } = false;
        public Vector3 ElePos { get; protected set; } = Vector3.zero;
        public Vector3 EleRot { get; protected set; } = Vector3.zero;

        public WaitEleState(ArrayList szData)
        {
            int nIndex = 0;

            EleCfgId = (int)szData[nIndex++];
            GroupId = (int)szData[nIndex++];
            PassSec = (int)szData[nIndex++];
            // Any positive value counts as true; zero or negative stops reading here and leaves
            // ElePos and EleRot at Vector3.zero.
            HaveTranInfo = (int)szData[nIndex++] > 0;
            EleCfgData = DRCPNFAEleInfo.GetEleInfo(EleCfgId);

            if( HaveTranInfo )
            {
                // Position is converted with factor 0.01f, while rotation below uses 1f.
                ElePos = Fun.ArrListToV3(szData[nIndex++] as ArrayList, 0.01f);
                EleRot = Fun.ArrListToV3(szData[nIndex++] as ArrayList, 1f);
            }
        }
    }
}
