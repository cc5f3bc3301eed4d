/*
 * Runs a chapter's waves one after another through a single NormalCreator. _currentIndex is the
 * wave being spawned and advances when its spawning ends. _showIndex is the wave shown to the
 * player and advances in CheckGameStatus. NextRound starts the next wave only when both indices
 * agree and spawning is over, and CheckGameStatus ends the battle with victory after the last
 * wave. Init must run before StartRefresh, which resets both indices and starts wave 0.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class MonsterCreatorMgr: Singleton<MonsterCreatorMgr>
    {
        private List<RoundMonsterData> _chapterRoundMonsterData;
        
        private RoundMonsterData _currentRoundMonsterData;

        private NormalCreator _normalCreator;

        private int _currentIndex;
        private int _showIndex;

        private bool _isRoundOver;
        private bool _isNextRoundWaiting;
        
        public void Init()
        {
            _normalCreator = new NormalCreator
            {
                OnRoundEndAction = OnRoundEnd
            };
            _chapterRoundMonsterData = DataModelBase<BattleModel>.Instance.ChapterRoundMonsterData;
        }

        public void NextRound()
        {
            // Only a cleared wave (all spawned, then all killed: CheckGameStatus raised _showIndex)
            // starts the next; a pick in the middle of a wave waits for the clear, one after the
            // last wave starts none.
            if (_isRoundOver || _normalCreator == null) return;
            _isNextRoundWaiting = !_normalCreator.IsRoundTimeOver || _showIndex != _currentIndex;
            if (!_isNextRoundWaiting) StartRoundMonster();
        }

        public string GetRoundShow()
        {
            // With _showIndex 1 and five waves this gives "2/5".
            return (_showIndex+1).ToString() + "/" + _chapterRoundMonsterData.Count.ToString();
        }

        public int GetBattleLevel()
        {
            return _showIndex;
        }

        private void OnRoundEnd()
        {
            _currentIndex++;
            // Once the last wave has finished spawning, _isRoundOver stops Update and NextRound;
            // _currentIndex then equals the wave count.
            if (_currentIndex >= _chapterRoundMonsterData.Count)
            {
                GameInit.Framework.Logger.LogBlue("怪物已全部刷新完！！！ 当前章节完成");
                _isRoundOver = true;
            }
            else
            {
                GameInit.Framework.Logger.LogYellow("单波怪物刷新结束, 下一波Index:" + _currentIndex);
            }
        }

        public void CheckGameStatus()
        {
            // Nothing happens while the current wave is still spawning.
            if (_normalCreator == null || !_normalCreator.IsRoundTimeOver)  return;
            if (_isRoundOver)
            {
                Singleton<BattleManager>.Instance.GamePause(true);
                DataModelBase<MapModel>.Instance.BattleSuccess();
                DialogManager.ShowVictoryDialog();
                return;
            }
            _showIndex++;
            DataModelBase<MapModel>.Instance.ChangeTopLevel(_showIndex);
            DataModelBase<BattleModel>.Instance.DispatchEvent("battleRoundChange");
            // A NextRound that had to wait is retried here now that _showIndex has caught up. With
            // wave 0 spawned, _currentIndex is 1, this call raises _showIndex to 1, and wave 1
            // starts.
            if (_isNextRoundWaiting) NextRound();
        }
        
        public int GetCurrentRound()
        {
            return _currentIndex;
        }
        
        public void StartRefresh()
        {
            _currentIndex = 0;
            _showIndex = 0;
            _isNextRoundWaiting = false;
            DataModelBase<BattleModel>.Instance.DispatchEvent("battleRoundChange");
            StartRoundMonster();

        }

        private void StartRoundMonster()
        {
            _isRoundOver = false;
            _currentRoundMonsterData = _chapterRoundMonsterData[_currentIndex];
            // ChangeRound resets the creator's clock and spawn index, so it must come before
            // Start, which loads the first spawn entry.
            _normalCreator?.ChangeRound(_currentRoundMonsterData);
            _normalCreator.Start();
        }

        public void Update(float deltaTime)
        {
            if(_isRoundOver) return;
            _normalCreator?.Update(deltaTime);
        }

        public void Dispose()
        {
            _normalCreator?.Dispose();
            _normalCreator = null;
        }
    }
}
