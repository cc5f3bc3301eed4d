/*
 * Tests the Tetris rules through the TetrisData singleton, whose grid is blocks[x][y] with y
 * growing downward, so the bottom row is height − 1. NewPiece builds a TetrisItem on a fresh
 * component, and Drop slides it to a column and lowers it until Offset refuses, then stores it
 * into the grid. Score, level and blocks are static or singleton state, so each test first clears
 * the grid or reopens the game. The later tests open the real UI from the start button and run
 * frames, so pieces fall on their own.
 */
using System.Collections.Generic;
using conf;
using FairyGUI;
using Tetris;
using UnityEngine;
using Xunit;

/// <summary>
/// The Tetris game: the piece against walls and blocks, line clears and their score, game over and restart.
/// </summary>
[Collection("PlayerLoop")]
public class TetrisTests
{
    /// <summary>
    /// Piece type numbers passed to CreateItem.
    /// </summary>
    const int I = 1, O = 2;

    static TetrisItem NewPiece(int type)
    {
        // The UI is launched and the package added before the piece is built, since a piece is
        // built from a GComponent.
        FuiClientTests.Launch();
        UIPackage.AddPackage("UI/Tetris");
        var piece = new TetrisItem(new GComponent(), TetrisData.size, 0);
        piece.CreateItem(type, 1);
        return piece;
    }

    static void Drop(TetrisItem piece, int column)
    {
        // Shifts by the column minus the current left edge, so the left edge lands on that column;
        // for example a piece at left 3 dropped at 0 moves by −3.
        piece.Offset(column - piece.GetRect().left, 0, false, true);
        // Offset returns false once a move is blocked, so this loop ends with the piece resting on
        // the floor or on blocks.
        while (piece.Offset(0, 1, false, true)) { }
        Assert.True(piece.Store());
    }

    [Fact]
    public void PieceStopsAtWallsAndBlocksAndRotatesOnlyWhereItFits()
    {
        // The grid is shared by all tests, so it is emptied first.
        TetrisData.ins.ClearBlocks();
        var piece = NewPiece(I);
        while (piece.Offset(-1, 0, false, true)) { }
        Assert.Equal(0, piece.GetRect().left);

        // Rotate does not refuse a position; Check reports whether the result fits, and the test
        // asserts on that.
        piece.Rotate(1);
        Assert.True(piece.Check());
        while (piece.Offset(1, 0, false, true)) { }
        Assert.Equal(TetrisData.width - 1, piece.GetRect().right);
        piece.Rotate(1);
        Assert.False(piece.Check());
        piece.Rotate(-1);
        Assert.True(piece.Check());

        // The square takes the bottom two rows at columns 0 and 1, so a bar dropped over it rests
        // with its bottom at height − 3.
        Drop(NewPiece(O), 0);
        var bar = NewPiece(I);
        bar.Offset(-bar.GetRect().left, 0, false, true);
        while (bar.Offset(0, 1, false, true)) { }
        Assert.Equal(TetrisData.height - 3, bar.GetRect().bottom);
    }

    [Fact]
    public void FullLineIsClearedScoredRaisesTheLevelAndWhatIsAboveDrops()
    {
        TetrisData.ins.ClearBlocks();
        TetrisData.score = TetrisData.levelScore - 50;
        TetrisData.level = 1;
        int scoreEvents = 0;
        System.Action onScore = () => scoreEvents++;
        EventMgr.ins.AddListener("CHANGE_SCORE", onScore);
        // The two bars and the square fill the bottom row, which is then the only full line; the
        // square's top half sits in the row above.
        Drop(NewPiece(I), 0);
        Drop(NewPiece(I), 4);
        Drop(NewPiece(O), 8);
        int bottom = TetrisData.height - 1;

        List<int> lines = TetrisData.ins.GetSucessLine();
        Assert.Equal(new List<int> { bottom }, lines);
        var shown = new List<int>();
        // CheckSucess returns an enumerator, drained here synchronously; the callback collects
        // each line as it is cleared.
        var run = TetrisData.ins.CheckSucess(lines, shown.Add);
        while (run.MoveNext()) { }
        // The listener is removed so later tests don't count into this one.
        EventMgr.ins.RemoveListener("CHANGE_SCORE", onScore);

        Assert.Equal(lines, shown);
        Assert.Equal(TetrisData.levelScore + 50, TetrisData.score);
        Assert.Equal(2, TetrisData.level);
        Assert.Equal(1, scoreEvents);
        Assert.Null(TetrisData.ins.blocks[0][bottom]);
        Assert.NotNull(TetrisData.ins.blocks[8][bottom]);
        // The square's top half fell into the cleared bottom row, leaving the row above it empty.
        Assert.Null(TetrisData.ins.blocks[8][bottom - 1]);
        Assert.Empty(TetrisData.ins.GetSucessLine());
    }

