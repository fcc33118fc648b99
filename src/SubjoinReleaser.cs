/*
 * When destroyed, passes its path back to the current level's asset loader with false as the
 * second argument, and skips this when no Level instance exists.
 */
using UnityEngine;

public class SubjoinReleaser : MonoBehaviour 
{
	internal	string				path;
	
	public void OnDestroy()
	{
		if ( Level.Instance != null )
		{
			Level.Instance.AssetLoader.Release( path , false );
		}
	}
}
