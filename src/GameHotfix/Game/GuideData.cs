/*
 * Saved list of completed guide IDs; Clear empties the list and saves the empty list at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    [Serializable]
    public class GuideData : SerializeData
    {
        public List<int> guides;
        public GuideData()
        {
            guides = new List<int>();
        }

        public void Clear()
        {
            guides.Clear();
            Save();
        }
    }
}
