/*
 * Checks the game scripts by driving them through the player loop. Each test loads scene 0 from
 * Program.BuildScene, places tile numbers by hand, runs frames with one arrow key down, and
 * compares tiles, labels, the gate list p2 and the grid's cell size. Load must open every test,
 * because loading throws away all objects of the test before, and the arrays from Board and
 * Cleared hold only the current scene's tiles. Cleared sets every Number to 2, the value the start
 * test finds on hidden tiles, so that a test starts from the tiles it sets itself. Writing
 * gm.p2[0] picks the gate that a merge runs through.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests share one class and run one at a time.
public class GameTests {

    /// <summary>
    /// The gate label is expected to read GateNames[p2[0]]. Entry 0 is null, and the loaded scene
    /// has p2 {1} with the label NOR.
    /// </summary>
    static readonly string[] GateNames = { null, "NOR", "Or", "XOR", "XNOR", "AND", "NAND" };

    static GameManeger Load() {
        SceneManager.scenesInBuild = new System.Action[] { Program.BuildScene };
        SceneManager.LoadScene(0);
        return Object.FindObjectOfType<GameManeger>();
    }

    /// <summary>
    /// Cells are placed by each tile's own indRow and indCol, not by the order in which
    /// FindObjectsOfType returns them.
    /// </summary>
    static Tiles[,] Board() {
        Tiles[,] board = new Tiles[4, 4];
        foreach (Tiles tile in Object.FindObjectsOfType<Tiles>()) {
            board[tile.indRow, tile.indCol] = tile;
        }
        return board;
    }

    static Tiles[,] Cleared() {
        Tiles[,] board = Board();
        foreach (Tiles tile in board) {
            tile.Number = 2;
        }
        return board;
    }

    static Image ImageOf(Tiles tile) {
        return tile.transform.Find("Banna").GetComponent<Image>();
    }

    static int Shown(Tiles[,] board) {
        int shown = 0;
        foreach (Tiles tile in board) {
            if (ImageOf(tile).enabled) {
                shown++;
            }
        }
        return shown;
    }

    [Fact]
    public void StartEmptiesTheBoardAndShowsFourStyledTiles() {
        GameManeger gm = Load();
        TileStyle[] styles = Object.FindObjectOfType<TileStyleHolder>().TileStyles;
        Assert.Equal(new List<int> { 1 }, gm.p2);
        Assert.Equal(4, Shown(Board()));
        foreach (Tiles tile in Board()) {
            Text text = tile.GetComponentInChildren<Text>();
            Assert.Equal(ImageOf(tile).enabled, text.enabled);
            if (text.enabled) {
                Assert.Equal(tile.Number.ToString(), text.text);
                Assert.Equal(styles[tile.Number].tilecolor, ImageOf(tile).color);
                Assert.Equal(styles[tile.Number].textcolor, text.color);
            } else {
                Assert.Equal(2, tile.Number);
            }
        }
    }

    [Fact]
    public void AMoveThatChangesTheBoardCountsNamesTheNextGateAndAddsTwoTiles() {
        GameManeger gm = Load();
        Tiles[,] board = Cleared();
        // With p2 {1}, NOR(1, 1) gives 0, so the pair merges into a 0 at the left edge. That tile
        // and two new ones make three shown, and the score reads 1.
        board[0, 1].Number = 1;
        board[0, 2].Number = 1;
        PlayerLoop.Frame(KeyCode.LeftArrow);
        Assert.Equal(0, board[0, 0].Number);
        Assert.Equal(3, Shown(board));
        Assert.Equal("1", gm.score.text);
        Assert.Single(gm.p2);
        Assert.Equal(GateNames[gm.p2[0]], gm.gate.text);

        // A press that changes nothing.
        string gate = gm.gate.text;
        // Cleared hides the three tiles. A lone tile already at the left edge cannot move, so the
        // score, the gate, its number and the count of shown tiles all stay as they were.
        board = Cleared();
        board[0, 0].Number = 1;
        PlayerLoop.Frame(KeyCode.LeftArrow);
        Assert.Equal(("1", gate), (gm.score.text, gm.gate.text));
        Assert.Equal((1, 1), (board[0, 0].Number, Shown(board)));
    }

    [Fact]
    public void EveryArrowPressCountsOnTheMovesLabel() {
        GameManeger gm = Load();
        Text moves = Object.FindObjectOfType<Moves>().Moves1;
        Assert.Equal("0", moves.text);
        // A lone tile merges nothing, so the score stays 0 while each of the four arrow presses
        // counts, whether or not the tile moves. The frame with no key adds nothing.
        Cleared()[0, 0].Number = 1;
        PlayerLoop.Frame(KeyCode.LeftArrow);
        PlayerLoop.Frame(KeyCode.UpArrow);
        Assert.Equal(("2", "0"), (moves.text, gm.score.text));
        PlayerLoop.Frame(KeyCode.RightArrow);
        PlayerLoop.Frame(KeyCode.DownArrow);
        PlayerLoop.Frame();
        Assert.Equal("4", moves.text);
    }

    [Fact]
    public void NewGameLoadsTheLevelAgain() {
        GameManeger old = Load();
        Tiles[,] board = Cleared();
        board[0, 1].Number = 1;
        PlayerLoop.Frame(KeyCode.LeftArrow);
        old.NewGameButtonHandler();

        GameManeger gm = Object.FindObjectOfType<GameManeger>();
        // Reloading makes new objects. The old tile at (0, 0) is not among the sixteen, and score,
        // gate, moves and p2 are back to their loaded values.
        Assert.NotSame(old, gm);
        Assert.Equal(16, Object.FindObjectsOfType<Tiles>().Length);
        Assert.DoesNotContain(board[0, 0], Object.FindObjectsOfType<Tiles>());
        Assert.Equal(4, Shown(Board()));
        Assert.Equal(("0", "NOR", "0"), (gm.score.text, gm.gate.text, Object.FindObjectOfType<Moves>().Moves1.text));
        Assert.Equal(new List<int> { 1 }, gm.p2);
    }

    [Fact]
    public void TheLayoutPassSizesTheCells() {
        Load();
        // Four columns of sixteen tiles make four rows, so the height works out like the width:
        // (400 - 10 - 10 - 3 * 10) / 4 = 87.5.
        Vector2 cell = Object.FindObjectOfType<AutoGridLayout>().cellSize;
        Assert.Equal((87.5f, 87.5f), (cell.x, cell.y));
    }

    [Fact]
    public void GatesGiveTheirTruthTablesAndFiveForAnyOtherInput() {
        GameManeger gm = Load();
        // Each output array follows the inputs (0, 0), (0, 1), (1, 0), (1, 1). Any input other
        // than 0 or 1, on either side, must give 5.
        var tables = new (System.Func<int, int, int> gate, int[] outputs)[] {
            (gm.NorGate, new[] { 1, 0, 0, 0 }),
            (gm.OrGate, new[] { 0, 1, 1, 1 }),
            (gm.XorGate, new[] { 0, 1, 1, 0 }),
            (gm.XnorGate, new[] { 1, 0, 0, 1 }),
            (gm.AndGate, new[] { 0, 0, 0, 1 }),
            (gm.NandGate, new[] { 1, 1, 1, 0 }),
        };
        foreach (var (gate, outputs) in tables) {
            Assert.Equal(outputs, new[] { gate(0, 0), gate(0, 1), gate(1, 0), gate(1, 1) });
            Assert.Equal(new[] { 5, 5, 5 }, new[] { gate(2, 0), gate(0, 2), gate(1, 2) });
        }
    }

    [Fact]
    public void EachDirectionMergesThroughTheCurrentGateAtItsSide() {
        // Each case puts a 1 beside the 0 at (1, 1), so the move pushes both to the edge. With
        // p2[0] = 3, which GateNames gives as XOR, the merge gives 1 in either order. That tile
        // plus two new ones make three shown.
        var cases = new (KeyCode key, int row, int col, int endRow, int endCol)[] {
            (KeyCode.LeftArrow, 1, 2, 1, 0),
            (KeyCode.RightArrow, 1, 2, 1, 3),
            (KeyCode.UpArrow, 2, 1, 0, 1),
            (KeyCode.DownArrow, 2, 1, 3, 1),
        };
        foreach (var c in cases) {
            // A fresh load for each case, since each move adds tiles to the board.
            GameManeger gm = Load();
            Tiles[,] board = Cleared();
            board[1, 1].Number = 0;
            board[c.row, c.col].Number = 1;
            gm.p2[0] = 3;
            PlayerLoop.Frame(c.key);
            Assert.Equal((1, 3), (board[c.endRow, c.endCol].Number, Shown(board)));
        }
    }

    [Fact]
    public void AMergedTileMergesNoMoreInThatMove() {
        GameManeger gm = Load();
        Tiles[,] board = Cleared();
        // Four 1s in row 0 under XOR: the two pairs each give 0, at columns 0 and 1. If a merged
        // tile could merge again, the two 0s would join, since XOR(0, 0) = 0, and three tiles
        // would be shown instead of four.
        for (int col = 0; col < 4; col++) {
            board[0, col].Number = 1;
        }
        gm.p2[0] = 3;
        PlayerLoop.Frame(KeyCode.LeftArrow);
        Assert.Equal((0, 0, 4), (board[0, 0].Number, board[0, 1].Number, Shown(board)));

        // The next move merges again.
        board = Cleared();
        board[0, 0].Number = 1;
        board[0, 1].Number = 1;
        // p2[0] is written again because the move before may have replaced it.
        gm.p2[0] = 3;
        PlayerLoop.Frame(KeyCode.LeftArrow);
        Assert.Equal((0, 3), (board[0, 0].Number, Shown(board)));
    }

    [Fact]
    public void AFullBoardGainsNoTile() {
        GameManeger gm = Load();
        // Generate is private, so reflection reaches it. An exception inside it comes out of
        // Invoke as a TargetInvocationException and fails the test.
        MethodInfo generate = typeof(GameManeger).GetMethod("Generate", BindingFlags.Instance | BindingFlags.NonPublic);
        // Twelve cells are empty after the start; the last call finds the board full.
        for (int i = 0; i < 13; i++) {
            generate.Invoke(gm, null);
        }
        Assert.Equal(16, Shown(Board()));
    }

    [Fact]
    public void TheLayoutFixesColumnsOrRowsAndCountsZeroAsOne() {
        Load();
        AutoGridLayout layout = Object.FindObjectOfType<AutoGridLayout>();
        // With padding 10 on each side the inner size is 380. One column of sixteen rows gives 380
        // by (380 - 15 * 10) / 16 = 14.375, so column 0 counts as one. Three rows need the ceiling
        // of 16 / 3 = 6 columns, giving (380 - 5 * 10) / 6 = 55 by (380 - 2 * 10) / 3 = 120. Row 0
        // counts as one row of sixteen, which is the first case turned round.
        var cases = new (bool isColumn, int column, int row, float width, float height)[] {
            (true, 0, 1, 380f, 14.375f),
            (false, 4, 3, 55f, 120f),
            (false, 4, 0, 14.375f, 380f),
        };
        foreach (var c in cases) {
            // Each case sets all three fields, so nothing carries over from the case before. The
            // pass is then run by hand, as LoadScene runs it once.
            Program.SetSerialized(layout, "m_IsColumn", c.isColumn);
            Program.SetSerialized(layout, "m_Column", c.column);
            Program.SetSerialized(layout, "m_Row", c.row);
            layout.CalculateLayoutInputHorizontal();
            Assert.Equal((c.width, c.height), (layout.cellSize.x, layout.cellSize.y));
        }
    }
}
