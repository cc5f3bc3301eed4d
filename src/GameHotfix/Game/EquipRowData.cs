/*
 * Holds an ordered row of equipment and blueprints. Items are appended in order and read back by
 * index, and an index past the end gives null. AddEmpty marks the row as blank and returns it for
 * chaining.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class EquipRowData
    {
        public bool IsEmpty;
        private List<Equipment> equips = new List<Equipment>();
        private List<Blueprint> blues = new List<Blueprint>();

        public EquipRowData AddEmpty()
        {
            IsEmpty = true;
            return this;
        }
        
        public void AddEquip(Equipment equip)
        {
            equips.Add(equip);
        }
        
        public void AddBlue(Blueprint blue)
        {
            blues.Add(blue);
        }

        public Equipment GetEquip(int idx)
        {
            // Gives null rather than throwing when idx is at or past the end; idx 2 on a row of
            // two equips returns null.
            if (idx+1 > equips.Count)
            {
                return null;
            }

            return equips[idx];
        }
        
        public Blueprint GetBlue(int idx)
        {
            if (idx+1 > blues.Count)
            {
                return null;
            }

            return blues[idx];
        }
    }
    
}
