/*
 * Names three effect kinds, valued 0 to 2 in declared order.
 */
namespace Layout.LayoutElements
{
    public enum EffectType
    {
        /// <summary>
        /// Value 0, so an unset EffectType equals this member.
        /// </summary>
        EffectGroupAll,
        EffectGroup,
        EffectConfig,
    }
}
