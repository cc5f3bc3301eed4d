/*
 * Builds monster data and puts it in a queue (m_WaitMonster), then calls StartCreate on an
 * NpcCreater component attached to the room. The monster data covers ids, attribute ratios and
 * blood bar grid rates. Skill-summoned monsters can inherit scaled owner stats and match the
 * owner's health and armor ratios; CreateSkillEntity places several summons with offset, wall,
 * ground and navmesh checks, then passes each one to OnSkillCallMonster. NPCs are spawned through
 * the entity manager from config tables. AddNpc tracks them by born id, and scene changes and
 * task-state changes decide which born entries are created or destroyed. The class also tracks
 * attach bombs and a count of teleport blocks, which it pushes to the room and to NPCs that offer
 * teleport services.
 */
using System;
using Google.Protobuf;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using GHGameKit;
using System.Linq;
using UnityEngine.AI;
using TrueSync;
using JalveDex;
using Pb;

public class NpcManager
{
    /// <summary>
    /// Bombs are added by OnAddAttachBomb and dropped by OnRemoveAttachBomb; OnCleanAllAttachBomb
    /// kills them in reverse order of registration.
    /// </summary>
    private List<AttachBomb> m_szAllAttachBomb = new List<AttachBomb>();
    /// <summary>
    /// Monster data waiting to be spawned. Both CreateMonster overloads and OnSkillCallMonster
    /// enqueue here and then call StartCreate; StopNpcCreate empties it.
    /// </summary>
    public Queue<TrueSync.MonsterData> m_WaitMonster = new Queue<TrueSync.MonsterData>();
    GamePlay m_gamePlay;
    /// <summary>
    /// Null when the parameterless constructor is used and SetNpcCreater is never called; every use
    /// goes through ?. so monster calls then only fill the queue.
    /// </summary>
    TrueSync.NpcCreater m_NpcCreater = null;
    /// <summary>
    /// Teleporting is open only while no block is outstanding in m_nTransforCnt.
    /// </summary>
    private bool m_bCanTransfor { get => m_nTransforCnt == 0; }
    /// <summary>
    /// Number of outstanding teleport blocks, kept at 0 or above by ChangeCanTransfer.
    /// </summary>
    private int m_nTransforCnt = 0;
    /// <summary>
    /// Last state reported for each task id through LoadAllNpcOnTaskChange; CheckTask treats an id
    /// missing here as not in the needed state.
    /// </summary>
    private Dictionary<int, int> m_szTaskState = new Dictionary<int, int>();

    /// <summary>
    /// Id of the most recent monster. CreateMonster and OnSkillCallMonster add one to it, while
    /// CreateMonsterData overwrites it with UID.NextId, so later increments continue from that
    /// value.
    /// </summary>
    public int m_nMonstID = 0;

    public NpcManager()
    {
    }

    /// <summary>
    /// Adds a new NpcCreater component to the room's game object, so each manager built this way
    /// brings its own creator.
    /// </summary>
    public NpcManager(GamePlay gamePlay) : this()
    {
        this.m_gamePlay = gamePlay;
        var cret = gamePlay.m_room.gameObject.AddComponent<NpcCreater>();
        this.SetNpcCreater(cret);
    }
    public void StopNpcCreate()
    {
        m_NpcCreater?.StopCreate();
        // Cleared after the stop, so a later StartCreate begins from an empty queue.
        this.m_WaitMonster.Clear();
    }
    
    public void SetNpcCreater(NpcCreater cret)
    {
        this.m_NpcCreater = cret;
    }
    
    /// <summary>
    /// Builds monster data with the next counter id, no attribute ratios and the stage-wave grid
    /// rate taken from createData, then queues it. LoadData must come first, and InitAttrOK follows
    /// every attribute step.
    /// </summary>
    public TrueSync.MonsterData CreateMonster(int nMonsterID, int nLevel, ForceType forceType, MonsterCreateData_Base createData, Vector3 pos, int nRota,int moduleID, int nGroupID = 0, int nSmallTeamID = 0, List<int> szPatrol = null, int nLoadeDelay = 0)
    {
        this.m_nMonstID++;
        var monsterData = new TrueSync.MonsterData(this.m_nMonstID);
        monsterData.gamePlay = this.m_gamePlay;
        monsterData.LoadData(       nMonsterID, nLevel, forceType, createData, pos, nRota, nGroupID, nSmallTeamID, szPatrol, moduleID);
        monsterData.LoadAttrRadio(null, 0);
        this.SetMonsterBloodBarGridRate(monsterData, createData, nMonsterID);
        monsterData.InitAttrOK();
        monsterData.m_nLoadeDelay = nLoadeDelay;
        this.m_WaitMonster.Enqueue(monsterData);
        this.m_NpcCreater?.StartCreate();
        return monsterData;
    }

