/*
 * Spawn data for one normal wave, tagged FAMonster, which keeps the wave index and also hands it
 * to SetStageWaveIndex.
 */
using UnityEngine;

namespace JalveDex
{
    //普通波次刷怪数据
    public class WaveMonsterData : MonsterCreateData_Base
    {
        #region memeber property

        public int WaveIndex { get; protected set; } = -1;

        #endregion

        public WaveMonsterData(int nWave, int nCid = -1)
            : base()
        {
            m_eMonsterFrom = MonsterFrom.FAMonster;

            PlayerCid = nCid;
            WaveIndex = nWave;

            SetStageWaveIndex(nWave);
        }
    }
}
