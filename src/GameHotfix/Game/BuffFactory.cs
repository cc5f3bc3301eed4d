/*
 * Maps a buff's numeric BuffType from config to a new buff action bound to the given fighter,
 * creating a new object on every call.
 */
namespace GameHotfix.Game
{
    public static class BuffFactory
    {
        public static BuffActionBase CreateBuffAction(BuffData data, FighterUnit fighter)
        {
            // Any BuffType outside 1 to 8 matches no case, so the method returns null and callers
            // must handle that.
            BuffActionBase buffAction = null;

            // data must not be null, since its BuffType is read without a check.
            switch (data.BuffType)
            {
                // 属性提升
                case 1:
                    buffAction = new AttributeBuffAction(fighter);
                    break;
                // 属性减弱
                case 2:
                    buffAction = new AttributeDeBuffAction(fighter);
                    break;
                // 死亡触发Buff
                case 3:
                    buffAction = new DeathTriggerBuffAction(fighter);
                    break;
                case 4:
                    buffAction = new TreatmentAllFriendlyUnit(fighter);
                    break;
                case 5:
                    buffAction = new ShieldBuffAction(fighter);
                    break;
                case 6:
                    buffAction = new SummonBuffAction(fighter);
                    break;  
                case 7:
                    buffAction = new FlashBuffAction(fighter);
                    break;
                case 8:
                    buffAction = new RoundAttributeBuffAction(fighter);
                    break;
            }
            return buffAction;
        }
    }
}