    /// <summary>
    /// Builds monster data like CreateMonster, with caller-given attribute ratios, show level and
    /// the SetShowYanShengEff flag, but does not queue it. Pass the result to
    /// CreateMonster(MonsterData) to queue it.
    /// </summary>
    public TrueSync.MonsterData CreateMonsterData(int nMonsterID, int nLevel, ForceType forceType, MonsterCreateData_Base createData, Vector3 pos, int nRota,int moduleID, int nGroupID = 0, int nSmallTeamID = 0, List<int> szPatrol = null, int nLoadeDelay = 0, int[] szAttrRadio1 = null, int nShowLevel = 0, bool showYanShengEff = true)
    {
        // Ids come from UID.NextId here instead of the counter, and the result is written back to
        // m_nMonstID.
        this.m_nMonstID = (int)UID.NextId();
        var monsterData = new TrueSync.MonsterData(this.m_nMonstID) { gamePlay = this.m_gamePlay };
        monsterData.LoadData(nMonsterID, nLevel, forceType, createData, pos, nRota, nGroupID, nSmallTeamID, szPatrol,moduleID);
        monsterData.LoadAttrRadio(szAttrRadio1, nShowLevel);
        this.SetMonsterBloodBarGridRate(monsterData, createData, nMonsterID);
        monsterData.SetShowYanShengEff(showYanShengEff);
        monsterData.InitAttrOK();
        monsterData.m_nLoadeDelay = nLoadeDelay;
        return monsterData;
    }
    /// <summary>
    /// Queues prebuilt data, such as the result of CreateMonsterData, without touching its id or
    /// attributes.
    /// </summary>
    public TrueSync.MonsterData CreateMonster(TrueSync.MonsterData monsterData)
    {
        this.m_WaitMonster.Enqueue(monsterData);
        this.m_NpcCreater?.StartCreate();
        return monsterData;
    }
    // 法术召唤怪物
    public TrueSync.MonsterData OnSkillCallMonster(int nMonsterID, int nLevel, ForceType forceType, MonsterCreateData_Base createData, Vector3 pos, int nRota, int moduleID, TargetableObj owner,SkillMonsterData skllData,int nCallIgnoreStageWaveAttr, int[][] szCallInheritAttrParam,int showRateHp=0)
    {
        
        // Builds a summoned monster in this order: adjust the position, apply stage-wave ratios
        // unless told to ignore them, set blood bar grid rates, apply inherited owner stats, and
        // with showRateHp == 1 scale health and armor to the owner's ratios. The result is queued
        // like CreateMonster and its id uses the same counter.
        this.m_nMonstID++;
        var monsterData = new TrueSync.MonsterData(this.m_nMonstID);
        monsterData.gamePlay = this.m_gamePlay;
        // skllData is read without a null check here and again for the action id, so it must be
        // supplied.
        monsterData.m_bFollowOwnerTarget = skllData.m_bShareAITarget;
        
        var createPos = pos;
        // Y values above 1000 are shifted down by the room's m_deltaY before loading; with a
        // deltaY of 1000, y 1005 becomes 5.
        if (pos.y > 1000)
        {
            createPos = new Vector3(pos.x, pos.y - this.m_gamePlay.m_room.m_deltaY, pos.z); // 转化为User Mode坐标
        }
        // Summons get group 0, small team 0 and no patrol route, unlike CreateMonster.
        monsterData.LoadData(nMonsterID, nLevel, forceType, createData, createPos, nRota, 0, 0, null, moduleID);
        // Null when nCallIgnoreStageWaveAttr is 1 or no game is reachable; LoadAttrRadio then gets
        // null just as the plain CreateMonster path does.
        var stageWaveAttrs = this.BuildSkillCallMonsterStageWaveAttr(owner, nMonsterID, skllData, nCallIgnoreStageWaveAttr);
        monsterData.LoadAttrRadio(stageWaveAttrs, 0);

        // Owner may be null. The helper then logs and returns an empty array; a null or empty
        // parameter table also gives an empty array.
        var inheritAttrs = this.BuildSkillCallInheritAttr(owner?.m_TargetableObjectData?.m_pAttr, szCallInheritAttrParam, nMonsterID, skllData);
        // Grid rates are set before the inherited stats are applied; the inherited list is only
        // used to see whether MaxHp or MaxArmor was inherited.
        this.SetSkillCallMonsterBloodBarGridRate(monsterData, owner, nMonsterID, skllData, nCallIgnoreStageWaveAttr, inheritAttrs);
        // Inherited pairs overwrite the loaded attributes under a source key built from the skill
        // action id, such as "SkillAction_42".
        if (inheritAttrs.Length != 0) monsterData.m_pAttr.CoverAttrs(Fun.ConvertAttrList(inheritAttrs), "SkillAction_" + skllData.m_nSkillActionId);
        
        monsterData.InitAttrOK();

        // Maxima are read after InitAttrOK, so they include the ratios and inherited values
        // applied above.
        var finalHp = monsterData.m_pAttr.m_nMaxHp;
        var finalArmor = monsterData.m_pAttr.m_nMaxArmor;
        // Only showRateHp == 1 scales the summon to its owner's ratios and sets grid overrides;
        // any other value keeps the loaded stats and grid rates.
        if (showRateHp == 1) 
        {
            var owner_attr = owner?.m_TargetableObjectData?.m_pAttr;
            if (owner_attr!= null)
            {
                
                
                // The health step runs only when the owner has a positive maximum, which keeps the
                // division below defined.
                if (owner_attr.m_nMaxHp > 0)
                {
                    //让该怪物的血量比率和它主人血量的比率一样
                    float hpRate = (float)owner_attr.m_nHp / (float)owner_attr.m_nMaxHp;
                    // A zero or negative ratio leaves hpRate at 1, so no increase follows.
                    if (hpRate <= 0) hpRate = 1f; // 避免除零，确保至少为1
                    // Dividing by the owner's ratio gives the maximum at which finalHp would be
                    // the same fraction. An owner at 300 of 1200 gives 0.25, so finalHp 1000
                    // yields 4000.
                    long hp_val = (long)(finalHp / hpRate);
                    // Health is only ever raised. A full-health owner gives hp_val equal to
                    // finalHp, and nothing changes.
                    if (hp_val > finalHp)
                    {
                        long cur_hp = monsterData.m_pAttr[(int)EAttribute.Hp].m_realValue;
                        // The gap, 3000 in the example, is added to the Hp attribute's real value,
                        // and OriginalHp keeps finalHp.
                        long offset = hp_val - finalHp;
                        // 削弱怪物品质给的属性影响
                        monsterData.m_pAttr.CoverAttrs((int)EAttribute.Hp, cur_hp + offset);
                        monsterData.m_pAttr.CoverAttrs((int)EAttribute.OriginalHp, (int)finalHp);
                    }
                }
                
                // The armor step runs only when the owner has a positive armor maximum.
                if (owner_attr.m_nMaxArmor > 0)
                {
                    // A summon without armor gets a MaxArmor of 1 so the scaling below has a
                    // non-zero base; finalArmor is read again afterwards.
                    if (!(finalArmor > 0))
                    {
                        monsterData.m_pAttr.CoverAttrs((int)EAttribute.MaxArmor, 1); // 确保至少有1点护甲值用于计算
                        finalArmor = monsterData.m_pAttr.m_nMaxArmor;
                    }
                    //让该怪物的护甲比率和它主人护甲的比率一样
                    float armorRate = (float)owner_attr.m_nArmor / (float)owner_attr.m_nMaxArmor;
                    // When the owner's current armor is zero, the else branch sets the summon's
                    // OriginalArmor to 0 instead of scaling.
                    if (armorRate > 0)
                    {
                        
                        // Same fraction rule as health: an owner at 50 of 100 armor gives 0.5, so
                        // finalArmor 200 yields 400.
                        long armor_val = (long)(finalArmor / armorRate);
                        if (armor_val > finalArmor)
                        {
                            long cur_armor = monsterData.m_pAttr[(int)EAttribute.MaxArmor].m_realValue;
                            // Unlike health, this scales the attribute instead of adding the gap.
                            // A cur_armor of 200 times 400 over 200 gives 400, which becomes
                            // MaxArmor, while OriginalArmor keeps 200.
                            long offset = cur_armor * armor_val / finalArmor;
                            // 削弱怪物品质给的属性影响
                            monsterData.m_pAttr.CoverAttrs((int)EAttribute.MaxArmor, offset);
                            monsterData.m_pAttr.CoverAttrs((int)EAttribute.OriginalArmor, (int)finalArmor);
                        }
                    }
                    else 
                    {
                        monsterData.m_pAttr.CoverAttrs((int)EAttribute.OriginalArmor, 0);
                        
                    }
                }
                // owner is non-null here because owner_attr came from it. A monster owner passes
                // its own grid counts on; any other owner gets counts worked out from its
                // attributes.
                var owner_data = owner.m_TargetableObjectData as TrueSync.MonsterData;
                if (owner_data != null)
                {
                    owner_data.GetBloodBarGrid(out var ownerHpGrid, out var ownerArmorGrid);
                    // A summon that has armor always shows at least one armor grid, even when the
                    // owner shows none.
                    if (ownerArmorGrid == 0 && finalArmor > 0) ownerArmorGrid = 1;
                    monsterData.SetBloodBarGridOverride(ownerHpGrid, ownerArmorGrid);
                }
                else 
                {
                    ushort hpGrid = 1;
                    if (owner_attr.nMaxHP_Origin > 0) 
                    {
                        // The health grid counts the owner's maximum in fifths of its original
                        // maximum, rounded up and kept within 1 to 20. For example, 3000 over 1000
                        // gives ceil(15) = 15; without an original maximum it stays 1.
                        hpGrid = (ushort)Mathf.Clamp(Mathf.CeilToInt(owner_attr.m_nMaxHp*5f/ owner_attr.nMaxHP_Origin),1,20);
                    }
                    ushort armorGrid = 0;
                    // The armor grid stays 0 unless the owner has both an original and a current
                    // armor maximum; it then uses the same fifths rule.
                    if (owner_attr.nMaxArmor_Origin > 0 && owner_attr.m_nMaxArmor > 0) {
                        armorGrid = (ushort)Mathf.Clamp(Mathf.CeilToInt(owner_attr.m_nMaxArmor * 5f/ owner_attr.nMaxArmor_Origin),1,20);
                    }
                    if (armorGrid == 0 && finalArmor > 0) armorGrid = 1;
                    monsterData.SetBloodBarGridOverride(hpGrid, armorGrid);
                }

              
                
                
            }

        }
        
        // Skill data is attached only after all attribute work, just before queuing.
        monsterData.m_pSkillMonsterData = skllData;
        this.m_WaitMonster.Enqueue(monsterData);
        this.m_NpcCreater?.StartCreate();
        return monsterData;
    }

