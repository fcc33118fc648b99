/*
 * When the level loads, quits unless this object's name matches the loaded level. Then, only in
 * black mode with isDark off, it strips lightmaps from child renderers and swaps the listed
 * shaders for a mobile diffuse one.
 */
using System.Collections.Generic;
using UnityEngine;

/** 简单的关卡数据检查模块,可根据需要增减对应的功能 */
public class LevelChecker : MonoBehaviour
{
	/** 关掉地图外壳上的光照贴图之类的 */
	public bool isDark;

	private static readonly Dictionary<string, string> replaceShaders = new Dictionary<string, string>
	{
		{"SyvaNex/Environment/Virtual Gloss Per-Vertex Additive (Supports Lightmap)", "SyvaNex/Mobile Diffuse"},
		{"SyvaNex/Environment/Virtual Gloss Per-Vertex Additive Decal", "SyvaNex/Mobile Diffuse"},
		{"SyvaNex/Environment/Self-illumination", "SyvaNex/Mobile Diffuse"},
	};

	public void Awake()
	{
		if (!name.Equals(Application.loadedLevelName))
		{
			Debug.Log("Map Hack");
			Application.Quit();
			return;
		}
		if(isDark || !CurrentRoom.instance.isBlackMode) {
			return;
		}
		Renderer[] renders = gameObject.GetComponentsInChildren<Renderer>();
		// A set is used so a material shared by several renderers is handled once; the change hits
		// the shared asset, so every renderer using it sees it.
		HashSet<Material> materials = new HashSet<Material>();
		foreach(Renderer render in renders) {
			var sharedMaterials = render.sharedMaterials;
			foreach(Material material in sharedMaterials) {
				materials.Add(material);
			}
			// 255 is the index Unity treats as no lightmap.
			render.lightmapIndex = 255;
		}
		foreach(Material material in materials) {
			string newShader;
			if(!replaceShaders.TryGetValue(material.shader.name, out newShader)) {
				continue;
			}
			material.shader = Shader.Find(newShader);
		}
	}
}
