using System.Collections.Generic;
using TrueSync;

namespace JalveDex
{
    /// <summary>
    /// What a wave's bonus row does to the monsters it spawns.
    /// </summary>
    public partial class DRCPNMGBAttAddCfg
    {
        public int eleWeight = 0;	// weight of the wave when events are spread over waves
        public int m_nMWaveIndex = 0;	// the wave (1-based) the row's event goes to
        /// <summary>
        /// The orchard war's boss takes the place of the wave's first monster.
        /// </summary>
        public void ReplaceFirstCreateMonsterIdForOrchardWar(List<List<int>> szMonster, int nBossId)
        {
            if (nBossId <= 0 || szMonster == null || szMonster.Count == 0 || szMonster[0].Count == 0) return;
            szMonster[0][0] = nBossId;
        }

        /// <summary>
        /// Each monster of the wave gets the word count of the weapons it drops, drawn by weight.
        /// </summary>
        public void DistributeMonsterCTs(List<MonsterData> szMonster)
        {
            foreach (var pMonster in szMonster) pMonster.m_nWordNum = GetRandomWordNum();
        }

        /// <summary>
        /// Extra drops by monster index; the bonus rows give none beyond the monsters' own.
        /// </summary>
        public Dictionary<int, List<int[]>> GetExDropInfo(GamePlay pGamePlay, List<DRCPNMonster> szMonster, bool bUserItem)
        {
            return new Dictionary<int, List<int[]>>();
        }
    }
}
