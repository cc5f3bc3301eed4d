using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Tetris
{
    /// <summary>
    /// The board: its size, the game's score and level, the next piece, and the stored blocks
    /// by column and row (blocks[x][y], row 0 at the top).
    /// </summary>
    public class TetrisData
    {
        public static int size = 48;
        public static int width = 10;
        public static int height = 20;
        public static int level = 1;
        public static int score = 0;
        public static bool isPause = false;
        public static int nextType;
        public static int nextIndex;
        /// <summary>Score for 1, 2, 3 and 4 lines cleared at once.</summary>
        public static int[] lineScore = { 0, 100, 300, 500, 800 };
        /// <summary>Score that each level needs.</summary>
        public static int levelScore = 1000;

        public static TetrisData ins = new TetrisData();

        public TetrisBlock[][] blocks;

        public TetrisData()
        {
            ClearBlocks();
        }

        public void ClearBlocks()
        {
            if (blocks != null)
            {
                foreach (var column in blocks)
                {
                    foreach (var block in column)
                    {
                        if (block != null) block.Dispose();
                    }
                }
            }
            blocks = new TetrisBlock[width][];
            for (int x = 0; x < width; x++)
            {
                blocks[x] = new TetrisBlock[height];
            }
        }

        /// <summary>
        /// The full rows, top to bottom.
        /// </summary>
        public List<int> GetSucessLine()
        {
            var lines = new List<int>();
            for (int y = 0; y < height; y++)
            {
                bool full = true;
                for (int x = 0; x < width && full; x++)
                {
                    full = blocks[x][y] != null;
                }
                if (full) lines.Add(y);
            }
            return lines;
        }

        /// <summary>
        /// Shows the effect on each full row and removes it, drops the rows above, then adds the
        /// score and raises the level.
        /// </summary>
        public IEnumerator CheckSucess(List<int> lines, Action<int> showLineEffect)
        {
            foreach (int line in lines)
            {
                showLineEffect(line);
                for (int x = 0; x < width; x++)
                {
                    blocks[x][line].Dispose();
                    blocks[x][line] = null;
                }
            }
            yield return new WaitForSeconds(0.2f);
            for (int y = height - 1; y >= 0; y--)
            {
                int down = lines.FindAll(l => l > y).Count;
                if (down == 0 || lines.Contains(y)) continue;
                for (int x = 0; x < width; x++)
                {
                    var block = blocks[x][y];
                    if (block == null) continue;
                    blocks[x][y] = null;
                    blocks[x][y + down] = block;
                    block.DownWorldY(down, 0.1f);
                }
            }
            score += lineScore[Math.Min(lines.Count, lineScore.Length - 1)];
            EventMgr.ins.Dispatch(GEvent.CHANGE_SCORE);
            int newLevel = score / levelScore + 1;
            if (newLevel > level)
            {
                level = newLevel;
                EventMgr.ins.Dispatch(GEvent.CHANGE_LEVEL);
            }
        }
    }
}