    /// <summary>
    /// Returns the stage-wave attribute ratios for a summon. A value of 1 skips them, 0 asks the
    /// game, and any other value is logged and handled as 0.
    /// </summary>
    private int[] BuildSkillCallMonsterStageWaveAttr(TargetableObj owner, int monsterId, SkillMonsterData skillData, int nCallIgnoreStageWaveAttr)
    {
        if (nCallIgnoreStageWaveAttr == 1)
        {
            return null;
        }
        if (nCallIgnoreStageWaveAttr != 0)
        {
            GHLog.Error($"SkillActionCreateNpc m_nCallIgnoreStageWaveAttr invalid. skillId={skillData?.m_nSkillId ?? 0}, actionId={skillData?.m_nSkillActionId ?? 0}, monsterId={monsterId}, value={nCallIgnoreStageWaveAttr}. Fallback to use stage wave attr.");
        }

        // The owner's game is preferred and this manager's game is the fallback; a null owner goes
        // straight to the fallback.
        var game = owner?.m_GamePlay?.m_game ?? this.m_gamePlay?.m_game;
        if (game == null)
        {
            GHLog.Error($"SkillActionCreateNpc stage wave attr skipped. skillId={skillData?.m_nSkillId ?? 0}, actionId={skillData?.m_nSkillActionId ?? 0}, monsterId={monsterId}, reason=game_null.");
            return null;
        }
        return game.BuildSkillCallMonsterStageWaveAttr(owner?.m_TargetableObjectData, monsterId, skillData?.m_nSkillId ?? 0, skillData?.m_nSkillActionId ?? 0);
    }

    /// <summary>
    /// Both bar rates are 1 when createData is null, when its wave index is not above 0, or when no
    /// game is reachable. Otherwise the game supplies the rates for that wave.
    /// </summary>
    private void SetMonsterBloodBarGridRate(TrueSync.MonsterData monsterData, MonsterCreateData_Base createData, int monsterId)
    {
        var waveIndex = createData?.StageWaveIndex ?? 0;
        if (waveIndex <= 0)
        {
            monsterData.SetBloodBarGridRate(1f, 1f);
            return;
        }

        var game = this.m_gamePlay?.m_game;
        if (game == null)
        {
            GHLog.Error($"Monster blood bar grid game context missing. monsterId={monsterId}, waveIndex={waveIndex}. Fallback to base grid.");
            monsterData.SetBloodBarGridRate(1f, 1f);
            return;
        }
        game.GetMonsterBloodBarGridRate(waveIndex, out var hpRate, out var armorRate);
        monsterData.SetBloodBarGridRate(hpRate, armorRate);
    }

    /// <summary>
    /// When stage-wave attributes are ignored (value 1), both rates start at 1. Each is copied from
    /// a monster owner only if MaxHp or MaxArmor was inherited: with MaxHp inherited and owner
    /// rates 2 and 3, the result is 2 and 1. Otherwise the game supplies this summon's rates, or
    /// both fall back to 1 without a game.
    /// </summary>
    private void SetSkillCallMonsterBloodBarGridRate(TrueSync.MonsterData monsterData, TargetableObj owner, int monsterId, SkillMonsterData skillData, int ignoreStageWaveAttr, int[] inheritAttr)
    {
        if (ignoreStageWaveAttr == 1)
        {
            var hpRate = 1f;
            var armorRate = 1f;
            if (owner?.m_TargetableObjectData is TrueSync.MonsterData ownerMonster)
            {
                ownerMonster.GetBloodBarGridRate(out var ownerHpRate, out var ownerArmorRate);
                if (HasSkillCallInheritAttr(inheritAttr, (int)EAttribute.MaxHp)) hpRate = ownerHpRate;
                if (HasSkillCallInheritAttr(inheritAttr, (int)EAttribute.MaxArmor)) armorRate = ownerArmorRate;
            }
            monsterData.SetBloodBarGridRate(hpRate, armorRate);
            return;
        }

        var game = owner?.m_GamePlay?.m_game ?? this.m_gamePlay?.m_game;
        if (game == null)
        {
            GHLog.Error($"SkillActionCreateNpc blood bar grid game context missing. skillId={skillData?.m_nSkillId ?? 0}, actionId={skillData?.m_nSkillActionId ?? 0}, monsterId={monsterId}. Fallback to base grid.");
            monsterData.SetBloodBarGridRate(1f, 1f);
            return;
        }
        game.GetSkillCallMonsterBloodBarGridRate(owner?.m_TargetableObjectData, monsterId, skillData?.m_nSkillId ?? 0, skillData?.m_nSkillActionId ?? 0, out var callHpRate, out var callArmorRate);
        monsterData.SetBloodBarGridRate(callHpRate, callArmorRate);
    }

    /// <summary>
    /// Looks for attrId among the ids of a flat id/value list. Only even positions are read, so
    /// values never match, and a trailing unpaired entry is ignored. BuildSkillCallInheritAttr
    /// always returns a non-null array for this.
    /// </summary>
    private static bool HasSkillCallInheritAttr(int[] inheritAttr, int attrId)
    {
        for (var i = 0; i + 1 < inheritAttr.Length; i += 2)
        {
            if (inheritAttr[i] == attrId) return true;
        }
        return false;
    }

