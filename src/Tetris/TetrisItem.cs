using System.Collections.Generic;
using FairyGUI;

namespace Tetris
{
    /// <summary>
    /// The falling piece: four blocks of one of seven shapes (I, O, T, S, Z, J, L) in one of four
    /// rotations, placed in its box at an offset in cells.
    /// </summary>
    public class TetrisItem
    {
        /// <summary>Cells (x, y) of each shape in rotation 0, inside a square of the given side.</summary>
        static readonly int[][] shapes =
        {
            new[] { 0, 1, 1, 1, 2, 1, 3, 1 }, // I
            new[] { 0, 0, 1, 0, 0, 1, 1, 1 }, // O
            new[] { 1, 0, 0, 1, 1, 1, 2, 1 }, // T
            new[] { 1, 0, 2, 0, 0, 1, 1, 1 }, // S
            new[] { 0, 0, 1, 0, 1, 1, 2, 1 }, // Z
            new[] { 0, 0, 0, 1, 1, 1, 2, 1 }, // J
            new[] { 2, 0, 0, 1, 1, 1, 2, 1 }, // L
        };
        static readonly int[] sides = { 4, 2, 3, 3, 3, 3, 3 };

        GComponent box;
        int size;
        int make;
        int type;
        int rotation;
        int offsetX;
        int offsetY;
        List<TetrisBlock> blocks = new List<TetrisBlock>();

        public TetrisItem(GComponent box, int size, int make)
        {
            this.box = box;
            this.size = size;
            this.make = make;
        }

        /// <summary>
        /// The cell of block i of a shape (1-7) turned clockwise rotation times.
        /// </summary>
        static void GetCell(int type, int rotation, int i, out int x, out int y)
        {
            int[] cells = shapes[type - 1];
            int side = sides[type - 1];
            x = cells[i * 2];
            y = cells[i * 2 + 1];
            for (int r = 0; r < rotation; r++)
            {
                int t = x;
                x = side - 1 - y;
                y = t;
            }
        }

        /// <summary>
        /// Builds the piece of the type (1-7) with the block skin index, centred over the top of the board.
        /// </summary>
        public void CreateItem(int type, int index)
        {
            Clear();
            this.type = type;
            rotation = 0;
            int bottom = 0;
            for (int i = 0; i < 4; i++)
            {
                GetCell(type, rotation, i, out int x, out int y);
                var view = UIPackage.CreateObject("Tetris", "block" + index);
                box.AddChild(view);
                blocks.Add(new TetrisBlock(x, y, size, make, view));
                if (y > bottom) bottom = y;
            }
            offsetX = (TetrisData.width - sides[type - 1]) / 2;
            offsetY = -1 - bottom;
            Offset(0, 0, false, false);
        }

        public void Clear()
        {
            foreach (var block in blocks)
            {
                block.Dispose();
            }
            blocks.Clear();
        }

        public bool isCleared()
        {
            return blocks.Count == 0;
        }

        public Rect GetRect()
        {
            var rect = new Rect(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
            foreach (var block in blocks)
            {
                int x = block.GetWorldX(), y = block.GetWorldY();
                if (x < rect.left) rect.left = x;
                if (x > rect.right) rect.right = x;
                if (y < rect.top) rect.top = y;
                if (y > rect.bottom) rect.bottom = y;
            }
            return rect;
        }

        /// <summary>
        /// Moves the piece by cells; with check, only when every block lands on a free cell.
        /// </summary>
        public bool Offset(int x, int y, bool isAnima, bool isCheck)
        {
            if (isCheck)
            {
                foreach (var block in blocks)
                {
                    if (!block.CheckOffset(offsetX + x, offsetY + y)) return false;
                }
            }
            offsetX += x;
            offsetY += y;
            foreach (var block in blocks)
            {
                block.OffsetPos(offsetX, offsetY, isAnima);
            }
            return true;
        }

        /// <summary>
        /// Turns the piece clockwise (1) or back (-1) where it is.
        /// </summary>
        public void Rotate(int dir)
        {
            rotation = (rotation + dir + 4) % 4;
            for (int i = 0; i < blocks.Count; i++)
            {
                GetCell(type, rotation, i, out int x, out int y);
                blocks[i].ChangePos(x, y);
                blocks[i].OffsetPos(offsetX, offsetY, false);
            }
        }

        /// <summary>
        /// Whether every block is on a free cell inside the board.
        /// </summary>
        public bool Check()
        {
            foreach (var block in blocks)
            {
                if (!block.CheckOffset(offsetX, offsetY)) return false;
            }
            return true;
        }

        /// <summary>
        /// Puts the blocks on the board; false when a block is still above it (the game is over).
        /// </summary>
        public bool Store()
        {
            foreach (var block in blocks)
            {
                if (block.GetWorldY() < 0) return false;
            }
            foreach (var block in blocks)
            {
                TetrisData.ins.blocks[block.GetWorldX()][block.GetWorldY()] = block;
            }
            blocks.Clear();
            return true;
        }
    }
}
