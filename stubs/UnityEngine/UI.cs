// Stand-in for Unity's UI module (UnityEngine.UI), which is not rebuilt: the labels, images and grid
// layout that the scripts in src/ use, with no drawing.
namespace UnityEngine.UI {

    public class Text : Behaviour {
        public string text;
        public Color32 color;
    }

    public class Image : Behaviour {
        public Color32 color;
    }

    public class GridLayoutGroup : MonoBehaviour {
        public Vector2 spacing;
        public RectOffset padding = new RectOffset();
        public Vector2 cellSize;

        public RectTransform rectTransform {
            get { return (RectTransform)transform; }
        }

        // The layout pass; with no layout system behind it the plain grid has nothing to compute.
        public virtual void CalculateLayoutInputHorizontal() {
        }
    }
}