    /// <summary>
    /// Both Tetris views are closed before Start is clicked, so each caller gets a newly started
    /// game.
    /// </summary>
    static GComponent OpenTetris()
    {
        FuiClientTests.Launch();
        UIMgr.CloseUI(TUi.EID.TETRIS_LOST);
        UIMgr.CloseUI(TUi.EID.TETRIS);
        UIMgr.GetUI(TUi.EID.START).GetChild("StartBtn").onClick.Call();
        return UIMgr.GetUI(TUi.EID.TETRIS);
    }

    [Fact]
    public void FallingPieceLandsClearsTheFullLineAndTheScreenShowsTheScore()
    {
        var view = OpenTetris();
        var box = (GComponent)view.GetChild("blockBox");
        int bottom = TetrisData.height - 1;
        // Fills the whole bottom row by hand; it is cleared only once a falling piece lands and
        // the full lines are checked.
        for (int x = 0; x < TetrisData.width; x++)
        {
            var cell = UIPackage.CreateObject("Tetris", "block1");
            box.AddChild(cell);
            TetrisData.ins.blocks[x][bottom] = new TetrisBlock(x, bottom, TetrisData.size, 0, cell);
        }

        // Runs up to 1800 frames (30 s at 1/60 s) until the clear scores, then 60 more frames so
        // the screen catches up.
        for (int i = 0; i < 60 * 30 && TetrisData.score == 0; i++) PlayerLoop.RunFrame(1 / 60f);
        PlayerLoop.Run(60);

        Assert.Equal("100", view.GetChild("Score").text);
        Assert.Empty(TetrisData.ins.GetSucessLine());
        int onBottom = 0;
        for (int x = 0; x < TetrisData.width; x++) if (TetrisData.ins.blocks[x][bottom] != null) onBottom++;
        // After the clear, only the landed piece's cells that dropped into the bottom row remain:
        // between one and four.
        Assert.InRange(onBottom, 1, 4);
    }

    [Fact]
    public void PieceThatCannotEnterEndsTheGameAndTheLostScreenRestartsIt()
    {
        OpenTetris();
        // A nonzero score, so the reset to 0 on restart can be seen.
        TetrisData.score = 500;
        // Every top-row cell but the last is filled, so a new piece cannot enter the field.
        for (int x = 0; x < TetrisData.width - 1; x++)
        {
            TetrisData.ins.blocks[x][0] = new TetrisBlock(x, 0, TetrisData.size, 0, new GComponent());
        }

        PlayerLoop.Run(150);

        Assert.Equal(TUi.EID.TETRIS_LOST, UIMgr.GetTopId());
        UIMgr.GetUI(TUi.EID.TETRIS_LOST).GetChild("ReBtn").onClick.Call();
        Assert.Equal(TUi.EID.TETRIS, UIMgr.GetTopId());
        Assert.Equal(0, TetrisData.score);
        Assert.Null(TetrisData.ins.blocks[0][0]);
        Assert.Equal("0", UIMgr.GetUI(TUi.EID.TETRIS).GetChild("Score").text);
    }
}
