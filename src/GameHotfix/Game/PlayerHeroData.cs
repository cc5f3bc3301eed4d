/*
 * Saved hero roster: a new instance starts with two HeroData entries in Heeroes and an empty
 * ChooseHeroes list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 玩家英雄数据
    /// </summary>
    [Serializable]
    public class PlayerHeroData : SerializeData
    {
        public List<HeroData> Heeroes;
       public List<int> ChooseHeroes;
        public PlayerHeroData()
        {
            Heeroes = new List<HeroData>()
            {
                new HeroData(20002),
                new HeroData(20003),
            };
            ChooseHeroes=new List<int>();
        }
     }
}
