/*
 * Networked pick-one-of-three selection for a partner. OnInitialize records the draw entry and the
 * options, then adds this identity to the room's per-player owned list, and OnStopServer removes
 * it again. Clients call CmdSelect, which runs on the server, passes the choice to the partner's
 * rouge skill manager and marks the selection finished.
 */
using System.Collections.Generic;
using GHGameKit;
using Mirror;
using RougeSkill;
using UnityEngine;
using JalveDex;

public class OpenRougeNetworkEntity : NetworkBehaviour
{
    public void OnInitialize(int drawEntryID, List<WordEntryData> selectList, Character partner)
    {
        this.drawEntryID = drawEntryID;
        this.selectList = selectList;
        this.m_pOwner = (partner as Partner);
        this.m_bSelectFinished = false;
        GamePlay gamePlay = Fun.GetGamePlay(base.gameObject);
        // The room's dictionary must already hold an entry for this uid, because the indexer
        // throws KeyNotFoundException for a missing key.
        gamePlay.m_room.m_pOwnedIdentitys[this.m_pOwner.m_playerData.uid].Add(base.netIdentity);
    }

    public override void OnStopServer()
    {
        GamePlay gamePlay = Fun.GetGamePlay(base.gameObject);
        if (gamePlay == null)
        {
            return;
        }
        gamePlay.m_room.m_pOwnedIdentitys[this.m_pOwner.m_playerData.uid].Remove(base.netIdentity);
    }

    [Command]
    public void CmdSelect(int wordEntryID)
    {
        if (this.m_pOwner == null || this.m_pOwner.m_rougeSkillMgr == null)
        {
            GHLog.Error(string.Format("服务端选择三选一失败，Partner 或 RougeSkillMgr 为空。wordEntryID={0}", wordEntryID));
            return;
        }
        if (this.m_bSelectFinished)
        {
            GHLog.Error("该三选一 已完成");
            return;
        }
        // A wordEntryID of 0 selects every word entry instead of a single one.
        if (wordEntryID == 0)
        {
            this.m_pOwner.m_rougeSkillMgr.OnSelectAllWord();
        }
        else
        {
            this.m_pOwner.m_rougeSkillMgr.OnSelectWord(wordEntryID);
        }
        // This is set only after a selection is applied, so any later call is rejected by the
        // check above.
        this.m_bSelectFinished = true;
    }

    private void OnSelectResultChanged(bool oldValue, bool newValue)
    {
    }

    [SyncVar]
    public List<WordEntryData> selectList;

    [SyncVar]
    public int drawEntryID;

    [SyncVar]
    public int m_nRequestID;

    [SyncVar]
    public int m_nFinalID;

    [SyncVar]
    public bool m_bSelectFinished = false;

    [SyncVar(hook = "OnSelectResultChanged")]
    public bool m_bSelectResult = false;

    private Partner m_pOwner;
}
