/*
 * Base for monster spawners driven by a per-round clock. OnUpdate adds frame time to
 * _runningRoundTime. Once the clock reaches the current spawn time, OnCreateTrigger runs, and a
 * warning tip may be shown shortly before. Once it reaches the round's total time, OnRoundEnd
 * runs. Subclasses feed spawn times through SetData and place monsters with CreateMonster. The
 * clock only stops when a subclass sets _isRoundTimeOver.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public abstract class CreatorBase : UpdateBase
    {
        protected int _currentRound;
        protected int _maxRound;
        
        protected float _runningRoundTime;
        protected float _roundTotalTime;
        
        private float _createMonsterTime;

        private bool _isCheckWarnMonster;
        private float _roundWarnTime;
        private int _warnType;
        
        
        //自己跑完一轮回合的时间
        protected bool _isRoundTimeOver;

        public virtual void Start()
        {
            OnInitialize();
        }

        /// <summary>
        /// The spawn time is compared with the round clock, not with the gap since the last spawn,
        /// so each call sets an absolute time within the round. A missing config keeps the previous
        /// warning settings.
        /// </summary>
        protected void SetData(int configId, float createMonsterTime)
        {
            _createMonsterTime = createMonsterTime;
            
            var configDef = ChapterMonsterRefreshConfig.Get(configId);
            if (configDef == null) return;
            _warnType = configDef.WarnType;
            _isCheckWarnMonster = _warnType != 0;
            if (_isCheckWarnMonster)
            {
                // Warns three seconds before the spawn: a spawn at 10 s warns at 7 s.
                _roundWarnTime = createMonsterTime - 3f;
            }
        }

        protected override void OnUpdate(float deltaTime)
        {
            if(_isRoundTimeOver) return;
            _runningRoundTime += deltaTime;
            // If the next spawn time is already behind the clock, it triggers on the following
            // frame.
            if (_runningRoundTime >= _createMonsterTime)
            {
                OnCreateTrigger();
            }
            CheckRoundTotalTime();
            base.OnUpdate(deltaTime);
        }
        
        protected virtual void OnCreateTrigger(){}

        private void CheckRoundTotalTime()
        {
            if(_isRoundTimeOver) return;
            if (_isCheckWarnMonster)
            {
                if (_runningRoundTime >= _roundWarnTime)
                {
                    _isCheckWarnMonster = false;
                    // Any other non-zero warn type clears the flag without showing a tip.
                    if (_warnType == 1)
                    {
                        UIEffectMgr.ShowGroupMonsterTip();                        
                    }
                    else if (_warnType == 2)
                    {
                        UIEffectMgr.ShowBossTip();                        
                    }
                }
            }
            
            if (_runningRoundTime < _roundTotalTime) return;
            OnRoundEnd();
        }
        
        protected virtual void OnRoundEnd()
        {
        }


        protected void CreateMonster(int configId)
        {
            var configDef = ChapterMonsterRefreshConfig.Get(configId);
            if (configDef == null) return;
            var monsterIdList = configDef.Monsters.ToListInt(); //总怪物列表
            // Count divided by the ID count is integer division, so the ceiling changes nothing.
            // Count 7 with 3 monster IDs gives 2 full copies of the list plus 7 % 3 = 1 randomly
            // chosen ID, 7 monsters in all.
            var repeatCount = Mathf.CeilToInt((float)(configDef.Count / monsterIdList.Count)); 
            var lastMonsterIndex = configDef.Count % monsterIdList.Count;
            
            var createMonsterIdList = new List<int>();
            
            for (int i = 0; i < repeatCount; i++)
            {
                createMonsterIdList.AddRange(monsterIdList);
            }

            for (int i = 0; i < lastMonsterIndex; i++)
            {
                var idIndex = Random.Range(0, monsterIdList.Count);
                createMonsterIdList.Add(monsterIdList[idIndex]);
            }
            
            var monsterPosIndexList = configDef.PosIndexes.ToListInt();
            int currentPosIndex = 0;
            for (int i = 0; i < createMonsterIdList.Count; i++)
            {
                var monsterId = createMonsterIdList[i];
                // Position indexes in the config start at 1. They are reused in a cycle when there
                // are more monsters than indexes.
                var posIndex = monsterPosIndexList[currentPosIndex] - 1;
                var monsterPos = BattleConst.GetMonsterPosByIndex(posIndex);
                DataModelBase<BattleModel>.Instance.AddMonster(monsterId, monsterPos, _currentRound);

                currentPosIndex++;

                if (currentPosIndex >= monsterPosIndexList.Count)
                {
                    currentPosIndex = 0;
                }
            }

        }
    }
}
