/*
 * Singleton component that adds its own AssetLoader in Awake and exposes it statically;
 * Assetloader throws before Awake runs or after OnDestroy clears Instance.
 */
using UnityEngine;

public class AudioLoader:MonoBehaviour
{
	public static AudioLoader Instance{get;private set;}
	public static AssetLoader Assetloader
	{
		get
		{
			return Instance.assetloader;
		}
	}
	AssetLoader assetloader;
	public void Awake()
	{
		Instance = this;
		assetloader = gameObject.AddComponent<AssetLoader>();
	}
	
	public void OnDestroy()
	{
		Instance = null;
	}
}
