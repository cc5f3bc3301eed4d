using System.Collections.Generic;
using JalveDex;
using TrueSync;
using UnityEngine;

/// <summary>
/// What a room's area targets, game actions and exits ask of the room controller that runs them
/// (FAUintFPCtrl): its game, managers, side, and the state of its monster waves.
/// </summary>
public interface GamePCtrl
{
    GamePlay GetGamePlay();
    AreaBuildMgr GetAreaMgr();
    GameAcCfgMgr GetGACCfgMgr();
    GameAcEventMgr GetGACEvtMgr();
    ForceType GetForceType();
    Transform GetTransform();
    int GetEntityId();
    TargetableObjectData GetTagObjData();
    string TargetCfgErrNote();
    int GetPrevSCCount();
    int GetCurPrevIndex();
    void PrevSCDutyFinished(int nSCIndex, bool bDone);
    int GetPrevSCMAmount(int nSCIndex);
    int GetSCKillAmount(int nSCIndex);
    void OnGameAreaTargetEnd(int nGameAreaId, bool bStopTimer = true);
    void OnGameAreaTargetStart(int nGameAreaId, bool bStartTimer = true);
    void OnTaskStart(int nTIndex);
    void AddTransfer(int nGameAreaId);
    bool HaveInDB(int nInId);
    bool InDBCleared(int nInId);
    int GetInADMonster(int nAId);
    int GetInADMonster(List<int> szAreas);
    List<MonsterData> GetInAreaMonster(int nInId);
    List<MonsterData> GetAreaMonster(List<int> szAreas);
    List<MonsterData> GetAllAreaMonster();
    int GetInAreaSAmount(int nInId);
    int GetAreaSAount(List<int> szAreas);
    bool HaveFABD();
    bool FABDClear();
    int FinishEvt(int nEvtType);
    string AreaTaskName(string sOrginName);
}
