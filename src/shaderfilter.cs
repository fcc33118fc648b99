/*
 * Swaps custom shaders on mesh and skinned renderers for built-in Unity shaders, using a fixed
 * name table. ReplaceShaders applies the table to a given object's active renderers. Awake, only
 * in the room's black mode, replaces every material's shader on its own object and falls back to
 * Mobile/Diffuse for names not in the table.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderFilter : MonoBehaviour
{
	static readonly Dictionary<string, KeyValuePair<string,bool>> replaceShaders = new Dictionary<string, KeyValuePair<string, bool> > ();

	static ShaderFilter ()
	{
		// Keys are matched exactly against the material's current shader name; only the pair's Key
		// is read.
		replaceShaders.Add ("SyvaNex/BRDFLit", new KeyValuePair<string, bool>("Mobile/Diffuse", true));
		replaceShaders.Add ("SyvaNex/BRDFLit-gun-alpha", new KeyValuePair<string, bool>("Transparent/Diffuse", true));
		replaceShaders.Add ("SyvaNex/BRDFLit-gun", new KeyValuePair<string, bool>("Mobile/Diffuse", true));
		replaceShaders.Add ("SyvaNex/BRDFLit-mine", new KeyValuePair<string, bool>("Mobile/Bumped Specular", true));
		replaceShaders.Add ("SyvaNex/BRDFLit_Mine_Alpha", new KeyValuePair<string, bool>("Transparent/Specular", true));
	}

	public static void ReplaceShaders (GameObject go, bool useLightProbes = false)
	{
		Renderer[] render = go.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in render)
		{
			if (r is MeshRenderer || r is SkinnedMeshRenderer)
			{
				r.useLightProbes = false;
				// Both paths edit sharedMaterials, so every object using the same material asset
				// sees the change.
				foreach (Material m in r.sharedMaterials)
				{
					string shaderName = m.shader.name;
					KeyValuePair<string,bool> target;
					if (replaceShaders.TryGetValue (shaderName, out target))
					{
						m.shader = Shader.Find (target.Key);
                        // Mapped materials also have their tint reset to white.
                        m.color = Color.white;
					}

					// Checks the name read before any swap, so any shader whose name contains
					// Error falls back to Mobile/Diffuse.
					if(shaderName.Contains("Error"))
                    {
                        m.shader = Shader.Find("Mobile/Diffuse");
                    }
				}
			}
		}
	}

	private void Awake ()
	{
		if (CurrentRoom.instance.isBlackMode) {
			// true includes inactive children, unlike ReplaceShaders.
			Renderer[] render = GetComponentsInChildren<Renderer>(true);
			foreach (Renderer r in render) {
				if (r is MeshRenderer || r is SkinnedMeshRenderer) {
					r.useLightProbes = false;
					foreach (Material m in r.sharedMaterials) {
						string shaderName = m.shader.name;
						KeyValuePair<string, bool> target;
                        // Every material is changed here: mapped names get their table target and
                        // all others get Mobile/Diffuse, while the color is kept.
                        m.shader = replaceShaders.TryGetValue(shaderName, out target) ? Shader.Find(target.Key) : Shader.Find("Mobile/Diffuse");
					}
				}
			}
		}
	}
}
