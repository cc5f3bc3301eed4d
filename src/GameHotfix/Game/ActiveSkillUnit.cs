/*
 * Serializable record of one active skill: its ID, level, type and status. The three-argument
 * constructor defaults the level to 1 and leaves Status at its default.
 */
using System;
using UnityEngine;

namespace GameHotfix.Game
{
    [Serializable]
    public class ActiveSkillUnit
    {
        public int ID;
        public int Level;
        public ActiveSkillType Type;
        public ActiveSkillStatus Status;

        public ActiveSkillUnit()
        {
            
        }

        public ActiveSkillUnit(int id, ActiveSkillType type, int lv = 1)
        {
            ID = id;
            Type = type;
            Level = lv;
        }
    }
}
