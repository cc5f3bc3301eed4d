/*
 * Shows a sprite health bar over a fighter and throttles its damage reports into events. The
 * constructor starts an asynchronous prefab load; until it finishes, OnUpdate does nothing while
 * DoDamage keeps queuing reports. Each frame OnUpdate resizes the bar from current and max HP and
 * releases at most one queued report per 0.2 seconds.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class HpBar
    {
        private Transform _transform;
        private readonly FighterUnit _fightUnit;
        private SpriteRenderer _barLen;
        private SpriteRenderer _bar;
        private GameObject _hpObject;
        private bool _isInitialed;
        private float _reportGapTime;
        private readonly Queue<DamageReport> _reports = new Queue<DamageReport>();

        public HpBar(FighterUnit unit)
        {
            _fightUnit = unit;
            _isInitialed = false;
            Init();
        }

        /// <summary>
        /// async void, so the constructor does not wait; if the load returns null the bar stays
        /// uninitialised for good.
        /// </summary>
        private async void Init()
        {
            bool isBoss = _fightUnit.GetUnitData<MonsterData>().IsBoss;
            string res = isBoss ? "Model/hpBarBoss.prefab" : "Model/hpBar.prefab";
            _hpObject = await ResourceManager.ConstructObjAsync(res);
            if (_hpObject != null)
            {
                _hpObject.SetActive(true);
                _transform = _hpObject.transform;
                _transform.SetParent(_fightUnit.HpBar, false);
                _transform.localPosition = Vector3.zero;
                _barLen = _transform.Find("content/barLen").GetComponent<SpriteRenderer>();
                _bar = _transform.Find("content/bar").GetComponent<SpriteRenderer>();
                _isInitialed = true;
            }
        }

        public void Dispose()
        {
            if (_hpObject == null) return;
            ResourceManager.CollectObj(_hpObject, false);
            _hpObject = null;
            _isInitialed = false;
        }

        public void DoDamage(DamageReport report)
        {
            _reports.Enqueue(report);
        }

        public void OnUpdate()
        {
            if (!_isInitialed) return;
            if (_transform && _fightUnit?.FighterData != null)
            {
                _transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                // Example: CurHp 30 of HpMax 120 gives per 0.25; with barLen 2 wide the bar
                // becomes 0.5 wide and moves to x -0.75, so with centred pivots its left edge
                // stays at -1, the left edge of barLen.
                float per = _fightUnit.FighterData.CurHp * 1f / _fightUnit.FighterData.HpMax;
                _transform.gameObject.SetActive(_fightUnit.FighterData.CurHp > 0 && per < 1f);
                float maxSize = _barLen.size.x;
                _bar.size = new Vector2(maxSize * per, _bar.size.y);
                _bar.transform.localPosition = new Vector3(maxSize * (per - 1) / 2, 0, 0);
                _reportGapTime += Time.deltaTime;

                // The gap keeps growing while the queue is empty, so the first report after a
                // quiet spell goes out at once.
                if (_reportGapTime > 0.2f && _reports.Count > 0)
                {
                    BattleModel.Instance.DispatchEvent<DamageEvent>(new DamageEvent("monsterBattleDamage",
                        _reports.Dequeue(), _transform.position));
                    _reportGapTime = 0;
                }
            }
        }
    }
}
