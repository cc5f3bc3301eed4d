/*
 * Serializable pair of an equipment slot type and a count, with an empty constructor for
 * deserializers.
 */
using System;

namespace GameHotfix.Game
{
    [Serializable]
    public class BlueData
    {
        public Equipment.SlotType Type;
        public int Num;
        public BlueData() { }
        public BlueData(Equipment.SlotType type, int num) 
        {
            Type = type;
            Num = num;
        }
    }
}
