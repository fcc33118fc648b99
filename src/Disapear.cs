using UnityEngine;

public class Disapear : MonoBehaviour 
{
	
	public float disapearTime = 0;
	
	float bornTime = 0;
	Color color;
	
	Material material;
	
	// Use this for initialization
	void Start () 
	{
		bornTime = Time.time;
		
		color = Color.white;
		
		// renderer.material gives this object its own material instance, so the tint affects only
		// this object.
		material = renderer.material;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Alpha falls linearly from 1 to 0 over disapearTime seconds after Start.
		color.a = 1 - ((Time.time - bornTime) / disapearTime);
		
		if(color.a <= 0)
		{
			Destroy(gameObject);
		}
		else
		{
			material.SetColor("Tint", color);
		}
	
	}
}
