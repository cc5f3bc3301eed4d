/*
 * Makes the fighter immune to debuffs when the buff fires and lifts the immunity on disposal.
 */
namespace GameHotfix.Game
{
    /// <summary>
    /// 护盾,免疫减益
    /// </summary>
    public class ShieldBuffAction : BuffActionBase
    {
        public ShieldBuffAction(FighterUnit unit) : base(unit)
        {
        }

        protected override void OnBuffTrigger()
        {
            AddEffect();
            _fighter?.FighterData.SetImmunityDeBuff(true);
        }

        protected override void OnDispose()
        {
            // Has to run before base.OnDispose, which sets _fighter to null.
            _fighter?.FighterData.SetImmunityDeBuff(false);
            base.OnDispose();
        }
    }
}
