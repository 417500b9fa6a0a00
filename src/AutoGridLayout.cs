/*
 * Sizes grid cells so a serialized number of columns or rows fills the rect, taking the other
 * count from the child count; cellSize is recomputed on each horizontal layout pass.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[AddComponentMenu("Layout/Auto Grid Layout Group", 152)]
public class AutoGridLayout: GridLayoutGroup {
	
		[SerializeField] private bool m_IsColumn = false;
		[SerializeField] private int m_Column = 1;// Maximum can fit
		[SerializeField] private int m_Row = 1;// Maximum can fit

		public AutoGridLayout()
		{}

		public override void CalculateLayoutInputHorizontal(){
			
			base.CalculateLayoutInputHorizontal ();
                       //get number of column , number of row and cell size
			float column = -1.0f;
			float row = -1.0f;
			
			if(m_IsColumn) {
				
				column = m_Column;
				if(column <= 0)
					column = 1.0f;
				
				// Dividing by a float keeps the fraction, so 5 children in 2 columns give
				// CeilToInt(2.5) = 3 rows.
				row = Mathf.CeilToInt(transform.childCount / column);
				if(row <= 0)
					row = 1.0f;
				
			}else {
				
				row = m_Row;
				if(row <= 0)
					row = 1.0f;
				
				column = Mathf.CeilToInt(transform.childCount / row);
				if(column <= 0)
					column = 1.0f;
				
			}
			
			// Spacing and padding come off before dividing: 300 high, 3 rows, spacing 10 and no
			// padding gives (300 - 20) / 3 ≈ 93.3 per cell.
			float calculatedHeight = rectTransform.rect.height - ((row - 1.0f) * spacing.y) - (padding.top + padding.bottom);
			float calculatedWidth = rectTransform.rect.width - ((column - 1.0f) * spacing.x) - (padding.right + padding.left);
			Vector2 size = new Vector2(calculatedWidth / column, calculatedHeight / row );
			
			cellSize = size;
			
		}
		
		
}
