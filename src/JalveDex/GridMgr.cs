/*
 * Tracks occupancy of a rectangular grid as a bit mask per cell, with grid coordinates centred on
 * an origin offset. InitGrid must run first to allocate the array; callers then add flags with
 * UseGrid or UseSingleGrid, remove them with ClearGrid or ClearSingleGrid, and test placements
 * with GridValid. Each converts a grid coordinate to an array index by adding OrginOffset and logs
 * and skips, or reports invalid, any coordinate outside the array. Border and higher flags also
 * carry the Main bit so that they block plain placements.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace JalveDex
{
    public class GridFlag
    {
        public static int Main = 1 << 0;
        public static int Area = 1 << 1;

        public static int LeftBorder = 1 << 10;
        public static int RightBorder = 1 << 11;
        public static int UpBorder = 1 << 12;
        public static int DownBorder = 1 << 13;

        public static int PWBody = 1 << 14;
    }

    public class GridMgr
    {
        public Vector2Int OrginOffset { get; private set; } = Vector2Int.zero;

        private Vector2Int m_pGridSize = Vector2Int.zero;
        private int[,] m_szGridUseInfo;

        private int m_nPowerWallFlag = GridFlag.Main;

        public void InitGrid(int nLength, int nWidth)
        {
            // Centres grid coordinates: for a 10 by 10 grid the offset is (5,4), so grid (-5,-4)
            // maps to cell (0,0) and (4,5) maps to (9,9).
            OrginOffset = new Vector2Int(nLength / 2, (nWidth - 1) / 2);

            int[,] szTemp = new int[nLength, nWidth];
            for (int x = 0; x < nLength; x++)
            {
                for (int y = 0; y < nWidth; y++)
                {
                    // Cells that existed before a resize keep their flags; new cells start empty.
                    if (m_szGridUseInfo != null && x < m_pGridSize.x && y < m_pGridSize.y)
                        szTemp[x, y] = m_szGridUseInfo[x, y];
                    else
                        szTemp[x, y] = 0b_0;
                }

            }

            m_pGridSize = new Vector2Int(nLength, nWidth);
            m_szGridUseInfo = szTemp;
        }

        private int GridValue(Vector2Int pCoord)
        {
            return m_szGridUseInfo[pCoord.x, pCoord.y];
        }

        /// <summary>
        /// Takes an array index already shifted by the offset, not a grid coordinate, and does no
        /// range check.
        /// </summary>
        public void SetGridValue(Vector2Int pCoord, int nGValue)
        {
            m_szGridUseInfo[pCoord.x, pCoord.y] = nGValue;
        }

        public void UseSingleGrid(Vector2Int pGrid, int nFlag, bool bCheck)
        {
            Vector2Int pCoord = pGrid + OrginOffset;
            if (pCoord.x < 0 || pCoord.x >= m_pGridSize.x
                || pCoord.y < 0 || pCoord.y >= m_pGridSize.y)
            {
                Fun.YJErr(string.Format("Grid out of range,{0},{1}", m_pGridSize, pGrid));
                return;
            }

            int nOldGVal = GridValue(pCoord);
            if (bCheck)
            {
                // An overlap is only logged; the flag is still added below.
                if ((nOldGVal & nFlag) != 0)
                    Fun.YJErr(string.Format("Grid not allowed Cur GValue {0} add flag {1} grid{2} coord {3}",
                        System.Convert.ToString(nOldGVal, 2), System.Convert.ToString(nFlag, 2), pGrid, pCoord));
            }

            // Border and power-wall flags (bit 10 and up) also mark Main, e.g. LeftBorder 1024 is
            // stored as 1025.
            if (nFlag >= GridFlag.LeftBorder)
                nFlag |= m_nPowerWallFlag;

            nOldGVal |= nFlag;
            SetGridValue(pCoord, nOldGVal);
        }

        public void ClearSingleGrid(Vector2Int pGrid, int nFlag)
        {
            Vector2Int pCoord = pGrid + OrginOffset;
            if (pCoord.x < 0 || pCoord.x >= m_pGridSize.x
                || pCoord.y < 0 || pCoord.y >= m_pGridSize.y)
            {
                Fun.YJErr(string.Format("Grid out of range,{0},{1}", m_pGridSize, pGrid));
                return;
            }

            int nOldGVal = GridValue(pCoord);
            nOldGVal &= ~nFlag;

            // Main is cleared too once no border or higher bit remains in the cell.
            if (nFlag >= GridFlag.LeftBorder && nOldGVal < GridFlag.LeftBorder)
                nOldGVal &= ~m_nPowerWallFlag;

            SetGridValue(pCoord, nOldGVal);
        }

        public void UseGrid(List<Vector2Int> usedGrid, int nFlag, bool checkUseabled = false)
        {
            for (int i = 0; i < usedGrid.Count; i++)
            {
                UseSingleGrid(usedGrid[i], nFlag, checkUseabled);
            }
        }

        public void ClearGrid(List<Vector2Int> Grids, int nFlag)
        {
            for (int i = 0; i < Grids.Count; i++)
            {
                ClearSingleGrid(Grids[i], nFlag);
            }
        }

        public bool GridValid(Vector2Int pGrid, float fHeight, int nFlag)
        {
            Vector2Int pCoord = pGrid + OrginOffset;
            if (pCoord.x < 0 || pCoord.x >= m_pGridSize.x
                || pCoord.y < 0 || pCoord.y >= m_pGridSize.y)
            {
                return false;
            }

            int nValue = GridValue(pCoord);
            // Main counts as blocking only while the cell holds no border bit: a Main-only cell
            // rejects RightBorder (1 & 2049), but a cell at 1025 accepts it (1025 & 2048 is 0).
            if (nFlag >= GridFlag.LeftBorder && nValue < GridFlag.LeftBorder)
                nFlag |= m_nPowerWallFlag;

            return (nValue & nFlag) == 0;
        }
    }
}
