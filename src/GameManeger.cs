/*
 * Runs a 4×4 sliding board whose cells hold bits, with 2 meaning empty. Start indexes the scene's
 * tiles into a grid and into row and column lines, then spawns four bits. Each Move slides every
 * line one step at a time, merging neighbours through the gate at the front of the p2 queue. A
 * changed board bumps the score, shows the next gate, drops the used one and spawns two bits.
 * Codes 1 to 6 mean NOR, OR, XOR, XNOR, AND and NAND.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManeger : MonoBehaviour {

    public int p;
    public int p1;
    //00 01 02 03 
    //10 11 12 13 
    //20 21 22 23 
    //30 31 32 33
    public UnityEngine.UI.Text score;
    public UnityEngine.UI.Text gate;
	private int scoreCount;
	/// <summary>
	/// Indexed [row, col] by each tile's indRow and indCol, which must lie in 0..3; a repeated pair
	/// overwrites.
	/// </summary>
	private Tiles[,] AllTiles = new Tiles[4, 4];
	/// <summary>
	/// Generate removes each cell it fills; UpdateEmptyTiles rebuilds the list from cells holding
	/// 2.
	/// </summary>
	private List<Tiles> EmptyTiles = new List<Tiles>();

	/// <summary>
	/// columns[c] runs from row 0 to row 3 and rows[r] from column 0 to column 3, so index 0 is the
	/// top or left end.
	/// </summary>
	private List<Tiles[]> columns = new List<Tiles[]>();
	private List<Tiles[]> rows = new List<Tiles[]>();
	/// <summary>
	/// Queue of gate codes: p2[0] drives this move's merges and p2[1] is the label shown after it.
	/// </summary>
	public List<int> p2 = new List<int>();
   

public int RandomGen()
{
     // Integer Random.Range excludes the max, so codes run 1 to 6.
     p = Random.Range(1,7);
     p2.Add(p);
     return p;
}
	
void Start() {
		Tiles[] tiles = FindObjectsOfType<Tiles>();
		// Seeds the queue so the first merging move uses NOR.
		p2.Add(1);
		foreach (var tile in tiles) {
			tile.Number = 2; //empty
			AllTiles[tile.indRow, tile.indCol] = tile;
			EmptyTiles.Add(tile);
		}
		columns.Add(new Tiles[]{
			AllTiles[0,0], AllTiles[1, 0], AllTiles[2, 0], AllTiles[3,0]
		});
		columns.Add(new Tiles[]{
			AllTiles[0,1], AllTiles[1, 1], AllTiles[2, 1], AllTiles[3,1]
		});
		columns.Add(new Tiles[]{
			AllTiles[0,2], AllTiles[1, 2], AllTiles[2, 2], AllTiles[3,2]
		});
		columns.Add(new Tiles[]{
			AllTiles[0,3], AllTiles[1, 3], AllTiles[2, 3], AllTiles[3,3]
		});

		rows.Add(new Tiles[]{
			AllTiles[0,0], AllTiles[0, 1], AllTiles[0, 2], AllTiles[0,3]
		});
		rows.Add(new Tiles[]{
			AllTiles[1,0], AllTiles[1, 1], AllTiles[1, 2], AllTiles[1,3]
		});
		rows.Add(new Tiles[]{
			AllTiles[2,0], AllTiles[2, 1], AllTiles[2, 2], AllTiles[2,3]
		});
		rows.Add(new Tiles[]{
			AllTiles[3,0], AllTiles[3, 1], AllTiles[3, 2], AllTiles[3,3]
		});

		Generate();
		Generate();
		Generate();
		Generate();

    }
public void NewGameButtonHandler()
{
    // Reset level
	  Application.LoadLevel(Application.loadedLevel);
}
	/// <summary>
	/// Makes at most one change toward index 0 and reports it; Move repeats it until false. An
	/// empty cell pulls in its upper neighbour, and two filled neighbours not merged this turn
	/// combine into cell i through gate p2[0], emptying i+1. With NOR, [0,0,2,1] becomes [1,2,2,1],
	/// then the 1 slides down to [1,1,2,2], where cell 0's flag stops another merge.
	/// </summary>
	bool MakeOneMoveDownIndex(Tiles[] LineOfTiles) { 
		for (int i = 0; i < LineOfTiles.Length -1; ++i) {
			if (LineOfTiles[i].Number == 2 && LineOfTiles[i +1].Number != 2) {
				LineOfTiles[i].Number = LineOfTiles[i + 1].Number;
				LineOfTiles[i +1].Number = 2;
				return true;
			}
			// The gate runs for every pair, empty ones included, but its result is stored only
			// when both cells hold a bit.
			int result = 1;
					switch(p2[0])
					{
					case 1:
    		result = this.NorGate(LineOfTiles[i].Number, LineOfTiles[i + 1].Number);
    		break;
			case 2:
    		result = this.OrGate(LineOfTiles[i].Number, LineOfTiles[i + 1].Number);
    		break;
			case 3:
    		result = this.XorGate(LineOfTiles[i].Number, LineOfTiles[i + 1].Number);
    		break;
			case 4:
    		result = this.XnorGate(LineOfTiles[i].Number, LineOfTiles[i + 1].Number);
    		break;
			case 5:
   			 result = this.AndGate(LineOfTiles[i].Number, LineOfTiles[i + 1].Number);
    		break;
			case 6:
    		result = this.NandGate(LineOfTiles[i].Number, LineOfTiles[i + 1].Number);
    		break;
		}
			if (LineOfTiles[i].Number != 2 &&  LineOfTiles[i+1].Number != 2 &&!LineOfTiles[i].mergeThisturn && ! LineOfTiles[i+1].mergeThisturn)
			{
				 LineOfTiles[i].Number = result;
				 LineOfTiles[i+1].Number = 2;
				 LineOfTiles[i].mergeThisturn = true;
				 return true;
			}
    }
    return false;
}

/// <summary>
/// Mirror of MakeOneMoveDownIndex, packing toward the last index and merging into the higher cell.
/// </summary>
bool MakeOneMoveUpIndex(Tiles[] LineOfTiles) {
    for (int i = LineOfTiles.Length - 1; i > 0; --i) {
    	if (LineOfTiles[i].Number == 2 && LineOfTiles[i- 1].Number != 2) {
    		LineOfTiles[i].Number = LineOfTiles[i - 1].Number; 
    		LineOfTiles[i - 1].Number = 2; 
            return true;
    	}
    	int result = 1;
			  switch(p2[0])
				{
				case 1:
    		result = this.NorGate(LineOfTiles[i].Number, LineOfTiles[i - 1].Number);
    		break;
				case 2:
    		result = this.OrGate(LineOfTiles[i].Number, LineOfTiles[i - 1].Number);
    		break;
				case 3:
    		result = this.XorGate(LineOfTiles[i].Number, LineOfTiles[i - 1].Number);
    			break;
				case 4:
    		result = this.XnorGate(LineOfTiles[i].Number, LineOfTiles[i - 1].Number);
    		break;
				case 5:
    		result = this.AndGate(LineOfTiles[i].Number, LineOfTiles[i - 1].Number);
    		break;
				case 6:
    		result = this.NandGate(LineOfTiles[i].Number, LineOfTiles[i - 1].Number);
    		break;
			}
			if (LineOfTiles[i].Number != 2 &&  LineOfTiles[i-1].Number != 2 &&!LineOfTiles[i].mergeThisturn && ! LineOfTiles[i-1].mergeThisturn)
			{
				 LineOfTiles[i].Number = result;
				 LineOfTiles[i-1].Number = 2;
				 LineOfTiles[i].mergeThisturn = true;
				 return true;
			}
    }
    return false;
}
/// <summary>
/// Random.Range(0, 2) yields 0 or 1, so a spawn is always a bit; with no empty cell nothing spawns.
/// </summary>
void Generate() {

	if (EmptyTiles.Count > 0) {
			int listpos = Random.Range(0, EmptyTiles.Count);
			int choice = Random.Range(0, 2);
            if (choice == 0)
            EmptyTiles[listpos].Number = 0;
                else if (choice == 1)
                 EmptyTiles[listpos].Number = 1;
            EmptyTiles.RemoveAt(listpos);

		}
}
public void ResetMergeFlags(){
    foreach (var tile in AllTiles) {
         tile.mergeThisturn = false;
    }
}
void UpdateEmptyTiles(){
 EmptyTiles.Clear();
  foreach (var tile in AllTiles) {
         if (tile.Number == 2)
        {
            EmptyTiles.Add(tile);
        }
}
 }
 public void Move(MoveDirection md)
 {
    // A code is drawn on every call, so when nothing moves p2 grows and p2[0] stays in use.
    p=RandomGen();
	 bool changed = false;
	 ResetMergeFlags();
	
	// rows.Count, 4, also indexes columns. Left and up pack toward index 0; right and down pack
	// toward index 3.
	for(int i = 0; i < rows.Count; i++) {
        switch (md) {
            case MoveDirection.down:
         	while (MakeOneMoveUpIndex(columns[i])) {
                        changed = true;
                    }
                    break;
            case MoveDirection.left:
                while (MakeOneMoveDownIndex(rows[i])) {
                        changed = true;
                    }
                    break;
        	case MoveDirection.right:
        while (MakeOneMoveUpIndex(rows[i])) {
                        changed = true;
                    }
                    break;
            case MoveDirection.up:
                while (MakeOneMoveDownIndex(columns[i])) {
                        changed = true;
                    }
            break;
        }
	 }
 if (changed) {
	// Counts changed moves, not merges; text that fails to parse reads as 0.
	int.TryParse(score.text, out scoreCount);
	scoreCount++;
	
	score.text = scoreCount.ToString();
   // Shows the gate the next changed move will use, since p2[0] is removed just below.
   switch(p2[1])
				{
				case 1:
    		this.gate.text = "NOR";
    		break;
				case 2:
    		this.gate.text = "Or";
    		break;
				case 3:
    		this.gate.text = "XOR";
    			break;
				case 4:
    		this.gate.text = "XNOR";
    		break;
				case 5:
    		this.gate.text = "AND";
    		break;
				case 6:
    		this.gate.text = "NAND";
    		break;
			}
     p2.RemoveAt(0);
// Refill the list before spawning, so the two new bits land on cells emptied by this move or still
// empty.
UpdateEmptyTiles();
        Generate();
        Generate();

    }

	}
    
    /// <summary>
    /// OR; every gate here returns 5 for input other than 0 or 1, such as the empty marker 2.
    /// </summary>
    public int OrGate( int a, int b)
        {
        if (a == 0)
        {
            if (b == 0)
            {
                return 0;
            }
            else if (b == 1)
            {
                return 1;
            }
        }
        else if (a == 1)
        {
            if (b == 0)
            {
                return 1;
            }
            else if (b == 1)
            {
                return 1;
            }
        }
        return 5;
    }
    /// <summary>
    /// NOR: 1 only for 0 and 0.
    /// </summary>
    public int NorGate(int a, int b)
    {
        if (a == 0)
        {
            if (b == 0)
            {
                return 1;
            }
            else if (b == 1)
            {
                return 0;
            }
        }
        else if (a == 1)
        {
            if (b == 0)
            {
                return 0;
            }
            else if (b == 1)
            {
                return 0;
            }
        }
        return 5;
    }
    /// <summary>
    /// XOR: 1 when the bits differ.
    /// </summary>
    public int XorGate(int a, int b)
    {
        if (a == 0)
        {
            if (b == 0)
            {
                return 0;
            }
            else if (b == 1)
            {
                return 1;
            }
        }
        else if (a == 1)
        {
            if (b == 0)
            {
                return 1;
            }
            else if (b == 1)
            {
                return 0;
            }
        }
        return 5;
    }
    /// <summary>
    /// XNOR: 1 when the bits match.
    /// </summary>
    public int XnorGate(int a, int b)
    {
        if (a == 0)
        {
            if (b == 0)
            {
                return 1;
            }
            else if (b == 1)
            {
                return 0;
            }
        }
        else if (a == 1)
        {
            if (b == 0)
            {
                return 0;
            }
            else if (b == 1)
            {
                return 1;
            }
        }
        return 5;
    }

    /// <summary>
    /// AND: 1 only for 1 and 1.
    /// </summary>
    public int AndGate(int a, int b)
    {
        if (a == 0)
        {
            if (b == 0)
            {
                return 0;
            }
            else if (b == 1)
            {
                return 0;
            }
        }
        else if (a == 1)
        {
            if (b == 0)
            {
                return 0;
            }
            else if (b == 1)
            {
                return 1;
            }
        }
        return 5;
    }
     /// <summary>
     /// NAND: 0 only for 1 and 1.
     /// </summary>
     public int NandGate(int a, int b)
    {
        if (a == 0)
        {
            if (b == 0)
            {
                return 1;
            }
            else if (b == 1)
            {
                return 1;
            }
        }
        else if (a == 1)
        {
            if (b == 0)
            {
                return 1;
            }
            else if (b == 1)
            {
                return 0;
            }
        }
        return 5;
    }
}