    // type 1 = target 怪物设置的1和3属性 (当前血 + 最大血)， type 2 = target 怪物设置的4和2属性 （当前护甲+  最大护甲）， 3 = 攻击力，其中1和 4的支持配置是当前值还是最大值（0 = 原始攻击力，1= 当前值,2= 最大值）
    private const int CallInheritTargetHp = 1;
    private const int CallInheritTargetArmor = 2;
    private const int CallInheritTargetAttack = 3;
    private const int CallInheritSourceCurrent = 1;
    private const int CallInheritSourceMax = 2;
    private const int CallInheritSourceAttack = 0;
    /// <summary>
    /// Turns each parameter row of [target type, source type, rate] into an attribute id/value pair
    /// and returns the pairs flattened, so two valid rows give four ints. Entries past the third
    /// are ignored. A missing table or a null owner gives an empty array.
    /// </summary>
    private int[] BuildSkillCallInheritAttr(AttrData ownerAttr, int[][] inheritParam, int monsterId, SkillMonsterData skillData)
    {
        if (inheritParam == null || inheritParam.Length == 0)
        {
            return Array.Empty<int>();
        }
        if (ownerAttr == null)
        {
            GHLog.Error($"SkillActionCreateNpc inherit attr skipped. skillId={skillData?.m_nSkillId ?? 0}, actionId={skillData?.m_nSkillActionId ?? 0}, monsterId={monsterId}, reason=owner_attr_null.");
            return Array.Empty<int>();
        }

        var attrs = new List<int>();
        for (var i = 0; i < inheritParam.Length; i++)
        {
            var item = inheritParam[i];
            // Null or empty rows are skipped silently, unlike short rows, which are logged.
            if (item == null || item.Length == 0)
            {
                continue;
            }
            if (item.Length < 3)
            {
                GHLog.Error($"SkillActionCreateNpc m_szCallInheritAttrParam invalid item. skillId={skillData?.m_nSkillId ?? 0}, actionId={skillData?.m_nSkillActionId ?? 0}, monsterId={monsterId}, index={i}, length={(item == null ? -1 : item.Length)}.");
                continue;
            }

            var targetType = item[0];
            var sourceType = item[1];
            var rate = item[2];
            // The rate is in ten-thousandths, so 0 is allowed and gives 0 (or 1 for health); only
            // negative rates are rejected.
            if (rate < 0)
            {
                GHLog.Error($"SkillActionCreateNpc m_szCallInheritAttrParam rate invalid. skillId={skillData?.m_nSkillId ?? 0}, actionId={skillData?.m_nSkillActionId ?? 0}, monsterId={monsterId}, index={i}, rate={rate}.");
                continue;
            }

            // Unknown target types, and source types that don't fit the target, are logged and the
            // row is dropped.
            if (!this.TryBuildSkillCallInheritAttrItem(ownerAttr, targetType, sourceType, rate, out var attrId, out var attrValue))
            {
                GHLog.Error($"SkillActionCreateNpc m_szCallInheritAttrParam type invalid. skillId={skillData?.m_nSkillId ?? 0}, actionId={skillData?.m_nSkillActionId ?? 0}, monsterId={monsterId}, index={i}, targetType={targetType}, sourceType={sourceType}, rate={rate}.");
                continue;
            }
            attrs.Add(attrId);
            attrs.Add(attrValue);
        }
        return attrs.ToArray();
    }

