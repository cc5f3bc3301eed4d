/*
 * Saved talent progress: one TalentUnit per learned talent, plus the current and previous talent
 * node IDs. LevelUp moves along the config's NextId chain and raises that talent's level, saving
 * every change; Clear restarts at node 1001.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    [Serializable]
    public class TalentUnit
    {
        public int ID;
        public int Level;

        public TalentUnit() { }
        public TalentUnit(int id, int lv = 1)
        {
            ID = id;
            Level = lv;
        }
    }


    [Serializable]
    public class TalentData : SerializeData
    {
        public List<TalentUnit> talents;
        public int CurTalentId;
        public int PreviousId;
        public TalentData()
        {
            talents = new List<TalentUnit>();
            CurTalentId = 1001;
            PreviousId = 0;
        }

        public void Clear()
        {
            talents.Clear();
            CurTalentId = 1001;
            PreviousId = 0;
            Save();
        }

        public void LevelUp(TalentDef cfg)
        {
            PreviousId = CurTalentId;
            CurTalentId = cfg.NextId;
            // An existing unit gains one level; a talent not yet in the list starts at level 1.
            foreach (var item in talents)
            {
                if (item.ID == cfg.TalentId)
                {
                    item.Level++;
                    Save();
                    return;
                }
            }
            talents.Add(new TalentUnit(cfg.TalentId));
            Save();
        }

        public int Level(int id)
        {
            foreach (var item in talents)
            {
                if (item.ID == id)
                {
                    return item.Level;
                }
            }
            // Talents never learned report level 0.
            return 0;
        }
    }
}
