/*
 * Holds one weighted entry in a draw. Fill assigns it the half-open range [min, min + weight) and
 * returns the end as the next entry's start. Select tests whether a rolled number falls inside
 * that range.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class RaffleData
    {
        public readonly int ID;
        public object Data;
        private int _weightMin;
        private int _weightMax;

        public RaffleData(int id)
        {
            ID = id;
        }

        public int Fill(int min, int weight)
        {
            _weightMin = min;
            _weightMax = _weightMin + weight;
            return _weightMax;
        }

        public bool Select(int num)
        {
            return _weightMin <= num && num < _weightMax;
        }
    }
}
