/*
 * Holds one cell of a falling piece: its starting grid cell, an offset from that start, and the
 * view drawn for it. Grid cells become pixels by multiplying by size. Moves go either straight to
 * the view or through FAnimaTool. CheckOffset tests a proposed offset against the board edges and
 * TetrisData.ins.blocks. Rect is a plain bounding box.
 */
using DG.Tweening;
using FairyGUI;
namespace Tetris
{

    /// <summary>
    /// 矩形
    /// </summary>
    public class Rect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
        public Rect(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        /// <summary>
        /// Width and height are plain differences, so left 1 and right 3 give width 2.
        /// </summary>
        public int width
        {
            get
            {
                return right - left;
            }
        }

        public int height
        {
            get
            {
                return bottom - top;
            }
        }
    }

    /// <summary>
    /// 每一个元素
    /// </summary>
    public class TetrisBlock
    {
        int offsetX = 0;
        int offsetY = 0;
        int blockPosX = 0;
        int blockPosY = 0;
        int size = 64;
        /// <summary>
        /// Extra pixels added to the view's width and height but not to its position, so each view
        /// reaches make pixels past its cell.
        /// </summary>
        int make = 0;

        FAnimaTool anima = null;
        GObject view;
        public TetrisBlock(int blockPosX, int blockPosY, int size, int make, GObject view)
        {
            this.blockPosX = blockPosX;
            this.blockPosY = blockPosY;
            this.size = size;
            this.make = make;
            this.view = view;
            anima = new FAnimaTool(view);
            view.width = size + make;
            view.height = size + make;
            view.x = blockPosX * size;
            view.y = blockPosY * size;
        }

        /// <summary>
        /// 改变block的位置
        /// </summary>
        public void ChangePos(int blockPosX, int blockPosY)
        {
            this.blockPosX = blockPosX;
            this.blockPosY = blockPosY;
        }

        public GObject GetView()
        {
            return view;
        }
        public void Dispose()
        {
            if (view != null && !view.isDisposed)
            {
                view.Dispose();
            }
        }

        /// <summary>
        /// Uses the given offset, not the stored one. A cell left or right of the board, or below
        /// its last row, fails. A cell above the top (y &lt; 0) passes without a board lookup. Any
        /// other cell passes only if its board slot is empty. For example, start (4, 0) with offset
        /// (0, -2) gives y = -2 and passes.
        /// </summary>
        public bool CheckOffset(int offsetX, int offsetY)
        {
            int x = blockPosX + offsetX;
            int y = blockPosY + offsetY;
            if (x < 0 || x >= TetrisData.width || y >= TetrisData.height)
            {
                return false;
            }

            if (y < 0)
            {
                return true;
            }

            if (TetrisData.ins.blocks[x][y] != null)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 获取该元素所在世界的坐标
        /// </summary>
        public int GetWorldX()
        {
            return blockPosX + offsetX;
        }

        public int GetWorldY()
        {
            return blockPosY + offsetY;
        }

        public void DownWorldY(int y, float time)
        {
            OffsetPos(offsetX, offsetY + y, true, time);
        }
        /// <summary>
        /// 以初始化坐标为原点的坐标偏移量
        /// </summary>
        public void OffsetPos(int ox, int oy, bool isAnima, float time = 0.1f)
        {
            // The offset is set, not added: calling OffsetPos(0, 1, ...) twice leaves the block
            // one row down, not two.
            offsetX = ox;
            offsetY = oy;

            int x = blockPosX + ox;
            int y = blockPosY + oy;

            if (isAnima)
            {
                anima.SetTarget(x * size, y * size, time);
            }
            else
            {
                view.x = x * size;
                view.y = y * size;
            }
        }

        /// <summary>
        /// Tweens a value from 0 to 1 and interpolates from the view's position at call time to the
        /// target; it uses none of the block's own state.
        /// </summary>
        public Tweener TweenMove(GObject view, float targetX, float targetY, float time)
        {
            float tween = 0;
            float ox = view.x;
            float oy = view.y;
            return DOTween.To(() => tween, val =>
            {
                view.SetXY((targetX - ox) * val + ox, (targetY - oy) * val + oy);
            }, 1, time).SetTarget(view);
        }
    }
}
