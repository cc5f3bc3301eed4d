/*
 * Spawns one wave from its list of spawn entries. ChangeRound loads the wave and resets the clock,
 * and Start loads entry 0. Each time the clock passes an entry's RefreshTime, that entry's
 * monsters are created and the next entry is loaded. The wave ends when every entry has spawned or
 * RoundTotalTime is reached, whichever comes first, and OnRoundEndAction is then invoked.
 */
using System;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class NormalCreator : CreatorBase
    {
        //分轮次 已刷新怪物数量
        private int _currentIndex;

        private RoundMonsterData _roundMonster;

        private MonsterCreateData _currentMonsterCreateData;

        public bool IsRoundTimeOver => _isRoundTimeOver;
        public Action OnRoundEndAction; 

        public void ChangeRound(RoundMonsterData data)
        {
            _roundMonster = data;
            _currentIndex = 0;
            _maxRound = _roundMonster.RoundMonsterCreateData.Count;
            _currentRound = _roundMonster.RoundIndex;
            _roundTotalTime = _roundMonster.RoundTotalTime;
            _isRoundTimeOver = false;
            _runningRoundTime = 0f;
        }


        public override void Start()
        {
            PairRefreshRoundData();
            base.Start();
        }

        private void PairRefreshRoundData()
        {
            _currentMonsterCreateData = _roundMonster.RoundMonsterCreateData[_currentIndex];
            SetData(_currentMonsterCreateData.RefreshConfigId, _currentMonsterCreateData.RefreshTime);
        }
        
        protected override void OnCreateTrigger()
        {
            CreateMonster(_currentMonsterCreateData.RefreshConfigId);
            _currentIndex++;
            if (_currentIndex >= _maxRound)
            {
                // OnRoundEnd sets _isRoundTimeOver, which stops the base clock, so the end action
                // runs once per wave even when both end conditions meet in the same frame.
                OnRoundEnd();
                return;
            }
            PairRefreshRoundData();
        }
        protected override void OnRoundEnd()
        {
            _isRoundTimeOver = true;
            OnRoundEndAction?.Invoke();
            base.OnRoundEnd();
        }

        protected override void OnDispose()
        {
            OnRoundEndAction = null;
            _roundMonster = null;
            _currentMonsterCreateData = null;
            base.OnDispose();
        }
    }
}
