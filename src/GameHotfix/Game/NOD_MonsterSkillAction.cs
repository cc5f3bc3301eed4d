/*
 * Monster attack leaf. On entry it plays the attack animation, builds a skill action from the
 * fighter's SkillData and casts it. It then ticks that action until the attack interval runs out.
 * The interval outlives an exit, so re-entering early skips the cast and only waits out the
 * remaining time.
 */
using GameHotfix.Framework;
using GameInit.Init;

namespace GameHotfix.Game
{
	/// <summary>
	/// 怪物普通攻击的技能节点
	/// </summary>
	public class NOD_MonsterSkillAction : BTActionLeaf
	{
		private float _attackInterval;
		protected SkillData _skillData;
		protected SkillActionBase _skillAction;
		private bool _isLoopSkill;

		protected override void OnEnter(BTWorkingData wData)
		{
			if (_attackInterval > 0.01f) return;
			base.OnEnter(wData);
			var behaviorData = wData.As<FighterBehaviorData>();
			ActionName name = ActionName.Attack;
			behaviorData.Self.PlayAction(name);
			_skillData = behaviorData.SelfData.SkillData;

			if (_skillData == null) return;
			// The AttackInterval addition acts as a percentage cut: SkillTime 2 with an addition
			// of 20 gives 2 * 80 / 100 = 1.6 seconds.
			_attackInterval = _skillData.SkillTime * (100f - behaviorData.SelfData.GetAttributeAddition(AttributeType.AttackInterval)) / 100f;
			_skillAction = SkillFactory.CreateSkillAction(_skillData);
			if (_skillAction == null) return;
			// A negative interval, for example from an addition above 100, makes the skill loop,
			// and the node keeps running until the tree leaves it.
			_isLoopSkill = _attackInterval < 0;
			OnCastSkill(behaviorData);
		}

		protected virtual void OnCastSkill(FighterBehaviorData behaviorData)
		{
			if (behaviorData.TargetFighter != null)
				_skillAction.Start(behaviorData.SelfData.UnitUid,
				                   behaviorData.TargetFighter.Pos);
			else
				_skillAction.Start(behaviorData.SelfData.UnitUid);
		}

		protected override int OnExecute(BTWorkingData wData)
		{
			var bData = wData.As<FighterBehaviorData>();
			_skillAction?.Update(bData.DeltaTime);
			if (_isLoopSkill) return BTWorkingStatus.Running;

			_attackInterval -= bData.DeltaTime;
			if (_attackInterval <= 0.01f)
			{
				return BTWorkingStatus.Success;
			}

			return BTWorkingStatus.Running;
		}


		protected override void OnExit(BTWorkingData wData, int runningStatus)
		{
			_skillAction?.Dispose();
			_skillAction = null;
			base.OnExit(wData, runningStatus);
		}

		public override void Dispose()
		{
			_skillAction?.Dispose();
			_skillAction = null;
			base.Dispose();
		}
	}
}
