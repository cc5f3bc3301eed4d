/*
 * Specialises a fighter unit as a monster: it adds a health bar, flashes its mesh when hit, sorts
 * by screen height and targets the hero once close enough to a fixed line. Boss monsters also
 * broadcast their remaining HP fraction after each hit.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class Monster : FighterUnit
    {
        private HpBar _hpBar;
        private MeshRenderer _meshRenderer;
        private float _distance;
        private bool _isPlayEffect = false;

        public Monster() : base(UnitType.Monster)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            Name = "monster_" + _unitDataBase.UnitUid + "(" + _unitDataBase.ConfigId + ")";
            _hpBar = new HpBar(this);
            _meshRenderer = _modelResObject.GetComponent<MeshRenderer>();
            _meshRenderer?.material?.SetFloat("_FillPhase", 0f);
        }

        protected override void SortUnitOrderLayer()
        {
            if (_meshRenderer == null) return;
            // Lower units draw on top: Pos.y 2.35 gives -23.5, truncated to -23, while Pos.y -1.2
            // gives 12.
            _meshRenderer.sortingOrder = (int)(Pos.y * -10);
        }

        protected override string GetUnitModelPath(string modelName)
        {
            return GameResPathUtils.GetMonsterPrefab(modelName);
        }

        protected override void OnAddToStage()
        {
            _modelResObject.transform.localScale = Vector3.one * FighterData.DefaultScale;
            MonsterData data = this.GetUnitData<MonsterData>();
            // Buff IDs come as a comma-separated string and are applied with this unit as both
            // source and target; clones skip this step.
            if (data.Buffs.IsValid() && !data.IsClone)
                BattleModel.Instance.AddBuff(data.Buffs.ToListInt(','), data.UnitUid, data.UnitUid);
        }

        public override void StopMove()
        {
            BehaviorData.StopMove();
            SearchAttackTarget();
            base.StopMove();
        }

        public override void SearchAttackTarget()
        {
            // A live target is kept, so retargeting only happens once the current one dies or is
            // cleared.
            if (BehaviorData.TargetFighter != null && !BehaviorData.TargetFighter.IsDeath) return;
            const float posY = -4.2f;
            _distance = Pos.y - posY;
            // Example: at Pos.y -1.2 the distance to the line y -4.2 is 3.0, so the hero becomes
            // the target only if the attack range is at least 3.0.
            if (_distance > FighterData.GetAttackRange()) return;
            BehaviorData.SetTarget(BattleManager.Instance.Hero);
        }

        public override void RemoveByDeath()
        {
            TriggerDeathBuffAction();
            BattleModel.Instance.MonsterDead(FighterData.UnitUid);
        }

        public override void DoDamage(DamageReport report)
        {
            if (FighterData?.CurHp <= 0) return;
            base.DoDamage(report);
            _hpBar.DoDamage(report);
            PlayBiHitEffect();
            MonsterData data = this.GetUnitData<MonsterData>();
            if (!data.IsBoss) return;
            // Only bosses reach here; the fraction uses CurHp as read after base.DoDamage returns.
            float per = data.CurHp * 1f / data.HpMax;
            BattleModel.Instance.DispatchEvent("BossBattleDamage", per);
        }

        private async void PlayBiHitEffect()
        {
            // Hits landing during the 100 ms flash are ignored, so repeated hits neither stack nor
            // extend it.
            if (_isPlayEffect) return;
            _isPlayEffect = true;
            _meshRenderer.material.SetFloat("_FillPhase", 1f);
            PauseAnimation(true);
            await UniTask.Delay(100);
            _meshRenderer?.material?.SetFloat("_FillPhase", 0f);
            _isPlayEffect = false;
            PauseAnimation(false);
        }

        protected override void OnDispose()
        {
            if (_meshRenderer != null)
            {
                // Resetting before base.OnDispose keeps the model's material from being left in
                // the flashed state.
                _meshRenderer.material.SetFloat("_FillPhase", 0f);
                _meshRenderer = null;
            }

            base.OnDispose();
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            _hpBar?.OnUpdate();
        }
    }
}
