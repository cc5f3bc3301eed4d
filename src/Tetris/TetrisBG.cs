/*
 * Draws the empty board once, on the first init: it adds a new container to "blockBox" and fills
 * it with one "block0" cell for each row and column in TetrisData, each cell TetrisData.size
 * pixels square.
 */
using FairyGUI;

namespace Tetris
{
    public class TetrisBG : ViewBase
    {
        public override void OnInit(bool isFirst)
        {
            if (isFirst)
            {
                var box = GetGCom("blockBox");
                GComponent area = new GComponent();
                box.AddChild(area);
                InitBack(area);
            }
        }

        void InitBack(GComponent area)
        {
            int size = TetrisData.size;
            for (int i = 0; i < TetrisData.height; i++)
            {
                for (int j = 0; j < TetrisData.width; j++)
                {
                    var obj = CreatePanel("Tetris", "block0");
                    area.AddChild(obj);
                    obj.width = size;
                    obj.height = size;
                    // Column j gives x and row i gives y, so with size 64 the cell at row 2,
                    // column 3 sits at (192, 128).
                    obj.x = j * size;
                    obj.y = i * size;
                }
            }
        }
    }
}
