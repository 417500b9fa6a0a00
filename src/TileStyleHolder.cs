/*
 * Publishes style entries through a static Instance; Tiles reads index 0 for bit 0 and index 1 for
 * bit 1.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public  class TileStyle
{
    public int Number;
    public Color32 tilecolor;
    public Color32 textcolor;
}

public class TileStyleHolder : MonoBehaviour {

    public static TileStyleHolder Instance;
    
	public TileStyle[] TileStyles;

    void Awake()
    {
        Instance = this;
    }

}
