/*
 * Base for carousel cells: Render shows one data item, and Clear empties the cell.
 */
using UnityEngine;

public abstract class CarouselItemCell : MonoBehaviour 
{
	public abstract void Render(AssetLoader loader, object data);

	public abstract void Clear();
}
