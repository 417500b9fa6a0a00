// The start: it does the engine's part for the game's one scene. It builds the objects that the Unity
// scene holds, loads the scene, turns typed lines into arrow presses and shows the board as text.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program {

    /// <summary>
    /// Typed words for the four arrows. A line that is neither one of these nor "new" still runs a
    /// frame, with no key down.
    /// </summary>
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode> {
        { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow },
    };

    static void Main() {
        // LoadScene looks up the build step by index in this array, so BuildScene has to be
        // registered at index 0 before the load.
        SceneManager.scenesInBuild = new System.Action[] { BuildScene };
        SceneManager.LoadScene(0);
        Print();
        string line;
        // ReadLine gives null at the end of input, which ends the loop. Each line read, empty or
        // not, is followed by a Print.
        while ((line = System.Console.ReadLine()) != null) {
            line = line.Trim();
            if (line == "new") {
                // The New Game button's click.
                Object.FindObjectOfType<GameManeger>().NewGameButtonHandler();
            } else if (Keys.ContainsKey(line)) {
                PlayerLoop.Frame(Keys[line]);
            } else {
                PlayerLoop.Frame();
            }
            Print();
        }
    }

    /// <summary>
    /// Public so that the tests can build the same scene. Sixteen tiles are made row by row. Each
    /// is a Tile with a Banna child holding the Image, and a Text below that. Print and the tests
    /// find the Image by the child name Banna and the number through GetComponentInChildren, so
    /// both the names and the nesting matter.
    /// </summary>
    public static void BuildScene() {
        GameObject board = new GameObject("Board");
        // At 400 by 400, with padding 10 and spacing 10 over four columns, each cell is (400 - 10
        // - 10 - 3 * 10) / 4 = 87.5 wide. This is the cell size the tests expect after the layout
        // pass.
        board.AddComponent<RectTransform>().rect = new Rect { width = 400, height = 400 };
        AutoGridLayout layout = board.AddComponent<AutoGridLayout>();
        layout.spacing = new Vector2(10, 10);
        layout.padding = new RectOffset { left = 10, right = 10, top = 10, bottom = 10 };
        // Fixes the grid by columns, four of them, for the sixteen tiles.
        SetSerialized(layout, "m_IsColumn", true);
        SetSerialized(layout, "m_Column", 4);
        for (int row = 0; row < 4; row++) {
            for (int col = 0; col < 4; col++) {
                GameObject tile = new GameObject("Tile");
                tile.transform.SetParent(board.transform);
                Tiles tiles = tile.AddComponent<Tiles>();
                // Print and the tests place a tile in their 4 by 4 arrays by indRow and indCol, so
                // each row and column pair must occur once.
                tiles.indRow = row;
                tiles.indCol = col;
                GameObject banna = new GameObject("Banna");
                banna.transform.SetParent(tile.transform);
                banna.AddComponent<Image>();
                GameObject text = new GameObject("Text");
                text.transform.SetParent(banna.transform);
                text.AddComponent<Text>();
            }
        }

        // The tests look up styles by tile number, so entry i holds the colors for Number i. Only
        // 0 and 1 have entries.
        new GameObject("TileStyleHolder").AddComponent<TileStyleHolder>().TileStyles = new TileStyle[] {
            new TileStyle { Number = 0, tilecolor = new Color32(238, 228, 218, 255), textcolor = new Color32(119, 110, 101, 255) },
            new TileStyle { Number = 1, tilecolor = new Color32(242, 177, 121, 255), textcolor = new Color32(249, 246, 242, 255) },
        };

        GameObject manager = new GameObject("GameManeger");
        GameManeger gm = manager.AddComponent<GameManeger>();
        manager.AddComponent<InputManager>();
        gm.score = Label("Score", "0");
        gm.gate = Label("Gate", "NOR");
        new GameObject("Moves").AddComponent<Moves>().Moves1 = Label("MovesLabel", "");
    }

    static Text Label(string name, string text) {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // The engine's loader sets a script's private [SerializeField] fields from the scene.
    public static void SetSerialized(object script, string field, object value) {
        // GetField gives null for a name that is not a non-public instance field of the script's
        // type, and SetValue then throws a NullReferenceException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    static void Print() {
        string[,] cells = new string[4, 4];
        foreach (Tiles tile in Object.FindObjectsOfType<Tiles>()) {
            // A tile counts as empty when its Banna Image is disabled, whatever Number it holds.
            // Such cells print as a dot.
            bool shown = tile.transform.Find("Banna").GetComponent<Image>().enabled;
            cells[tile.indRow, tile.indCol] = shown ? tile.GetComponentInChildren<Text>().text : ".";
        }
        for (int row = 0; row < 4; row++) {
            System.Console.WriteLine(cells[row, 0] + " " + cells[row, 1] + " " + cells[row, 2] + " " + cells[row, 3]);
        }
        // Looked up again on each print, because a new game replaces the scene's objects and the
        // old GameManeger with them.
        GameManeger gm = Object.FindObjectOfType<GameManeger>();
        System.Console.WriteLine("score " + gm.score.text + "  gate " + gm.gate.text + "  moves " + Object.FindObjectOfType<Moves>().Moves1.text);
        Vector2 cell = Object.FindObjectOfType<AutoGridLayout>().cellSize;
        System.Console.WriteLine("cell " + cell.x + " x " + cell.y);
    }
}
