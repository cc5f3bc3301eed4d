/*
 * On trigger, starts a flash of distance Value through the behavior data. It skips the flash if
 * the fighter is already within attack range of y = -4.2, the same test
 * CON_MonsterHasReachedTarget uses.
 */
namespace GameHotfix.Game
{
    /// <summary>
    /// 突进
    /// </summary>
    public class FlashBuffAction : BuffActionBase
    {
        public FlashBuffAction(FighterUnit unit) : base(unit)
        {
        }

        protected override void OnBuffTrigger()
        {
            if (CannotFlash()) return;
            _fighter.BehaviorData.SetFlash(true, _buffData.Value);
        }

        private bool CannotFlash()
        {
            float axis = -4.2f;
            return _fighter.Pos.y - axis <= _fighter.FighterData.GetAttackRange();
        }
    }
}
