namespace JalveDex
{
    /// <summary>
    /// Where a monster comes from (wave, element, GM, skill call), for which player, and in which
    /// stage wave; its wave sets the monster's blood-bar scaling.
    /// </summary>
    public class MonsterCreateData_Base
    {
        public MonsterFrom m_eMonsterFrom = MonsterFrom.FAMonster;
        public int PlayerCid { get; protected set; } = -1;
        public int StageWaveIndex { get; protected set; } = 0;

        public void InitData(MonsterFrom eFrom, int nCid = -1, int nWave = -1)
        {
            m_eMonsterFrom = eFrom;
            PlayerCid = nCid;
            SetStageWaveIndex(nWave);
        }

        public void SetStageWaveIndex(int nWave)
        {
            StageWaveIndex = nWave;
        }
    }
}
