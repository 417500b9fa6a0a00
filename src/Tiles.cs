/*
 * One board cell: the Number setter shows a styled bit for 0 or 1 and hides image and text for 2
 * or any other value, and GameManeger places the cell by indRow and indCol.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tiles : MonoBehaviour {

    /// <summary>
    /// Set on the cell that receives a merge result, which keeps it from merging again until
    /// GameManeger clears it next move.
    /// </summary>
    public bool mergeThisturn = false; 
      Text TileText;
    Image TileImage;

    public int indRow;
    public int indCol;
    int number;

    public int Number {
        get { return number; }
        set {
            number = value;
            if (number == 2) {
                this.SetEmpty();
            }
            else if (number == 1) {
                this.ApplyStyle(number);
                this.SetVisible();
            }
			else if (number == 0) {
                this.ApplyStyle(number);
                this.SetVisible();
            }
            
            
            else {
                this.SetEmpty();
            }
        }
    }

void Awake() {
        TileText = this.GetComponentInChildren<Text>();
        // Needs a child named Banna with an Image, fetched here before GameManeger's Start first
        // sets Number.
        TileImage = transform.Find("Banna").GetComponent<Image>();
    }


    void ApplyStyleFromHolder(int index)
    {
        // The label is the style's own Number field, not the tile's value.
        TileText.text = TileStyleHolder.Instance.TileStyles[index].Number.ToString();
        TileText.color = TileStyleHolder.Instance.TileStyles[index].textcolor;
        TileImage.color = TileStyleHolder.Instance.TileStyles[index].tilecolor;
    }

    void ApplyStyle(int num)
    {
        if (num == 0)
        {
            ApplyStyleFromHolder(0);
        }	
        else if (num == 1)
        {
            ApplyStyleFromHolder(1);
        }
        else
        {
            Debug.Log("give a check"+ num);
        } 
    }


    void SetVisible() {
        TileImage.enabled = true;
        TileText.enabled = true;
    }

    void SetEmpty() {
        TileImage.enabled = false;
        TileText.enabled = false;
    }


    void Update() {

    }
}
