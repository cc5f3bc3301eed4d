/*
 * Parses two config strings into per-round monster spawn lists. roundData holds one entry per
 * round separated by commas, each a set of configId|time pairs joined by underscores.
 * timeConfigData holds each round's total time, separated by '|'. Example: "101|0_102|5,103|2"
 * with "30|45" gives round 0 lasting 30 with monsters 101 at 0 and 102 at 5, and round 1 lasting
 * 45 with monster 103 at 2.
 */
using System.Collections.Generic;
using GameHotfix.Game;
using GameInit.Framework;

namespace GameHotfix.Game
{
    public class MonsterCreateData
    {
        public int Index;
        /// <summary>
        /// 怪物表格id
        /// </summary>
        public int RefreshConfigId;
        /// <summary>
        /// 创建时间 
        /// </summary>
        public float RefreshTime;
    }

    public class RoundMonsterData
    {
        /// <summary>
        /// 当前波数
        /// </summary>
        public int RoundIndex { get; private set; }
        
        /// <summary>
        /// 一波的总时间
        /// </summary>
        public float RoundTotalTime;

        /// <summary>
        /// 本波的怪物创建数据
        /// </summary>
        public List<MonsterCreateData> RoundMonsterCreateData
        {
            get;
            private set;
        }

        public static List<RoundMonsterData> CreateRoundData(string roundData, string timeConfigData)
        {
            List<RoundMonsterData> roundMonsterList = new List<RoundMonsterData>();
            // Invalid input, or a round count that differs from the time count, yields an empty
            // list rather than null.
            if(!roundData.IsValid()||!timeConfigData.IsValid())
                return roundMonsterList;

            var roundDatas = roundData.Split(',');
            var roundTimeDatas = timeConfigData.Split('|');
            if (roundDatas.Length != roundTimeDatas.Length)
                return roundMonsterList;
            
            for (int i = 0; i < roundDatas.Length; i++)
            {
                var monsterRoundData = new RoundMonsterData()
                    { RoundIndex = i, RoundMonsterCreateData = new List<MonsterCreateData>() };
                
                // TryParse leaves 0 when a value does not parse, so a bad entry becomes time 0 or
                // config id 0 instead of failing.
                float.TryParse(roundTimeDatas[i], out monsterRoundData.RoundTotalTime);
                roundMonsterList.Add(monsterRoundData);
                
                var monsterCreateData = roundDatas[i].Split('_');
                if (monsterCreateData.Length == 0)
                    continue;

                for (int m = 0; m < monsterCreateData.Length; m++)
                {
                    var monsterCreateSingle = monsterCreateData[m].Split('|');
                    // Pairs without exactly two parts are skipped, but the round itself is still
                    // kept.
                    if(monsterCreateSingle.Length != 2)
                        continue;

                    // Index records the round index, the same value as RoundIndex.
                    var singleMonsterData = new MonsterCreateData()
                    {
                        Index = i

                    };
                    
                    int.TryParse( monsterCreateSingle[0], out singleMonsterData.RefreshConfigId);
                    float.TryParse(monsterCreateSingle[1], out singleMonsterData.RefreshTime);
                    
                    monsterRoundData.RoundMonsterCreateData.Add(singleMonsterData);

                }
                
            }

            return roundMonsterList;
        }
    }
}
