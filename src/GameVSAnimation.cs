/*
 * Shows the VS intro. Awake moves each texture 600 units left (even index) or right (odd index) of
 * its placed position, plus a random vertical offset. Start then plays sound 150 and the effect
 * after 2 seconds. marshal and unmarshal keep the textures and the effect in a ResourceHolder
 * component, not in the stream, which they return unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.io;
using UnityEngine;

public class GameVSAnimation : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
	public UITexture[] texture;
	public EffectController fx;
	
	const float time = 0.4f;	
	const float idle = 0.1f;
	const float gap = 0.15f;
	
	private readonly List<Vector3> from = new List<Vector3>();
	private readonly List<Vector3> dest = new List<Vector3>();
	
	public const int MarshalId = 17;
	
	protected void Awake()
	{		
		for (int i = 0; i < texture.Length; i++)
		{
			Vector3 p0 = texture[i].transform.localPosition;
			// For example, a texture at (0,0) with index 1 starts at (600, r), and one with index
			// 2 starts at (-600, r), with r between -200 and 200.
			Vector3 p1 = p0 + new Vector3(600 * ((i & 1) == 1 ? 1 : -1), Random.Range(-200f, 200f));
			
			dest.Add(p0);	
			from.Add(p1);
			
			texture[i].transform.localPosition = p1;			
		}
	}
	
	protected void Start()
	{
		Play();
	}
	
	protected void Play()
	{
		// Stopping earlier runs means a repeated call restarts the 2 second wait.
		StopAllCoroutines();		
		StartCoroutine(RenderTask());
	}
	
	private IEnumerator RenderTask()
	{
		yield return new WaitForSeconds(2);
		
		AudioTools.PlayAudio(150, true, false);
		
		if (fx != null)
		    fx.Play(true, 0, 1.0f, 0);
	}

	public OctetsStream marshal(OctetsStream os)
	{
		ResourceHolder hold = this.GetComponent<ResourceHolder>();
		if (hold == null)
			hold = this.gameObject.AddComponent<ResourceHolder>();
		// Slots 0 to 5 take the first six textures and slot 6 takes the effect, so texture must
		// hold at least six entries.
		hold.holdedResource = new Object[7];
		hold.holdedResource[0] = texture[0];
		hold.holdedResource[1] = texture[1];
		hold.holdedResource[2] = texture[2];
		hold.holdedResource[3] = texture[3];
		hold.holdedResource[4] = texture[4];
		hold.holdedResource[5] = texture[5];
		hold.holdedResource[6] = fx;
		return os;
	}

	public OctetsStream unmarshal(OctetsStream os)
	{
		ResourceHolder hold = this.GetComponent<ResourceHolder>();
		if (hold == null)
			return os;
		// Rebuilds exactly six textures from slots 0 to 5, whatever the array's earlier size;
		// without a ResourceHolder nothing is restored.
		texture = new UITexture[6];
		for (int i=0; i<texture.Length; i++)
		{
			texture[i] = (UITexture)hold.holdedResource[i];
		}
		fx = (EffectController)hold.holdedResource[6];
		return os;
	}
}
