/*
 * Groups a fight event's condition, out-board and board parts as public interface fields, and adds
 * a static config lookup by id.
 */
using Assets.JalveDex.Scripts.Game.FightEvent.FightEventBoard;
using Assets.JalveDex.Scripts.Game.FightEvent.FightEventCondition;
using Assets.JalveDex.Scripts.Game.FightEvent.FightEventOutBoard;
using UnityEngine;

namespace Assets.JalveDex.Scripts.Game.FightEvent
{
    public class FightEvent
    {
        public IFightEventCondition FecCondition;
        public IFightEventOutBoard FecOutBoard;
        public IFightEventBoard FecBoard;
      
        static public resRougeEvent Res2BattleConfig(int nExternaID)
        {
            resRougeEvent cfg = resRougeEvent.Get(nExternaID);
            // A null lookup is logged with the id and still returned as null, so callers must
            // check the result themselves.
            if (null == cfg)
            {
                Debug.LogErrorFormat("battle rougeEventCfg err, nExternaID = {0}",
                    nExternaID);
                return null;
            }

            return cfg;
        }
    }
}
