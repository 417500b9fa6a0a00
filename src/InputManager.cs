/*
 * Turns arrow-key presses into GameManeger.Move calls, at most one per frame since the checks form
 * an else-if chain.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

    GameManeger gm;

    void Awake()
     {
        // Looked up once, so a GameManeger must be in the scene.
        gm = FindObjectOfType<GameManeger>();
    }


    void Start () {
	
	}
	

	void Update () {
        
        if (Input.GetKeyDown(KeyCode.RightArrow)) {
            gm.Move(MoveDirection.right);
        } else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
            gm.Move(MoveDirection.left);
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow)) {
            gm.Move(MoveDirection.up);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow)) {
            gm.Move(MoveDirection.down);
        }
    }
}

public enum MoveDirection {
    left, right, up, down
}
