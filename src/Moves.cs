/*
 * Counts arrow-key presses in a UI text apart from GameManeger, so a press that changes nothing
 * still counts; Instance points to the last Awake'd Moves.
 */
using UnityEngine;
using UnityEngine.UI;
public enum MoveDirection1 {
    left, right, up, down
}
public class Moves: MonoBehaviour {

    GameManeger gm;
    private int score;
  public static Moves Instance;
   public Text Moves1;
   public int moves2;
        void Awake()
     {
         gm = FindObjectOfType<GameManeger>();
          Instance = this;
          Moves1.text = "0";
    }

void Update () {
    if (Input.GetKeyDown(KeyCode.RightArrow)) {
		// The count is read back from the text each press; text that fails to parse restarts it at
		// 0 before the increment.
		int.TryParse(Moves1.text, out moves2);
	moves2++;
	
	Moves1.text = moves2.ToString();
        } else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
           	int.TryParse(Moves1.text, out moves2);
	moves2++;
	
	Moves1.text = moves2.ToString();
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow)) {
           	int.TryParse(Moves1.text, out moves2);
	moves2++;
	
	Moves1.text = moves2.ToString();
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow)) {
           	int.TryParse(Moves1.text, out moves2);
	moves2++;
	
	Moves1.text = moves2.ToString();
        }
    }

}
