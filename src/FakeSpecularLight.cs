/*
 * Spins this object about its local up axis by an angle built from the parent's coordinate sum and
 * the parent's rotation since Start.
 */
using UnityEngine;

public class FakeSpecularLight : MonoBehaviour
{	
	public float moveFactor;
	public float angleFactor;
	
	Transform parent;
	Quaternion startAngle;
	
	public void Awake()
	{
		
	}
	
	public void Start()
	{
		parent = transform.parent;
		startAngle = parent.rotation;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		var pos = parent.position;
		var angle = parent.rotation;
		// For example, with the parent at (1, 2, 0), rotated 10 degrees, moveFactor 5 and
		// angleFactor 2, the angle is 3*5 + 10*2 = 35 degrees.
		var posOffset = (float)pos.x + pos.y + pos.z;
		var distAngle = Quaternion.Angle(startAngle, angle);
		transform.rotation = Quaternion.identity;
		
		transform.Rotate(Vector3.up, posOffset * moveFactor + distAngle * angleFactor, Space.Self);
	}
}
