/*
 * A widget whose `relativeSize` comes from a serialized `size`. When `setGridElementSize` is set,
 * the first read replaces that size with the cell size of the nearest `UIGrid` on this object or
 * an ancestor.
 */
using UnityEngine;

public class EmptyWidget : UIWidget
{
	public override Vector2 relativeSize
	{
		get
		{
			if (this.setGridElementSize)
			{
				for (Transform transform = base.transform; transform != null; transform = transform.parent)
				{
					UIGrid component = transform.gameObject.GetComponent<UIGrid>();
					if (component)
					{
						this.size.x = (float)component.cellWidth;
						this.size.y = (float)component.cellHeight;
						break;
					}
				}
				// Cleared even if no grid is found, so the search runs at most once and later
				// reads return the stored size.
				this.setGridElementSize = false;
			}
			return this.size;
		}
	}

	[SerializeField]
	private Vector2 size;

	[SerializeField]
	private bool setGridElementSize;
}
