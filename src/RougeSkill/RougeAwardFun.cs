/*
 * Weighted random helpers for reward draws. GetTotalWeight and GetWordEntryData pick a
 * WordEntryData by cumulative m_nWeight, optionally limited to one quality. GetRoll picks from a
 * flat id/weight int array.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RougeSkill
{
    public static class RougeAwardFun
    {
        /// <summary>
        /// weightValue must be the GetTotalWeight of the same list and nQua, since entries of other
        /// qualities add nothing here. Example: weights 5 and 15 give total 20; a roll of 0–4 picks
        /// the first, 5–19 the second. Returns null if the sum never exceeds the roll, such as for
        /// an empty list.
        /// </summary>
        public static WordEntryData GetWordEntryData(List<WordEntryData> tempData, int weightValue, int nQua = -1)
        {
            int startIndex = 0;
            int count = tempData.Count;
            int random = Random.Range(0, weightValue);// 随机

            int sum = 0;
            WordEntryData entryInfo = null;
            while (startIndex < count)
            {
                if (nQua != -1)
                {
                    if (tempData[startIndex].m_pWordEntryCfg.m_nQuality != nQua)
                    {
                        startIndex++;
                        continue;
                    }
                }

                sum += tempData[startIndex].m_nWeight;
                if (sum > random)
                {
                    entryInfo = tempData[startIndex];
                    break;
                }

                startIndex++;
            }

            return entryInfo;
        }

        public static int GetTotalWeight(List<WordEntryData> entryDatas, int nQua = -1)
        {
            int nSum = 0;
            int startIndex = 0;
            int count = entryDatas.Count;
            while (startIndex < count)
            {
                if (nQua != -1)
                {
                    if (entryDatas[startIndex].m_pWordEntryCfg.m_nQuality != nQua)
                    {
                        startIndex++;
                        continue;
                    }
                }

                nSum += entryDatas[startIndex].m_nWeight;
                startIndex++;
            }

            return nSum;
        }

        /// <summary>
        /// 获取词条权重随机
        /// </summary>
        /// <param name="szIdList"></param>
        /// <returns></returns>
        public static int GetRoll(int[] szIdList)
        {
            int nStartIndex = 0;
            int nCount = szIdList.Length;
            int nRandom = 0; //随机权重
            int nSum = 0;
            int nResult = -1;
            int nWeightSum = GetTotalWeight(szIdList);

            if (nWeightSum <= 0)
                return -1;


            // Returns the even index of the picked pair, not its value. Example: [7,1,9,3] totals
            // 4; a roll of 0 gives index 0, and 1–3 gives index 2.
            nRandom = Random.Range(0, nWeightSum); // 随机
            for (; nStartIndex + 1 < nCount; nStartIndex += 2)
            {
                nSum += szIdList[nStartIndex + 1];
                if (nSum <= nRandom)
                    continue;

                nResult = nStartIndex;
                break;
            }

            return nResult;
        }


        /// <summary>
        /// Adds up only the odd slots, which hold the weights. A trailing id without a weight is
        /// left out.
        /// </summary>
        public static int GetTotalWeight(int[] szIdList)
        {
            int nSum = 0;
            for (int nStartIndex = 0, nCount = szIdList.Length; nStartIndex + 1 < nCount; nStartIndex += 2)
            {
                nSum += szIdList[nStartIndex + 1];
            }

            return nSum;
        }
    }
}
