/*
 * Builds a fresh behaviour tree for each fighter, choosing the branch layout from the fighter's
 * UnitType. The root is a prioritized selector whose children are added in a fixed order, so
 * reordering the AddChild calls changes which behaviour is listed first. Unit types other than
 * Monster and Hero get a root with no children.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public static class BehaviourFactory
    {
        public static BTAction CreateBehaviorTree(FighterUnit fighter)
        {
            BTAction root = new BTActionPrioritizedSelector();
            switch (fighter.UnitType)
            {
                case UnitType.Monster:
                    // The same precondition instances gate both the Or node of the nested selector
                    // and its child actions, so one object answers both checks.
                    var hitBackPrecondition = new CON_HitBackPrecondition();
                    var vertigoPrecondition = new CON_HasVertigoPrecondition();
                    
                    // Monster order is death, flash, hit-back or vertigo, then skill or twining,
                    // then movement, and finally idle, which has no precondition.
                    root
                        .AddChild(new NOD_DeathAction().SetPrecondition(new CON_HasDeath()))
                        .AddChild(new NOD_FlashAction().SetPrecondition(new CON_HasFlashPrecondition()))
                        .AddChild(new BTActionPrioritizedSelector()
                        .SetPrecondition(new BTPreconditionOr(hitBackPrecondition,vertigoPrecondition))
                        .AddChild(new NOD_HitBackAction().SetPrecondition(hitBackPrecondition))
                        .AddChild(new NOD_VertigoAction().SetPrecondition(vertigoPrecondition)))
                        .AddChild(new BTActionPrioritizedSelector()
                            .SetPrecondition(new BTPreconditionOr(new CON_MonsterHasReachedTarget(), new CON_HasTwiningPrecondition()))
                            .AddChild(new NOD_MonsterSkillAction().SetPrecondition(new CON_MonsterHasReachedTarget()))
                            .AddChild(new NOD_TwiningAction().SetPrecondition(new CON_HasTwiningPrecondition())))
                        .AddChild(new BTActionSequence()
                            .SetPrecondition(new CON_HasMoving())
                            .AddChild(new NOD_MoveAction()))
                        .AddChild(new NOD_MonsterIdleAction());
                    break;
                case UnitType.Hero:
                    // Heroes get no movement or control branches; only death, skill and idle are
                    // added.
                    root
                        .AddChild(new NOD_DeathAction().SetPrecondition(new CON_HasDeath()))
                        .AddChild(new NOD_SkillAction().SetPrecondition(new CON_HasReachedTarget()))
                        .AddChild(new NOD_IdleAction());
                    break;
            }
            return root;
        }
    }
}
