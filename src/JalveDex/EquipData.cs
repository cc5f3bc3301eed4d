/*
 * Builds the stats of one equipment instance from its config rows. Main and word attribute pairs
 * are loaded through EquipDataHelper and merged into one total per attribute. A level change only
 * reloads the level-dependent main attributes and merges again. A quality change reruns the whole
 * setup, because the word attributes, unlock lists, upgrade cost and quality level all depend on
 * quality.
 */
using System.Collections.Generic;
using System.Linq;

namespace JalveDex
{
    public class EquipData
    {
        public int m_nEquipID;
        public int m_nLevel;
        public int m_nQA = -1;
        public Equip_Pos_Type m_nPosType;
        public int[] mainAtt = new int[0];
        public int[] wordAtt = new int[0];
        public AttrItem[] totalAtt = new AttrItem[0];
        /// <summary>
        /// Either empty or exactly three values: a source flag (0 for an equip-combination entry, 1
        /// for a position-combination entry) followed by the two numbers of that list's first
        /// entry.
        /// </summary>
        public List<int> consumption = new List<int>();
        /// <summary>
        /// Stays 0 unless the copy constructor or outside code sets it, so CanUpLevel returns false
        /// until then.
        /// </summary>
        public int m_nMaxLevel = 0;
        public int m_isWear = 0;

        public int[][] allWordAtt;
        public int[][] allSkillAtt;
        public int[][] allUnlockWordAtt;
        public int[][] allUnlockSkillAtt;

        public Dictionary<int, int> m_szAllAtt = new Dictionary<int, int>();
        public DRCPNEquipData dRCPNEquipata;
        public DRCPNEquipQAData dRCPNEquipataQA;

        public int ItemId;

        private int m_QaLevel;
        public EquipData(int equipId,int Qa,int level = 1,int isWear = 0)
        {
            m_nEquipID = equipId;
            m_nLevel = level;
            m_nQA = Qa;
            m_isWear = isWear;
            Init();
        }

        /// <summary>
        /// Copies only the identity, level, wear flag, max level and item ID, then rebuilds every
        /// derived array from config through Init instead of sharing the source's arrays.
        /// </summary>
        public EquipData(EquipData equipData)
        {
            m_nEquipID = equipData.m_nEquipID;
            m_nLevel = equipData.m_nLevel;
            m_nQA = equipData.m_nQA;
            m_isWear = equipData.m_isWear;
            m_nMaxLevel = equipData.m_nMaxLevel;
            ItemId = equipData.ItemId;
            Init();
        }

        private void Init()
        {
            dRCPNEquipata = DRCPNEquipData.GetConfig(m_nEquipID);
            // The quality config is keyed one above m_nQA, while the quality-level lookup below
            // uses m_nQA itself.
            dRCPNEquipataQA = DRCPNEquipQAData.GetConfig(m_nQA + 1);
            CreateAtt();
            // Cleared first because DownQa reruns Init on the same instance.
            consumption.Clear();
            if (dRCPNEquipataQA != null)
            {
                if (dRCPNEquipataQA.m_szCmbEquipList != null && dRCPNEquipataQA.m_szCmbEquipList.Length > 0)
                {
                    consumption.Add(0);
                    consumption.Add(dRCPNEquipataQA.m_szCmbEquipList[0][0]);
                    consumption.Add(dRCPNEquipataQA.m_szCmbEquipList[0][1]);
                }
                else if (dRCPNEquipataQA.m_szCmbPosList != null && dRCPNEquipataQA.m_szCmbPosList.Length > 0)
                {
                    consumption.Add(1);
                    consumption.Add(dRCPNEquipataQA.m_szCmbPosList[0][0]);
                    consumption.Add(dRCPNEquipataQA.m_szCmbPosList[0][1]);
                }
            }

            // If m_nQA has no entry, qaData stays null and the quality level becomes 0, so
            // CanDownQa returns false.
            DRCPNEquipQAData.m_szDict.TryGetValue(m_nQA, out var qaData);
            m_QaLevel = qaData != null ? qaData.m_nQaLevel : 0;
        }
        
        private void CreateAtt()
        {
            m_nPosType = dRCPNEquipata.m_nPosType;
            mainAtt = GetEquipMainAtt(this);
            wordAtt = GetEquipWordAtt(dRCPNEquipata,m_nQA);
            allWordAtt =EquipDataHelper.GetEquipWordAtt(dRCPNEquipata);
            allSkillAtt = EquipDataHelper.GetEquipWordSkill(dRCPNEquipata);
            // The overloads that take m_nQA return only the entries unlocked at the current
            // quality; the others return the full lists.
            allUnlockWordAtt = EquipDataHelper.GetEquipWordAtt(dRCPNEquipata,m_nQA);
            allUnlockSkillAtt = EquipDataHelper.GetEquipWordSkill(dRCPNEquipata,m_nQA);
            GetAtt();
        }

        

        /// <summary>
        /// mainAtt and wordAtt are flat id,value arrays. Main IDs go in with Add, so a repeated ID
        /// inside mainAtt throws ArgumentException. Word values are summed onto matching IDs: main
        /// [1,100] with word [1,20,3,5] gives {1:120, 3:5}.
        /// </summary>
        private void GetAtt()
        {
            m_szAllAtt.Clear();
            for (int i = 0; i < mainAtt.Length; i+=2)
            {
                m_szAllAtt.Add(mainAtt[i], mainAtt[i+1]);
            }

            for (int i = 0; i < wordAtt.Length; i+=2)
            {
                var key = wordAtt[i];
                var value = wordAtt[i + 1];
                
                if (m_szAllAtt.TryGetValue(key,out _))
                {
                    m_szAllAtt[key] += value;
                }
                else
                {
                    m_szAllAtt.Add(key,value);   
                }
            }

            totalAtt = new AttrItem[m_szAllAtt.Count];
            for (int i = 0; i < m_szAllAtt.Count; i++)
            {
                var key = m_szAllAtt.Keys.ElementAt(i);
                totalAtt[i] = new AttrItem()
                {
                    id = key,
                    value = m_szAllAtt[key]
                };
            }
        }

        private int[] GetEquipMainAtt(EquipData equipData)
        {
            return EquipDataHelper.LoadEquipAttr(equipData);
        }

        private int[] GetEquipWordAtt(DRCPNEquipData equipData,int que)
        {
            return EquipDataHelper.LoadEquipWordAtt(equipData,que);
        }
        public bool CanUpLevel()
        {
            return m_nLevel < m_nMaxLevel;
        }
        /// <summary>
        /// m_nLevel must be set before GetEquipMainAtt runs, because that call reads this instance.
        /// Word attributes are left alone since they are loaded by quality.
        /// </summary>
        public void UpLevel(int level)
        {
            m_nLevel = level;
            mainAtt = GetEquipMainAtt(this);
            GetAtt();
        }

        public bool CanDownQa()
        {

            if (m_QaLevel != 0)
                return true;
            return false;
        }


        /// <summary>
        /// Resets the level to 1 and reruns Init, which reloads configs, consumption, unlock lists
        /// and quality level for the new quality; m_nMaxLevel is left unchanged.
        /// </summary>
        public void DownQa(int Qa)
        {
            m_nQA = Qa;
            m_nLevel = 1;
            Init();
        }

        public bool CanDownLevel()
        {
            return m_nLevel > 1;
        }

        public void DownLevel(int level)
        {
            m_nLevel = level;
            mainAtt = GetEquipMainAtt(this);
            GetAtt();
        }
    }
}
