/*
 * Maps an integer effect ID to a newly constructed JalveDex word-effect object, returned as its
 * BaseWordEffectItem base type. The class holds no state, and its one static method has no
 * required call order.
 */
namespace RougeSkill
{
    public class RougeFuncItem
    {
        /// <summary>
        /// Each call constructs a new instance, so two calls with the same ID never return the same
        /// object. For example, GetWordEffectItem(3102) yields a fresh WordEffect_3102 every time,
        /// and callers that need to share one effect must keep the returned reference themselves.
        /// </summary>
        public static JalveDex.BaseWordEffectItem GetWordEffectItem(int nID)
        {
            // The recognised IDs are not contiguous: they fall in the runs 1001–1009, 2001–2005,
            // 3001–3006, 3101–3105, 3201–3203, 3301–3303 and 5001–5002. An ID between runs, such
            // as 1010 or 3007, goes to the default branch.
            switch (nID)
            {
                // A new effect class needs its own case here; a class with no case can never be
                // produced by this method.
                case 1001:
                    return new JalveDex.WordEffect_1001();
                case 1002:
                    return new JalveDex.WordEffect_1002();
                case 1003:
                    return new JalveDex.WordEffect_1003();
                case 1004:
                    return new JalveDex.WordEffect_1004();
                case 1005:
                    return new JalveDex.WordEffect_1005();
                case 1006:
                    return new JalveDex.WordEffect_1006();
                case 1007:
                    return new JalveDex.WordEffect_1007();
                case 1008:
                    return new JalveDex.WordEffect_1008();
                case 1009:
                    return new JalveDex.WordEffect_1009();
                case 2001:
                    return new JalveDex.WordEffect_2001();
                case 2002:
                    return new JalveDex.WordEffect_2002();
                case 2003:
                    return new JalveDex.WordEffect_2003();
                case 2004:
                    return new JalveDex.WordEffect_2004();
                case 2005:
                    return new JalveDex.WordEffect_2005();
                case 3001:
                    return new JalveDex.WordEffect_3001();
                case 3002:
                    return new JalveDex.WordEffect_3002();
                case 3003:
                    return new JalveDex.WordEffect_3003();
                case 3004:
                    return new JalveDex.WordEffect_3004();
                case 3005:
                    return new JalveDex.WordEffect_3005();
                case 3006:
                    return new JalveDex.WordEffect_3006();
                case 3101:
                    return new JalveDex.WordEffect_3101();
                case 3102:
                    return new JalveDex.WordEffect_3102();
                case 3103:
                    return new JalveDex.WordEffect_3103();
                case 3104:
                    return new JalveDex.WordEffect_3104();
                case 3105:
                    return new JalveDex.WordEffect_3105();
                case 3201:
                    return new JalveDex.WordEffect_3201();
                case 3202:
                    return new JalveDex.WordEffect_3202();
                case 3203:
                    return new JalveDex.WordEffect_3203();
                case 3301:
                    return new JalveDex.WordEffect_3301();
                case 3302:
                    return new JalveDex.WordEffect_3302();
                case 3303:
                    return new JalveDex.WordEffect_3303();
                case 5001:
                    return new JalveDex.WordEffect_5001();
                case 5002:
                    return new JalveDex.WordEffect_5002();
                // Any unlisted ID, including zero and negative values, returns null rather than
                // throwing, so callers must check the result before using it.
                default:
                    return null;
            }
        }
    }
}