    /// <summary>
    /// Health sources, whether current or max, always write the MaxHp attribute, and armor sources
    /// write MaxArmor. Attack reads FinalAttack and writes AttackPower. Any other target or source
    /// type returns false and leaves both outputs at 0.
    /// </summary>
    private bool TryBuildSkillCallInheritAttrItem(AttrData ownerAttr, int targetType, int sourceType, int rate, out int attrId, out int attrValue)
    {
        attrId = 0;
        attrValue = 0;
        long sourceValue;
        switch (targetType)
        {
            case CallInheritTargetHp:
                if (sourceType == CallInheritSourceCurrent) sourceValue = ownerAttr.m_nHp;
                else if (sourceType == CallInheritSourceMax) sourceValue = ownerAttr.m_nMaxHp;
                else return false;
                attrId = (int)EAttribute.MaxHp;
                // Only health is floored at 1, so a tiny rate never leaves a summon with zero
                // maximum health.
                attrValue = this.ToSkillCallAttrValue(sourceValue, rate, true);
                return true;
            case CallInheritTargetArmor:
                if (sourceType == CallInheritSourceCurrent) sourceValue = ownerAttr.m_nArmor;
                else if (sourceType == CallInheritSourceMax) sourceValue = ownerAttr.m_nMaxArmor;
                else return false;
                attrId = (int)EAttribute.MaxArmor;
                attrValue = this.ToSkillCallAttrValue(sourceValue, rate, false);
                return true;
            case CallInheritTargetAttack:
                if (sourceType != CallInheritSourceAttack) return false;
                attrId = (int)EAttribute.AttackPower;
                attrValue = this.ToSkillCallAttrValue(ownerAttr.GetAttrValue((int)EAttribute.FinalAttack), rate, false);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Applies a rate in ten-thousandths with truncating long math: 5000 at rate 3000 gives 1500,
    /// while 3 at rate 100 gives 0, which becomes 1 when atLeastOne is set. Results outside the int
    /// range are logged and clamped to the nearest bound.
    /// </summary>
    private int ToSkillCallAttrValue(long sourceValue, int rate, bool atLeastOne)
    {
        var value = sourceValue * rate / 10000L;
        if (atLeastOne && value < 1)
        {
            value = 1;
        }
        if (value > int.MaxValue)
        {
            GHLog.Error($"SkillActionCreateNpc inherit attr value overflow. value={value}. Clamp to int.MaxValue.");
            return int.MaxValue;
        }
        if (value < int.MinValue)
        {
            GHLog.Error($"SkillActionCreateNpc inherit attr value underflow. value={value}. Clamp to int.MinValue.");
            return int.MinValue;
        }
        return (int)value;
    }

    public void OnAddAttachBomb(AttachBomb ab)
    {
        this.m_szAllAttachBomb.Add(ab);
    }
    public void OnRemoveAttachBomb(AttachBomb ab)
    {
        this.m_szAllAttachBomb.Remove(ab);
    }
    public void OnCleanAllAttachBomb()
    {
        CleanAttachBombList(this.m_szAllAttachBomb);
    }
    /// <summary>
    /// Kills every bomb in the list from last to first, reading Count fresh on each pass. Each bomb
    /// is taken off the list before OnDeath runs, so a call back into OnRemoveAttachBomb for it
    /// finds nothing left to remove.
    /// </summary>
    public void CleanAttachBombList(List<AttachBomb> szData)
    {
        
        while (szData.Count > 0)
        {
            int count = szData.Count;
            AttachBomb attachBomb = szData[count - 1];
            szData.RemoveAt(count - 1);
            attachBomb.OnDeath();
        }

        szData.Clear();
    }
    
    /// <summary>
    /// Sorts a copy by lock id and empties that copy through CleanAttachBombList. Since bombs are
    /// taken from the end, the highest lock id dies first.
    /// </summary>
    public void OnBombAttachBomb(List<AttachBomb> szData)
    {
        szData = szData.OrderBy(obj=>obj.m_pData.m_nLockId).ToList();
        CleanAttachBombList(szData);
    }
    /// <summary>
    /// Creates monsterNum summons around createPos, one per pass; each is placed by offset, wall
    /// and ground checks, then built and queued by OnSkillCallMonster. Returns them in creation
    /// order, or null when monsterNum is below 1. offsetPos and pTargetTran must be non-null,
    /// because every pass reads both.
    /// </summary>
    public TrueSync.MonsterData[] CreateSkillEntity(int nMonsterID, int nMonsterLvl, int monsterNum, Vector3 createPos, int nRoate, TargetableObjectData pOwnerData, Transform pTargetTran, int[] offsetPos, SkillMonsterData pSkillData, NpcEntityParam param, int nCallIgnoreStageWaveAttr, int[][] szCallInheritAttrParam, int showRateHp=0)
    {
        if (monsterNum < 1)
            return null;

        TrueSync.MonsterData[] MonsterDataNetwork = new TrueSync.MonsterData[monsterNum];
        Vector3 min = Vector3.zero;
        RaycastHit hitInfo;
        Ray ray;
        ray = new Ray();
        NavMeshHit hit;
        // Stays zero unless param supplies an entity forward; only then is the rotation recomputed
        // for each summon.
        var forward = Vector3.zero;
        if (param != null)
        {
            if (param.m_HasEntityForward)
            {
                forward = param.m_EntityForward;
            }
        }
        var bDirectNearPos = true;
        
        var autoOffSetIdx = -1;
        int autoOffSetIdxInter = 0;
        for (int i = 0; i < monsterNum; i++)
        {
            // Cleared on every pass, so the offset branch below runs for every summon of a
            // non-static owner.
            bDirectNearPos = false;
           
            min = createPos;
            // Static owners skip offsets, so all their summons start at createPos.
            if(pOwnerData.m_nLifeType==(int)LIFE_TYPE.LIFE_STATIC)
            {
            }
            else
            {
                if (!bDirectNearPos)
                {
                    // Three values are right, up and forward offsets in hundredths of a unit along
                    // the target's axes. For example, {200, 0, -100} puts the summon 2 units to
                    // the right and 1 unit behind.
                    if(offsetPos.Length==3)
                    {
                        var newpos = Vector3.zero;
                        if(offsetPos[0]!=0)
                        {
                            newpos += pTargetTran.right.normalized * ((float)offsetPos[0]/100);
                            
                        }

                        if (offsetPos[1] != 0)
                        {
                            newpos +=new Vector3(0, offsetPos[1]/100f, 0);
                        }
                        if (offsetPos[2] != 0)
                        {
                            newpos += pTargetTran.forward.normalized * ((float)offsetPos[2] / 100);
                        }

                        min = createPos + newpos;
                    }
                    else if(offsetPos.Length>3)
                    {
                        // Longer arrays hold one right/up/forward triple per summon, used in turn;
                        // the up value of a triple is not applied here.
                        var newpos = Vector3.zero;
                        
                        // Wraps to the first triple when no full triple is left. With 6 values the
                        // third summon would start at index 6; since 6 + 2 >= 6, it reuses index
                        // 0.
                        if (autoOffSetIdxInter+2 >= offsetPos.Length) autoOffSetIdxInter =0;
                        
                        var idx = autoOffSetIdxInter;
                        if(offsetPos[idx]!=0)
                        {
                            newpos += pTargetTran.right.normalized * ((float)offsetPos[idx] / 100);

                        }

                        if (offsetPos[idx+2] != 0)
                        {
                            newpos += pTargetTran.forward.normalized * ((float)offsetPos[idx+2] / 100);
                        }

                        min = createPos + newpos;
                        autoOffSetIdxInter += 3;
                    }
                    else
                    {
                        min = createPos;
                    }
                  
                
                
                }

            }
            // Casts from just above createPos toward the planned point, over its full distance,
            // against layers 0, 14 and 15. A hit pulls the point back to one unit short of the
            // obstacle.
            ray.origin = createPos + Vector3.up * 0.15f;
            ray.direction = (min - createPos).normalized;
            
            var pyScene = pTargetTran.gameObject.scene.GetPhysicsScene();

            {
                if (pyScene.Raycast(ray.origin, ray.direction, out hitInfo, Vector3.Distance(min, createPos), 1 << 15 | 1 << 14 | 1 << 0, QueryTriggerInteraction.UseGlobal))
                {
                    min = ray.GetPoint(hitInfo.distance - 1);
                }
            }

            ray.origin = min + Vector3.up * 0.1f;
            ray.direction = Vector3.down;
            // The downward cast runs only when more than one offset is given and the up offset is
            // 0. It drops the point onto the first surface within 500 units below; a non-zero up
            // offset keeps its height.
            if (offsetPos.Length > 1 && offsetPos[1] == 0)
            {
                if (pyScene.Raycast(ray.origin, ray.direction, out hitInfo, 500,
                    1 << 15 | 1 << 14 | 1 << 0, QueryTriggerInteraction.UseGlobal))
                {
                    min = hitInfo.point;
                }
            }

            // NavMesh.Raycast returns true when the navmesh path from createPos is blocked, and
            // the point then moves to where it stopped; area mask -1 allows every area.
            if (NavMesh.Raycast(createPos, min, out hit, -1))
            {
                min =  hit.position;
            }



            if (forward != Vector3.zero) nRoate = SkillManager.GetEntityRoate(forward, pTargetTran, param);
            // Each summon gets fresh create data marked as a call, and moduleID -1.
            var data = new MonsterCreateData_Base();
            data.InitData(MonsterFrom.Call);
            MonsterDataNetwork[i] = OnSkillCallMonster(nMonsterID, nMonsterLvl, pOwnerData.Forcetype, data, min, nRoate, -1, pOwnerData.m_pTargetableObj, pSkillData, nCallIgnoreStageWaveAttr, szCallInheritAttrParam, showRateHp);

        }
        return MonsterDataNetwork;
    }
    /// <summary>
    /// NPCs registered through AddNpc, keyed by born id. CreateNpc by born id and CheckCreateNpc
    /// skip ids already here, and the destroy paths remove entries.
    /// </summary>
    Dictionary<int, Npc> m_dicAllNpc = new Dictionary<int, Npc>();
    /// <summary>
    /// Takes every monster the creator spawned out of the room: killed (drops and death events) or
    /// removed at once.
    /// </summary>
    public void ClearAllMonster(bool bKill)
    {
        m_NpcCreater?.ClearAllMonster(bKill);
    }

    public void OnMonsterRemoved(Monster pMonster)
    {
        m_NpcCreater?.OnMonsterRemoved(pMonster);
    }

    /// <summary>
    /// The iteration is lazy, so changing m_dicAllNpc while a caller is still iterating makes the
    /// enumerator throw.
    /// </summary>
    public IEnumerable<Npc> GetAllNpc()
    {
        foreach (var kvp in m_dicAllNpc)
        {
            yield return kvp.Value;
        }
    }
    /// <summary>
    /// Spawns an NPC at a given spot from an id looked up in DRCPNNpcInfo, not in the born table. A
    /// missing entry is logged and nothing spawns.
    /// </summary>
    public void CreateNpc(int nNpcBronID, Vector3 pos, int nRot, NpcCreateType npcCreateType = NpcCreateType.None)
    {
        DRCPNNpcInfo xmlNpcInfo;
        DRCPNNpcInfo.m_szDict.TryGetValue(nNpcBronID, out xmlNpcInfo);
        if (null == xmlNpcInfo)
        {
            UnityEngine.Debug.LogError(string.Format("策划注意，NPC配置缺失，无法创建NPC。NpcInfoID={0}", nNpcBronID));
            return;
        }
        NpcData npcData = new NpcData(EntityExtension.GenerateSerialId(GameManager.Entity), xmlNpcInfo.m_nEntityId);
        NpcCreateData createData = new NpcCreateData();
        createData.m_eNpcCreateType = npcCreateType;
        createData.m_pPos = pos;
        npcData.Position = pos;
        createData.m_nRot = nRot;
        // Rotation is yaw only, in degrees.
        npcData.Rotation = Quaternion.Euler(0, nRot, 0);
        npcData.SetNpcDataInfo(EntityExtension.GenerateSerialId(GameManager.Entity), xmlNpcInfo.m_nNpcId, createData);
        this.m_gamePlay.m_entityManager.SpawnNpc(npcData, null);
    }
    /// <summary>
    /// Works like the positioned CreateNpc, but marks the NPC as a room NPC, carries the server
    /// value, and returns the data, or null when the info id is missing.
    /// </summary>
    public NpcData CreateNpc_Room(int nNpcID, Vector3 pos, int nRot, int Value)
    {
        DRCPNNpcInfo xmlNpcInfo;
        DRCPNNpcInfo.m_szDict.TryGetValue(nNpcID, out xmlNpcInfo);
        if (null == xmlNpcInfo)
        {
            UnityEngine.Debug.LogError(string.Format("策划注意，NPC配置缺失，无法创建房间NPC。NpcInfoID={0}", nNpcID));
            return null;
        }
        NpcData npcData = new NpcData(EntityExtension.GenerateSerialId(GameManager.Entity), xmlNpcInfo.m_nEntityId);
        NpcCreateData createData = new NpcCreateData();
        createData.m_eNpcCreateType = NpcCreateType.Room;
        createData.m_pPos = pos;
        npcData.Position = pos;
        createData.m_nRot = nRot;
        npcData.Rotation = Quaternion.Euler(0, nRot, 0);
        createData.m_nSvrValue = Value;
        npcData.SetNpcDataInfo(EntityExtension.GenerateSerialId(GameManager.Entity), nNpcID, createData);
        this.m_gamePlay.m_entityManager.SpawnNpc(npcData, null);
        return npcData;
    }
    /// <summary>
    /// Room NPC variant that takes a full Euler rotation and passes userData on to SpawnNpc. Ids
    /// come from UID.NextId, and m_nRot keeps only the Y angle, truncated, so 90.7 becomes 90.
    /// </summary>
    public NpcData CreateNpc_Room(int nNpcID, Vector3 pos, Vector3 pRot, int value ,object userData=null)
    {
        DRCPNNpcInfo xmlNpcInfo = DRCPNNpcInfo.GetConfig(nNpcID);
        if (null == xmlNpcInfo)
        {
            UnityEngine.Debug.LogError(string.Format("策划注意，NPC配置缺失，无法创建房间NPC。NpcInfoID={0}", nNpcID));
            return null;
        }
        NpcData npcData = new NpcData((int)UID.NextId(), xmlNpcInfo.m_nEntityId);
        NpcCreateData createData = new NpcCreateData()
        {
            m_eNpcCreateType = NpcCreateType.Room, 
            m_pPos = pos, 
            m_nRot = (int)pRot.y,
            m_nSvrValue = value,
        };
        npcData.Position = pos;

        npcData.Rotation = Quaternion.Euler(pRot);
        
        npcData.SetNpcDataInfo((int)UID.NextId(), nNpcID, createData);
        this.m_gamePlay.m_entityManager.SpawnNpc(npcData, userData);
        
        return npcData;
        
    }
    /// <summary>
    /// Spawns each born id in turn through the born-table overload; the array must be non-null.
    /// </summary>
    public void CreateNpc(int[] szNpcBronID, NpcCreateType npcCreateType = NpcCreateType.None)
    {
        for (int i = 0; i < szNpcBronID.Length; i++)
        {
            this.CreateNpc(szNpcBronID[i], npcCreateType);
        }
    }
    /// <summary>
    /// Spawns one NPC from a born entry unless that born id is already tracked. Both the born entry
    /// and its info entry must exist, otherwise it logs and returns. The born id itself goes to
    /// SetNpcDataInfo, where the positioned overloads pass a generated id.
    /// </summary>
    public void CreateNpc(int nNpcBornID, NpcCreateType npcCreateType = NpcCreateType.None)
    {
        
        DRCPNNpcBorn xmlNpcBornInfo;
        DRCPNNpcBorn.m_szDict.TryGetValue(nNpcBornID, out xmlNpcBornInfo);
        if (null == xmlNpcBornInfo)
        {
            Debug.LogError(string.Format("createnpc error  .. nNpcBornID={0}", nNpcBornID));
            return;
        }
        if (this.m_dicAllNpc.ContainsKey(nNpcBornID))
        {
            return;
        }
        DRCPNNpcInfo xmlNpcInfo;
        DRCPNNpcInfo.m_szDict.TryGetValue(xmlNpcBornInfo.m_nNpcId, out xmlNpcInfo);
        if (null == xmlNpcInfo)
        {
            Debug.LogError(string.Format("策划注意，NpcBorn引用的NPC配置缺失，无法创建NPC。NpcBornID={0}, NpcInfoID={1}", nNpcBornID, xmlNpcBornInfo.m_nNpcId));
            return;
        }
        NpcData npcData = new NpcData(EntityExtension.GenerateSerialId(GameManager.Entity), xmlNpcInfo.m_nEntityId);
        NpcCreateData createData = new NpcCreateData();
        createData.m_eNpcCreateType = npcCreateType;
        Vector3 pos = Vector3.zero;
        // Defaults to four zeros, so an entry without positions spawns at the origin with yaw 0.
        float[] bornPosData = new float[4];
        if (xmlNpcBornInfo.m_szPos != null)
        {

            // One position group is picked by weight; its fourth value is the yaw.
            bornPosData = this.GetRandBornPos(xmlNpcBornInfo.m_szPos);
            pos.Set(bornPosData[0], bornPosData[1], bornPosData[2]);
        }
        createData.m_pPos = pos;
        npcData.Position = pos;
        npcData.Rotation = Quaternion.Euler(0, bornPosData[3], 0);
        createData.m_nRot = (int)bornPosData[3];
        npcData.SetNpcDataInfo(nNpcBornID, xmlNpcBornInfo.m_nNpcId, createData);

        this.m_gamePlay.m_entityManager.SpawnNpc(npcData, null);
    }
    /// <summary>
    /// Registers a spawned NPC under its born id. If the born id is already present, the first NPC
    /// stays and the new one is not stored.
    /// </summary>
    public void AddNpc(Npc obj)
    {
        if (this.m_dicAllNpc.ContainsKey(obj.m_NpcData.m_nNpcBornId))
        {
        }
        else
        {
            this.m_dicAllNpc.Add(obj.m_NpcData.m_nNpcBornId, obj);
        }
    }
    /// <summary>
    /// Destroys, with create type None, every tracked NPC not already flagged destroyed, and clears
    /// the dictionary once, after the loop.
    /// </summary>
    public void DestroyAllNpc()
    {
        var iter = this.m_dicAllNpc.Values.GetEnumerator();
        while (iter.MoveNext())
        {
            var npcObj = iter.Current;
            if (npcObj != null && !npcObj.m_NpcData.m_bDestroy)
            {
                npcObj.DestroyNpc(NpcCreateType.None);
            }
        }
        this.m_dicAllNpc.Clear();
    }
    /// <summary>
    /// A missing id is logged as an error and returns null.
    /// </summary>
    public Npc GetNpcByBornID(int nBornID)
    {
        Npc lastBo;
        if (this.m_dicAllNpc.TryGetValue(nBornID, out lastBo))
        {
            return lastBo;
        }
        Debug.LogError(string.Format("GetNpcByBornID....nNpcBornID={0}..not found", nBornID));
        return null;
    }
    /// <summary>
    /// Unknown born ids are ignored. The entry is removed from the dictionary before the NPC is
    /// told to destroy itself.
    /// </summary>
    public void DestroyNpc(int nNpcBornID, NpcCreateType npcCreateType = NpcCreateType.None)
    {
        Npc lastBo;
        this.m_dicAllNpc.TryGetValue(nNpcBornID, out lastBo);
        if (lastBo == null)
        {
            return;
        }
        this.m_dicAllNpc.Remove(nNpcBornID);
        lastBo.DestroyNpc(npcCreateType);
    }
    /// <summary>
    /// Destroys the NPC with the create type it was spawned with.
    /// </summary>
    public void DestroyNpc(Npc npcObj)
    {
        this.m_dicAllNpc.Remove(npcObj.m_NpcData.m_nNpcBornId);
        npcObj.DestroyNpc(npcObj.m_NpcData.m_pNpcCreateData.m_eNpcCreateType);
    }
    /// <summary>
    /// Destroys every tracked room NPC whose configured NPC id matches; ids of 0 or below do
    /// nothing. Matches are gathered first and destroyed after the loop, because DestroyNpc removes
    /// entries from the dictionary being enumerated.
    /// </summary>
    public void DestroyRoomNpcByNpcID(int nNpcID)
    {
        if (nNpcID <= 0)
        {
            return;
        }
        List<Npc> retData = new List<Npc>();
        var iter = this.m_dicAllNpc.Values.GetEnumerator();
        while (iter.MoveNext())
        {
            Npc npc = iter.Current;
            if (npc == null)
            {
                continue;
            }
            if (npc.m_NpcData?.m_pCfgData == null || npc.m_NpcData.m_pNpcCreateData == null)
            {
                continue;
            }
            if(npc.m_NpcData.m_pCfgData.m_nNpcId == nNpcID && npc.m_NpcData.m_pNpcCreateData.m_eNpcCreateType == NpcCreateType.Room)
            {
                retData.Add(npc);
            }
        }
        for (int i = 0; i < retData.Count; i++)
        {
            this.DestroyNpc(retData[i]);
        }
    }
    /// <summary>
    /// On entering a scene, collects that scene's born entries into a start list and an end list.
    /// An entry starts when it has no born task, when all its born tasks are finished in
    /// m_szTaskState, or when the partner id is in its use list. It ends when all its destroy tasks
    /// are finished or the partner is in its unuse list, and ending wins.
    /// </summary>
    public void LoadAllNpcOnChangeScene(int nScene)
    {
        List<int> startList = new List<int>();
        List<int> endList = new List<int>();
        // Needs a partner with data; its id is compared against each entry's partner lists.
        int nPartnerID = this.m_gamePlay.GetPartner().m_pData.nPartnerID;

        foreach (int keyData in DRCPNNpcBorn.m_szDict.Keys)
        {
            DRCPNNpcBorn nNpcBornInfoInitXmlData = DRCPNNpcBorn.m_szDict[keyData];
            if (nScene != nNpcBornInfoInitXmlData.m_nSceneId)
            {
                continue;
            }
            if(nNpcBornInfoInitXmlData.m_szBornTask == null)
            {
                startList.Add(keyData);
            }
            else if (this.CheckTask(nNpcBornInfoInitXmlData.m_szBornTask, TaskState.FINISHED))
            {
                startList.Add(keyData);
            }
            // A null destroy list is skipped here rather than counted as satisfied, as CheckTask
            // would count it.
            if (nNpcBornInfoInitXmlData.m_szDestoryTask != null && this.CheckTask(nNpcBornInfoInitXmlData.m_szDestoryTask, TaskState.FINISHED))
            {
                endList.Add(keyData);
            }
            if(nNpcBornInfoInitXmlData.m_nUsePartnerID!= null)
            {
                if (nNpcBornInfoInitXmlData.m_nUsePartnerID.Contains(nPartnerID))
                {
                    startList.Add(keyData);
                }
            }
            if (nNpcBornInfoInitXmlData.m_nUnusePartnerID != null)
            {
                if (nNpcBornInfoInitXmlData.m_nUnusePartnerID.Contains(nPartnerID))
                {
                    endList.Add(keyData);
                }
            }
        }
        // Distinct keeps an entry added twice, once by task and once by partner, from being tried
        // twice.
        foreach (int keyData in startList.Distinct())
        {
            if (endList.IndexOf(keyData) > -1)
            {
                continue;
            }
           this.CreateNpc(keyData, NpcCreateType.TaskStart);
        }
    }
    public void LoadAllNpcOnTaskChange(List<int> szID, int nState)
    {
        for(int i=0,max = szID.Count;i<max;i++)
        {
            LoadAllNpcOnTaskChange(szID[i], nState);
        }
    }
    /// <summary>
    /// Records the new state, then checks every born entry in the table, not only those of the
    /// current scene. Unlike LoadAllNpcOnChangeScene, one finished task in an entry's born list is
    /// enough to create it, and one in its destroy list is enough to destroy it.
    /// </summary>
    public void LoadAllNpcOnTaskChange(int nTaskID, int nState)
    {
        m_szTaskState[nTaskID] = nState;
        foreach (int keyData in DRCPNNpcBorn.m_szDict.Keys)
        {
            var nNpcBornInfoInitXmlData = DRCPNNpcBorn.m_szDict[keyData];
            CheckCreateNpc(nNpcBornInfoInitXmlData, nTaskID, nState, keyData);
            CheckDesNpc(nNpcBornInfoInitXmlData, nTaskID, nState, keyData);
            
        }
        
    }
    
    void CheckCreateNpc(DRCPNNpcBorn xml, int nTaskID, int nState, int nBornID)
    {
        if (xml.m_szBornTask == null)
            return;
        if (Array.IndexOf(xml.m_szBornTask, nTaskID) == -1)
            return;
        // Both this check and the destroy check ignore every state other than FINISHED.
        if ((TaskState)nState != TaskState.FINISHED)
            return;
        if (m_dicAllNpc.ContainsKey(nBornID))
            return;
        CreateNpc(nBornID, NpcCreateType.TaskStart);
    }
    void CheckDesNpc(DRCPNNpcBorn xml, int nTaskID, int nState, int nBornID)
    {
        
        if (xml.m_szDestoryTask == null)
            return;
        if(Array.IndexOf(xml.m_szDestoryTask, nTaskID) == -1)
            return;
        if ((TaskState)nState != TaskState.FINISHED)
            return;
        if (!m_dicAllNpc.ContainsKey(nBornID))
            return;
        DestroyNpc(nBornID, NpcCreateType.None);
    }

    /// <summary>
    /// A null list counts as satisfied. Otherwise every task in it must be in needState, as the
    /// task changes told through LoadAllNpcOnTaskChange left it.
    /// </summary>
    bool CheckTask(int[] szData, TaskState needState)
    {
        if (szData == null)
            return true;
        int id;
        int max = szData.Length;

        for (int i = 0; i < max; i++)
        {
            id = szData[i];
            if (!m_szTaskState.TryGetValue(id, out int nState) || (TaskState)nState != needState)
                return false;
        }
        return true;
    }
    /// <summary>
    /// Picks one group from a flat list of five-float groups (x, y, z, yaw, weight), with chance
    /// proportional to weight. Weights 1 and 3 total 4; a roll of 2.5 passes the first running sum
    /// of 1 and stops at 4, choosing the second group. Returns the first four values of the chosen
    /// group, or null for a null list.
    /// </summary>
    float[] GetRandBornPos(float[] szPosList)
    {
        
        if(szPosList == null)
        {
            return null;
        }
        
        float nAllRate = 0;
        int max = szPosList.Length;
        for (int i = 0; i < max; i += 5)
        {
            nAllRate += szPosList[i + 4];
        }
        // Unity's float Range can return the total itself, which the last group still covers.
        float nRand = UnityEngine.Random.Range(0f,nAllRate);
        nAllRate = 0;
        for (int i = 0; i < max; i += 5)
        {
            
            nAllRate += szPosList[i + 4];
            // The last group also takes a roll that rounding left just above the sum.
            if (nRand <= nAllRate || i + 5 >= max)
            { 
                return new float[4]{ szPosList[i], szPosList[i + 1], szPosList[i + 2], szPosList[i + 3]
            };
            }
        }
        return null;
    }
    /// <summary>
    /// The Task service sends a request to unlock the task whose id is nValue. DuBo,
    /// RoomProcessCreateMonster and XuYuan finish the NPC's extra controller with EndOk. The other
    /// listed types do nothing here.
    /// </summary>
    public void OnNpcService(NpcSvrType npcSvrType, int nValue, Npc npcObj)
    {
        switch(npcSvrType)
        {
            case NpcSvrType.Plot:
                break;
            case NpcSvrType.Task:
                CSUnlockTaskReq req2 = new CSUnlockTaskReq();
                req2.Ids.Add(nValue);
                NetWorkMgr.Instance.SendMsgToSvr<TASK>(TASK.CsTaskRoute, TASK.CsUnlockTaskReq, req2);
                break;
            case NpcSvrType.GoToUI:
                break;
            case NpcSvrType.ShangDian:
                break;
            case NpcSvrType.DuBo:
                npcObj.m_pNpcCon.m_pNpcExtraConBase.EndOk();
                break;
            case NpcSvrType.RoomProcessCreateMonster:
                npcObj.m_pNpcCon.m_pNpcExtraConBase.EndOk();
                break;
           
            case NpcSvrType.XuYuan:
                npcObj.m_pNpcCon.m_pNpcExtraConBase.EndOk();
                break;
            case NpcSvrType.ToFb:
                break;
            case NpcSvrType.GuaJi:
                break;
            case NpcSvrType.Transfer:
                break;
        }

        
    }
    /// <summary>
    /// Most types are always open, and so are types not listed. DuBo and XuYuan stay open until the
    /// extra controller reports it is over. GuaJi and Transfer use the controller's main open state
    /// when obj and its controller exist, and otherwise fall back to this manager's teleport state.
    /// </summary>
    public bool GetServiceOpenState(NpcSvrType npcSvrType, Npc obj)
    {
        switch (npcSvrType)
        {
            case NpcSvrType.Plot:
                return true;
            case NpcSvrType.Task:
                return true;
            case NpcSvrType.GoToUI:
                return true;
            case NpcSvrType.ShangDian:
                return true;
            case NpcSvrType.RoomProcessCreateMonster:
                return true;
            case NpcSvrType.DuBo:
            case NpcSvrType.XuYuan:
                return !obj.m_pNpcCon.m_pNpcExtraConBase.IsOver();
            case NpcSvrType.ToFb:
                return true;
            case NpcSvrType.GuaJi:
            case NpcSvrType.Transfer:
                var isOpen = obj?.m_pNpcCon?.IsMainAcOpen();
                return isOpen ?? this.GetCanTransferState();
        }
        return true;
    }
    public bool GetCanTransferState()
    {
        return this.m_bCanTransfor;
    }

    /// <summary>
    /// With check, each false adds one block and each true removes one; a release with no block
    /// outstanding leaves the count at 0. Without check the count is reset to 0, which opens
    /// teleporting.
    /// </summary>
    public void ChangeCanTransfer(bool bCan, bool check = true)
    {
        if (check)
        {
            // Two blocks followed by one release leave 1, so teleporting stays closed; a second
            // release brings the count to 0 and opens it.
            this.m_nTransforCnt = Math.Max(0, this.m_nTransforCnt + (bCan ? -1 : 1));
        }
        else
        {
            this.m_nTransforCnt = 0;
        }
        
        
        
        // The room's network entity is updated first, then every tracked NPC that offers a
        // Transfer service.
        this.m_gamePlay?.m_room?.m_pRoomNetworkEntity?.SetTransferOpen(this.GetCanTransferState());
        foreach (var kvp in this.m_dicAllNpc)
        {
            var npc = kvp.Value;
            // NPCs lacking config, a service list, a network entity or a controller are skipped.
            if (npc == null || npc.m_NpcData?.m_pCfgData?.m_szNpcSvr == null || npc.m_pNpcNetworkEntity == null || npc.m_pNpcCon == null)
            {
                continue;
            }

            var szNpcSvr = npc.m_NpcData.m_pCfgData.m_szNpcSvr;
            var max = szNpcSvr.Length;
            for (var i = 0; i < max; i++)
            {
                var nNpcSvrId = szNpcSvr[i];
                DRCPNNpcService xmlData;
                // Service ids missing from the service table are skipped. The first Transfer-type
                // service found sets the NPC's open state and ends the search for that NPC.
                if (!DRCPNNpcService.m_szDict.TryGetValue(nNpcSvrId, out xmlData))
                {
                    continue;
                }
                if (xmlData.m_nTypeID != (int)NpcSvrType.Transfer)
                {
                    continue;
                }
                npc.m_pNpcCon.SetAcOpen(this.GetCanTransferState());
                break;
            }

        }
        
    }
}
