/*
 * Gives one shared, lazily created instance whose receive method takes a network ID and message
 * list and switches on the ID; the switch has no cases, so every message is ignored.
 */
using UnityEngine;
using System.Collections;

namespace JalveDex
{
    public class GameDropItemMsg
    {
        private static GameDropItemMsg m_pInst;

        public static GameDropItemMsg Inst
        {
            get
            {
                // Built on first access, so every later read of Inst returns that same object.
                if (m_pInst == null)
                {
                    m_pInst = new GameDropItemMsg();
                }

                return m_pInst;
            }
        }

        private void SendServerMsg(int nNetID, ArrayList szNetMsg)
        {

        }

        public void ReciveServerMsg(int nNetID, ArrayList szNetMsg)
        {
            switch (nNetID)
            { }

        }


    }


}//namespace JalveDex
