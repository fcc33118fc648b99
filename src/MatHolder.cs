/*
 * Steps the first material slot of a skinned mesh through an ordered array, keeping level between
 * 0 and the last index. Each real change rewrites the renderer's shared materials.
 */
using UnityEngine;

public class MatHolder : MonoBehaviour
{
	public SkinnedMeshRenderer mesh;
	public Material[] materials;

	int level;

	public void Upgrade()
	{
		if (level < materials.Length - 1)
		{
			++level;
			Startup();
		}
	}

	public void Degrade()
	{
		if (level > 0)
		{
			--level;
			Startup();
		}
	}

	public void Recover()
	{
		if (level != 0)
		{
			level = 0;
			Startup();
		}
	}

	private void Startup()
	{
		// Copies the array, swaps slot 0 and assigns it back, because assigning the array is what
		// applies the change.
		Material[] materials = mesh.sharedMaterials;
		materials[0] = this.materials[level];
		mesh.sharedMaterials = materials;
	}
}
