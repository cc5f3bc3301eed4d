/*
 * Generates weapon affix ("word") ids from weighted configuration tables, using UnityEngine.Random
 * for every roll. On the generation path, the current monster-wave config gives a word count, and
 * one overload may add a weighted extra count, capped at the maximum. A lexicon plan splitting
 * that count across blue, purple and orange is then rolled with partner bonuses applied. Finally,
 * ids are drawn from per-quality id/weight pools without repeats, and exclusion groups block words
 * that pair with ones already drawn. Etching adds one word to an existing weapon: it picks a plan
 * that exceeds the owned counts by one in a single quality, then draws a word that avoids owned
 * and excluded ids. Replacement rolls draw from one quality pool, skipping caller-given ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using JalveDex;

/// <summary>
/// 武器词条生成辅助类
/// </summary>
public static class WeaponWordHelper
{
    /// <summary>
    /// Upper bound on words per weapon; only the extra-word path passes its count through
    /// ClampWordNum, so the wave count on the other paths is not capped here.
    /// </summary>
    public const int WeaponWordMaxCount = 5;
    /// <summary>
    /// 获取武器词条（概率获得额外词条）
    /// </summary>
    public static List<int> GetExtraWeaponEntry(Partner partner, FAUnitMode unitMode, DRCPNWeapon weaponXml, WeaponMgr.PityWordEntryInfo pitwordEntryInfo = null)
    {
        // The public parameter array holds [extraCount, weight] pairs, for example
        // {0,70,1,25,2,5}.
        var wordEntryExtraNumWeight = DRCPNPublicParam.m_pPublicParam.m_szExtraWordEntryNum;

        // A null partner, or an array that is empty, has one element or has odd length, falls back
        // to the overload without extra words. The even-length check keeps every extra count
        // paired with a weight.
        if (partner == null || wordEntryExtraNumWeight.Length < 2 || wordEntryExtraNumWeight.Length % 2 != 0)
        {
            return GetWordIdsByWave(partner, unitMode, weaponXml, pitwordEntryInfo);
        }
        else
        {
            return GetWordIdsByWave(partner, unitMode, weaponXml, wordEntryExtraNumWeight, pitwordEntryInfo);
        }
    }
    /// <summary>
    /// 获得武器词条id信息、额外词条（概率获得额外词条）
    /// </summary>
    public static List<int> GetWordIdsByWave(Partner partner, FAUnitMode unitMode, DRCPNWeapon weaponXml, int[] szExtraEntryWeight, WeaponMgr.PityWordEntryInfo pitwordEntryInfo = null)
    {
        // With no valid wave config, the result is an empty list rather than an error value.
        if (!TryGetWaveWordNum(unitMode, weaponXml, logError: true, out var wordNum))
        {
            return new List<int>();
        }

        //额外词条（条数增加）
        wordNum = ClampWordNum(ExtraWordNumWeight(wordNum, szExtraEntryWeight));
        // The quality split maps CSWeaponLevel keys to counts; GetWordAttrByQuality turns it into
        // concrete ids, and the number of ids can fall below the count when pools run dry.
        var nWordQualityArr = GetWordQualityByNum(partner, wordNum, pitwordEntryInfo);
        var wordAttrs = GetWordAttrByQuality(weaponXml, nWordQualityArr);

        return wordAttrs;
    }
    /// <summary>
    /// 获得武器词条id信息、(回合修正配表)
    /// </summary>
    public static List<int> GetWordIdsByWave(Partner partner, FAUnitMode unitMode, DRCPNWeapon weaponXml, WeaponMgr.PityWordEntryInfo pitwordEntryInfo = null)
    {
        if (!TryGetWaveWordNum(unitMode, weaponXml, logError: false, out var wordNum))
        {
            return new List<int>();
        }

        int wave = unitMode.curMonsterWave;
        var nWordQualityArr = GetWordQualityByNum(partner, wordNum, pitwordEntryInfo);
        var wordAttrs = GetWordAttrByQuality(weaponXml, nWordQualityArr);

        return wordAttrs;
    }

    /// <summary>
    /// 获取品质及品质对应需要生成的词条数量
    /// </summary>
    public static Dictionary<int, int> GetWordQualityNumByWave(Partner partner, FAUnitMode unitMode, DRCPNWeapon weaponXml, WeaponMgr.PityWordEntryInfo pitwordEntryInfo = null)
    {
        // Same pipeline as GetWordIdsByWave but it stops at quality counts, so a caller can see
        // how many words of each quality will be made before drawing ids.
        if (!TryGetWaveWordNum(unitMode, weaponXml, logError: false, out var wordNum))
        {
            return new Dictionary<int, int>();
        }

        return GetWordQualityByNum(partner, wordNum, pitwordEntryInfo);
    }

    private static bool TryGetWaveWordNum(FAUnitMode unitMode, DRCPNWeapon weaponXml, bool logError, out int wordNum)
    {
        wordNum = 0;
        if (unitMode == null)
        {
            // Only a null unit mode is logged; the later early returns fail quietly.
            GHGameKit.GHLog.Error($"武器词条生成：非FAUnitMode模式，weaponId={weaponXml.m_nWeaponId}");
            return false;
        }

        int wave = unitMode.curMonsterWave;
        // A negative wave or a missing game-mode config or current node means no config lookup is
        // possible.
        if (wave < 0 || unitMode.CurGMCfg == null || unitMode.CurFNode == null)
        {
            return false;
        }

        // The wave is zero-based here but the config is looked up with wave + 1, so wave 0 reads
        // the entry for wave 1, keyed also by template id and node depth.
        var attAddCfg = DRCPNMGBAttAddCfg.GetCfg(unitMode.CurGMCfg.TPId, unitMode.CurFNode.m_nDepth, wave + 1);
        if (attAddCfg == null)
        {
            return false;
        }

        // The config itself supplies a random count, so the base word number can differ on every
        // call even for the same wave.
        wordNum = attAddCfg.GetRandomWordNum();

        return true;
    }
    /// <summary>
    /// 额外词条增加
    /// </summary>
    private static int ExtraWordNumWeight(int wordNum, int[] szExtraEntryWeight)
    {
        // 计算总权重
        int totalWeight = 0;

        // Odd indices hold weights; non-positive weights are left out of the total, matching the
        // skip in the selection loop below.
        for (int i = 1; i < szExtraEntryWeight.Length; i += 2)
        {
            if (szExtraEntryWeight[i] > 0)
            {
                totalWeight += szExtraEntryWeight[i];
            }
        }

        if (totalWeight <= 0)
        {
            return wordNum;
        }

        // Picks a point in [0, totalWeight). With {0,70,1,25,2,5} the total is 100; a roll of 80
        // passes 70 and lands under 95, so 1 extra word is added.
        int roll = UnityEngine.Random.Range(0, totalWeight);
        // 权重组计算
        int accumulatedWeight = 0;
        for (int i = 0; i < szExtraEntryWeight.Length; i += 2)
        {
            // Guards a trailing unpaired element so the weight read never indexes past the array.
            if (i + 1 >= szExtraEntryWeight.Length)
                break;

            int weight = szExtraEntryWeight[i + 1];
            if (weight <= 0)
                continue;

            accumulatedWeight += weight;
            if (accumulatedWeight > roll)
            {
                return wordNum + szExtraEntryWeight[i];
            }
        }

        // 不加词条
        return wordNum;
    }
    /// <summary>
    /// 词条上限限制
    /// </summary>
    private static int ClampWordNum(int wordNum)
    {
        return wordNum > WeaponWordMaxCount ? WeaponWordMaxCount : wordNum;
    }
    /// <summary>
    /// 按品质词条数量向下筛选词条
    /// </summary>
    private static Dictionary<int, int> GetWordQualityByNum(Partner partner, int nWordNum, WeaponMgr.PityWordEntryInfo pitwordEntryInfo = null)
    {
        List<DRCPNWeaponLexicon> dataList;

        // A pity request asks for plans guaranteeing a quality and count; plans can be filtered
        // out upstream, so an empty list falls back to the ordinary plans for the same word count.
        if (pitwordEntryInfo != null)
        {
            dataList = DRCPNWeaponLexicon.GetDatasByWordNum(nWordNum, pitwordEntryInfo.pityQua, pitwordEntryInfo.pityCount);
            if (dataList.Count < 1)
            {
                // 保底方案不存在(经过封禁筛选)，以普通方案补位
                dataList = DRCPNWeaponLexicon.GetDatasByWordNum(nWordNum);
            }
        }
        else
        {
            dataList = DRCPNWeaponLexicon.GetDatasByWordNum(nWordNum);
        }

        // 计算每个方案的权重（品质影响因子存储在这里）
        Dictionary<DRCPNWeaponLexicon, int> basePowers = new();
        int totalBasePower = 0;

        // 获取品质的powerBonusOrange加成倍率
        int orangePowerBonus = partner?.m_WeaponDropBonusMgr.GetWordQuaWeight(3) ?? 1;
        int purplePowerBonus = partner?.m_WeaponDropBonusMgr.GetWordQuaWeight(4) ?? 1;
        int yellowPowerBonus = partner?.m_WeaponDropBonusMgr.GetWordQuaWeight(6) ?? 1;
        // 解锁武器灵性词条(橙，黄)
        bool bIsWeaponSpiritUnLock = TalentHelper.IsTalentUnLock(TalFun.WeaponUnLock, partner);

        foreach (var lexicon in dataList)
        {
            // Factors stack multiplicatively: a plan with weight 10 holding both purple and blue
            // words, with factors 2 and 3, ends at 60.
            int totalPower = lexicon.m_nWeight;  // 词条基础权值
            if (lexicon.m_nOrange > 0)//如果包含橙色词条，则计算橙色权重加成，未解锁时赋0
            {
                if (bIsWeaponSpiritUnLock)
                {
                    totalPower *= yellowPowerBonus;
                    // Applied after the orange-plan factor so the partner's orange-weight effect
                    // works on the already-scaled value.
                    totalPower = ApplyOrangeLexiconWeight(partner, lexicon, totalPower);
                }
                else
                {
                    totalPower = 0;
                }
            }
            if (lexicon.m_nPurple > 0)//如果包含紫色词条，则计算紫色权重加成
            {
                totalPower *= purplePowerBonus;
            }
            if (lexicon.m_nBlue > 0)//如果包含蓝色词条，则计算蓝色权重加成
            {
                totalPower *= orangePowerBonus;
            }
            basePowers[lexicon] = totalPower;
            totalBasePower += totalPower;
        }

        // Cumulative weighted pick: weights 10, 0, 30 give a total of 40; a roll of 25 misses 10,
        // stays at 10, and lands in the third plan. If every weight is 0, the roll is 0 and
        // cumulative never exceeds it, so the result is empty.
        int nRoll = UnityEngine.Random.Range(0, totalBasePower);
        int cumulative = 0;
        Dictionary<int, int> nWordQualityArr = new Dictionary<int, int>();
        foreach (var (lexicon, weight) in basePowers)
        {
            cumulative += weight;
            if (nRoll < cumulative)
            {
                // Plan columns are renamed to level keys: blue becomes GREEN, purple becomes RED
                // and orange becomes GOLD. Zero counts are omitted, so the dictionary only holds
                // qualities that will be drawn.
                if (lexicon.m_nBlue > 0)
                    nWordQualityArr[(int)JalveDex.CSWeaponLevel.GREEN] = lexicon.m_nBlue;
                if (lexicon.m_nPurple > 0)
                    nWordQualityArr[(int)JalveDex.CSWeaponLevel.RED] = lexicon.m_nPurple;
                if (lexicon.m_nOrange > 0)
                    nWordQualityArr[(int)JalveDex.CSWeaponLevel.GOLD] = lexicon.m_nOrange;
                break;
            }
        }

        return nWordQualityArr;
    }

    /// <summary>
    /// 将每个品质的词条数量转换成具体的词条
    /// </summary>
    public static List<int> GetWordAttrByQuality(DRCPNWeapon weaponXml, Dictionary<int, int> nWordQualityArr)
    {
        List<int> nWordAttrArr = new List<int>();
        // 读入表格中的禁用词条组
        var bannedVocabGroups = weaponXml.m_bannedVocabGroups.Select(group => group.ToList()).ToList();

        // 读入表格中的权重池
        Dictionary<int, int> blueLexiconDic = IDWeightPairs(weaponXml.m_blueWeapLexicon, out int blueTotalWeight);
        Dictionary<int, int> purpleLexiconDic = IDWeightPairs(weaponXml.m_purpleWeapLexicon, out int purpleTotalWeight);
        Dictionary<int, int> orangeLexiconDic = IDWeightPairs(weaponXml.m_orangeWeapLexicon, out int orangeTotalWeight);

        foreach (var (nWordQua, nWordQuaNum) in nWordQualityArr)
        {
            for (int i = 0; i < nWordQuaNum; i++)
            {
                int nWordAttr = 0;
                switch (nWordQua)
                {
                    case (int)JalveDex.CSWeaponLevel.GREEN:
                        // Draws without replacement: the drawn id leaves its pool and its weight
                        // leaves the total, so the same id cannot appear twice.
                        nWordAttr = ExtractWord(ref blueLexiconDic, ref blueTotalWeight);
                        break;
                    case (int)JalveDex.CSWeaponLevel.RED:
                        nWordAttr = ExtractWord(ref purpleLexiconDic, ref purpleTotalWeight);
                        break;
                    case (int)JalveDex.CSWeaponLevel.GOLD:
                        nWordAttr = ExtractWord(ref orangeLexiconDic, ref orangeTotalWeight);
                        break;
                }

                // An exhausted pool yields -1 and is skipped, so the result can hold fewer ids
                // than requested.
                if (nWordAttr < 0)
                {
                    continue;
                }
                nWordAttrArr.Add(nWordAttr);

                // 筛选出所有包含 nWordAttr 的词条组
                var matchingGroups = bannedVocabGroups.ToList()
                    .Where(bannedVocabGroup => bannedVocabGroup.Contains(nWordAttr))
                    .ToList();

                // For the group {11,12}, drawing 11 leaves {12}, so 12 is banned. For {11,12,13},
                // one draw leaves two ids and nothing is banned yet.
                foreach (var bannedVocabGroup in matchingGroups)
                {
                    // 然后将 nWordAttr 移除
                    bannedVocabGroup.Remove(nWordAttr);

                    // 如果移除后词条组还有 1 个词条，那该词条将被禁用
                    if (bannedVocabGroup.Count == 1)
                    {
                        // The last remaining id is removed from the first pool that holds it,
                        // checking blue, then purple, then orange, and its weight is taken from
                        // that pool's total so later rolls stay in range.
                        int wordIdToBan = bannedVocabGroup.First();

                        // 根据词条ID找到所属的品质词典，并移除词条
                        if (blueLexiconDic.Remove(wordIdToBan, out int removedWeight))
                            blueTotalWeight -= removedWeight;
                        else if (purpleLexiconDic.Remove(wordIdToBan, out removedWeight))
                            purpleTotalWeight -= removedWeight;
                        else if (orangeLexiconDic.Remove(wordIdToBan, out removedWeight))
                            orangeTotalWeight -= removedWeight;

                        // 这里便移除词条
                        bannedVocabGroups.Remove(bannedVocabGroup);
                    }
                }
            }
        }

        return nWordAttrArr;
    }

    // 读入禁用词条组与各品质词条池，返回禁用词条组
    private static List<List<int>> InitLexiconData(
    DRCPNWeapon weaponXml,
    out Dictionary<int, int> blueLexiconDic, out int blueTotalWeight,
    out Dictionary<int, int> purpleLexiconDic, out int purpleTotalWeight,
    out Dictionary<int, int> orangeLexiconDic, out int orangeTotalWeight)
    {
        // 读入表格中的禁用词条组
        var bannedVocabGroups = weaponXml.m_bannedVocabGroups.Select(group => group.ToList()).ToList();
        // 读入表格中的权重池
        blueLexiconDic = IDWeightPairs(weaponXml.m_blueWeapLexicon, out blueTotalWeight);
        // Builds the same pools and group copies as GetWordAttrByQuality, for the etching path,
        // where owned words are handled first.
        purpleLexiconDic = IDWeightPairs(weaponXml.m_purpleWeapLexicon, out purpleTotalWeight);
        orangeLexiconDic = IDWeightPairs(weaponXml.m_orangeWeapLexicon, out orangeTotalWeight);

        return bannedVocabGroups;
    }

    /// <summary>
    /// 处理已有词条与禁用组
    /// </summary>
    private static void ProcessExistingWordsAndBannedGroups(
        IReadOnlyDictionary<int, int> rougeIds,
        List<List<int>> bannedVocabGroups,
        ref Dictionary<int, int> blueLexiconDic, ref int blueTotalWeight,
        ref Dictionary<int, int> purpleLexiconDic, ref int purpleTotalWeight,
        ref Dictionary<int, int> orangeLexiconDic, ref int orangeTotalWeight)
    {
        // 移除已拥有的词条
        foreach (var wordId in rougeIds.Keys)
        {
            // Owned words leave whichever pool holds them first, so an etched word can never
            // repeat an existing one.
            if (blueLexiconDic.Remove(wordId, out int removedWeight))
                blueTotalWeight -= removedWeight;
            else if (purpleLexiconDic.Remove(wordId, out removedWeight))
                purpleTotalWeight -= removedWeight;
            else if (orangeLexiconDic.Remove(wordId, out removedWeight))
                orangeTotalWeight -= removedWeight;
        }

        // 处理品质内部互斥词条（封禁）
        foreach (var wordId in rougeIds.Keys)
        {
            // 筛选出所有包含该词条的词条组
            var matchingGroups = bannedVocabGroups.ToList()
                .Where(bannedVocabGroup => bannedVocabGroup.Contains(wordId))
                .ToList();

            // Exclusion is applied for each owned word in turn, with the same group rule as fresh
            // generation: once a group is reduced to one id, that id is banned.
            foreach (var bannedVocabGroup in matchingGroups)
            {
                // 然后将该词条移除
                bannedVocabGroup.Remove(wordId);

                // 如果移除后词条组还有 1 个词条，那该词条将被禁用
                if (bannedVocabGroup.Count == 1)
                {
                    int wordIdToBan = bannedVocabGroup.First();

                    // 根据词条ID找到所属的品质词典，并移除词条
                    if (blueLexiconDic.Remove(wordIdToBan, out int removedWeight))
                        blueTotalWeight -= removedWeight;
                    else if (purpleLexiconDic.Remove(wordIdToBan, out removedWeight))
                        purpleTotalWeight -= removedWeight;
                    else if (orangeLexiconDic.Remove(wordIdToBan, out removedWeight))
                        orangeTotalWeight -= removedWeight;

                    // 移除词条
                    bannedVocabGroups.Remove(bannedVocabGroup);
                }
            }
        }
    }

    /// <summary>
    /// 从词条池中提取词条（包含后续处理）
    /// </summary>
    private static int ExtractWord(ref Dictionary<int, int> lexiconDic, ref int totalWeight)
    {
        // Returns -1 for a null or empty pool or a non-positive total; callers treat -1 as "no
        // word available".
        if (lexiconDic == null || lexiconDic.Count == 0 || totalWeight <= 0)
            return -1;

        int nWordAttr = GetRandomIdByIdWeightDic(lexiconDic, totalWeight);
        // Ids of 0 or below count as failure as well, so they cannot be returned as words.
        if (nWordAttr <= 0)
            return -1;

        // Removing the drawn id and subtracting its weight keeps totalWeight equal to the sum of
        // what remains, which GetRandomIdByIdWeightDic depends on.
        if (lexiconDic.Remove(nWordAttr, out int removedWeight))
        {
            totalWeight -= removedWeight;
            return nWordAttr;
        }
        return -1;
    }
    // 按照权重随机
    private static int GetRandomIdByIdWeightDic(Dictionary<int, int> dic, int totalWeight)
    {
        // With {101:5, 102:15} and a total of 20, a roll of 7 is not below 5 but is below 20, so
        // 102 is returned. The -1 result is reached only if the roll is not below the summed
        // values.
        int randomValue = UnityEngine.Random.Range(0, totalWeight);
        int currentWeight = 0;

        foreach (var kv in dic)
        {
            currentWeight += kv.Value;
            if (randomValue < currentWeight)
            {
                return kv.Key;
            }
        }
        return -1;
    }
    // ID权重对转字典，返回总权重
    private static Dictionary<int, int> IDWeightPairs(int[] idWeightArray, out int totalWeight)
    {
        Dictionary<int, int> result = new Dictionary<int, int>();
        totalWeight = 0;
        // Reads [id, weight] pairs and ignores a trailing unpaired element. A repeated id keeps
        // only its later weight in the dictionary, while both weights are added to the total.
        for (int i = 1; i < idWeightArray.Length; i += 2)
        {
            int key = idWeightArray[i - 1];
            int value = idWeightArray[i];
            result[key] = value;
            totalWeight += value;
        }
        return result;
    }







    /// <summary>
    /// 获得一个蚀刻品质的词条(概率）
    /// </summary>
    public static int GetEtchIngWord(WeaponItemData weaponItemData, ref int newQa)
    {
        // Forwards a null partner, so orange-weight effects are not applied on this path.
        return GetEtchIngWord(null, weaponItemData, ref newQa);
    }

    /// <summary>
    /// 获得一个蚀刻品质的词条(概率）
    /// </summary>
    public static int GetEtchIngWord(Partner partner, WeaponItemData weaponItemData, ref int newQa)
    {
        IReadOnlyDictionary<int, int> rougeIds = weaponItemData.GetWordEntries();
        Dictionary<int, int> qaCountDic = new();
        // TryAdd stores 1 on the first sight of a quality and filters it out; only repeats reach
        // the loop body and increment. For owned qualities {GREEN, GREEN, RED}, this gives GREEN=2
        // and RED=1.
        foreach (var qa in rougeIds.Values.Where(qa => !qaCountDic.TryAdd(qa, 1)))
        {
            qaCountDic[qa]++;
        }
        // Plans are fetched for one more word than the weapon already has, so each candidate
        // describes the weapon after etching.
        List<DRCPNWeaponLexicon> dataList = DRCPNWeaponLexicon.GetDatasByWordNum(rougeIds.Count + 1);//不会返回综合方案
        int totalPower = 0;
        Dictionary<DRCPNWeaponLexicon, int> validLexiconMap = new();
        Dictionary<DRCPNWeaponLexicon, int> dicLexiconPowers = new();

        bool bIsYellowUnLock = TalentHelper.IsTalentUnLock(TalFun.WeaponUnLock, partner);

        foreach (var lexicon in dataList)
        {
            // A plan qualifies when it exceeds the owned count by exactly one in a quality,
            // checked in the order blue, purple, orange. With owned GREEN=2 and RED=1, a plan of
            // blue 3 and purple 1 adds GREEN, and a plan of blue 2 and purple 2 adds RED.
            if (lexicon.m_nBlue - qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.GREEN, 0) == 1)
            {
                validLexiconMap.Add(lexicon, (int)JalveDex.CSWeaponLevel.GREEN);
                dicLexiconPowers[lexicon] = ApplyOrangeLexiconWeight(partner, lexicon, lexicon.m_nWeight);
                totalPower += dicLexiconPowers[lexicon];
            }
            else if (lexicon.m_nPurple - qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.RED, 0) == 1)
            {
                validLexiconMap.Add(lexicon, (int)JalveDex.CSWeaponLevel.RED);
                dicLexiconPowers[lexicon] = ApplyOrangeLexiconWeight(partner, lexicon, lexicon.m_nWeight);
                totalPower += dicLexiconPowers[lexicon];
            }
            else if (lexicon.m_nOrange - qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.GOLD, 0) == 1 && bIsYellowUnLock)
            {
                validLexiconMap.Add(lexicon, (int)JalveDex.CSWeaponLevel.GOLD);
                dicLexiconPowers[lexicon] = ApplyOrangeLexiconWeight(partner, lexicon, lexicon.m_nWeight);
                totalPower += dicLexiconPowers[lexicon];
            }
        }
        // No qualifying plan, or all of them weighing zero, is logged with the owned counts and
        // returns -1.
        if (totalPower <= 0)
        {
            GHGameKit.GHLog.Error($"Weapon lexicon weight is zero. " +
                $"BLUE({qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.GREEN, 0)})" +
                $"PURPLE({qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.RED, 0)})" +
                $"YELLOW({qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.GOLD, 0)})");
            return -1;
        }

        // Subtractive pick: with weights 10 and 30, a roll of 12 leaves 2 after the first plan and
        // goes to -28 after the second, which is chosen. A roll of 0 always takes the first plan.
        int nRoll = UnityEngine.Random.Range(0, totalPower);
        foreach (var kv in validLexiconMap)
        {
            nRoll -= dicLexiconPowers.GetValueOrDefault(kv.Key, kv.Key.m_nWeight);
            if (nRoll <= 0)
            {
                newQa = kv.Value;

                break;
            }
        }
        // Relies on the caller passing newQa as -1, so that an unchanged value means no plan was
        // chosen.
        if (newQa == -1)
        {
            GHGameKit.GHLog.Error($"策划：武器词条方案找不到可蚀刻方案，" +
                $"BLUE({qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.GREEN, 0)})" +
                $"PURPLE({qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.RED, 0)})" +
                $"YELLOW({qaCountDic.GetValueOrDefault((int)JalveDex.CSWeaponLevel.GOLD, 0)})");
            return -1;
        }

        // The quality is settled before any id is drawn; an empty pool at this point is reported
        // as a configuration problem, not retried with another quality.
        int newWord = GetNoRepeatWord(rougeIds, newQa, weaponItemData.weaponXml);
        if (newWord == -1)
        {
            string wordList = rougeIds.Keys.Aggregate("", (current, id) => current + $"{id},");
            GHGameKit.GHLog.Error($"策划：武器{weaponItemData.weaponXml.Id},词条组{wordList}添加品质{newQa},找不到可用词条");
            return -1;
        }

        return newWord;
    }

    private static int ApplyOrangeLexiconWeight(Partner partner, DRCPNWeaponLexicon lexicon, int baseWeight)
    {
        // Only plans with orange words, for partners that have the word-entry effect manager, are
        // rescaled; every other case keeps the base weight.
        if (partner?.m_wordEntryComEffMgr == null || lexicon == null || lexicon.m_nOrange <= 0)
        {
            return baseWeight;
        }

        return partner.m_wordEntryComEffMgr.ApplyWeaponOrangeLexiconWeight(baseWeight);
    }

    private static int GetNoRepeatWord(IReadOnlyDictionary<int, int> rougeIds, int newQa, DRCPNWeapon weaponXml)
    {
        // Fresh pools are built per call, then trimmed by owned words and exclusion groups before
        // the single draw.
        var bannedVocabGroups = InitLexiconData(weaponXml,
            out Dictionary<int, int> blueLexiconDic, out int blueTotalWeight,
            out Dictionary<int, int> purpleLexiconDic, out int purpleTotalWeight,
            out Dictionary<int, int> orangeLexiconDic, out int orangeTotalWeight);

        ProcessExistingWordsAndBannedGroups(rougeIds, bannedVocabGroups,
            ref blueLexiconDic, ref blueTotalWeight,
            ref purpleLexiconDic, ref purpleTotalWeight,
            ref orangeLexiconDic, ref orangeTotalWeight);

        int nWordAttr = -1;
        // Any quality other than GREEN, RED or GOLD leaves -1, which GetEtchIngWord reports as no
        // usable word.
        switch (newQa)
        {
            case (int)JalveDex.CSWeaponLevel.GREEN:
                nWordAttr = ExtractWord(ref blueLexiconDic, ref blueTotalWeight);
                break;
            case (int)JalveDex.CSWeaponLevel.RED:
                nWordAttr = ExtractWord(ref purpleLexiconDic, ref purpleTotalWeight);
                break;
            case (int)JalveDex.CSWeaponLevel.GOLD:
                nWordAttr = ExtractWord(ref orangeLexiconDic, ref orangeTotalWeight);
                break;
        }

        return nWordAttr;
    }

    /// <summary>
    /// 重Roll生成替换词条：从武器词条池中按品质权重抽取一条新词条，不修改库存
    /// </summary>
    /// <param name="weaponXml">武器csv配置</param>
    /// <param name="targetQuality">新词条品质（蓝、紫、橙）</param>
    /// <param name="sameTierBannedWordIds">同品质已占用的词条ID，会临时从词池移除保证不重复</param>
    /// <returns>成功返回新词条ID，失败返回-1</returns>
    public static int RollReplacementWordAffix(DRCPNWeapon weaponXml, int targetQuality, ICollection<int> sameTierBannedWordIds)
    {
        Dictionary<int, int> lexiconDic;
        int totalWeight;

        // GOLD and YELLOW both draw from the orange pool; any other quality returns -1 before a
        // pool is built.
        switch (targetQuality)
        {
            case (int)JalveDex.CSWeaponLevel.GREEN:
                lexiconDic = IDWeightPairs(weaponXml.m_blueWeapLexicon, out totalWeight);
                break;
            case (int)JalveDex.CSWeaponLevel.RED:
                lexiconDic = IDWeightPairs(weaponXml.m_purpleWeapLexicon, out totalWeight);
                break;
            case (int)JalveDex.CSWeaponLevel.GOLD:
            case (int)JalveDex.CSWeaponLevel.YELLOW:
                lexiconDic = IDWeightPairs(weaponXml.m_orangeWeapLexicon, out totalWeight);
                break;
            default:
                return -1;
        }

        if (sameTierBannedWordIds != null)
        {
            // Only the listed ids are removed: exclusion groups are not applied here, and ids of 0
            // or below are skipped.
            foreach (int wordId in sameTierBannedWordIds)
            {
                if (wordId <= 0)
                {
                    continue;
                }

                if (lexiconDic.Remove(wordId, out int removedWeight))
                {
                    totalWeight -= removedWeight;
                }
            }
        }

        // The pool is local to this call, so the draw removes nothing from the configuration or
        // from any stored weapon data.
        return ExtractWord(ref lexiconDic, ref totalWeight);
    }
}
