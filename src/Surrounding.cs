/*
 * Moves this object clockwise around a rectangle, halfwidth by halfheight, centred on its parent's
 * origin, starting at the top-left corner and optionally rotating to face along each side. dir
 * selects the side: 0 top going right, 1 right going down, 2 bottom going left, 3 left going up.
 */
using UnityEngine;

public class Surrounding : MonoBehaviour {
	
	public bool fixdir = true;
	
	public float halfwidth;
	public float halfheight;
	public float speed;
	
	float x;
	float y;
	
	int dir;
	
	Transform trans;
	
	public void Awake()
	{
		trans = transform;
	}
	
	public void OnEnable()
	{
		x = -halfwidth;
		y = halfheight;
		dir = 0;
		
		if(trans == null)
		{
			trans = transform;
		}
		
		trans.localPosition = new Vector3 (x, y);
		trans.localEulerAngles = Vector3.zero;
	}
	
	public void Update () 
	{
		var move = speed * Time.deltaTime;
		
		switch(dir)
		{
		case 0:
			x += move;
			if(x > halfwidth)
			{
				// Overshoot past a corner carries into the next side. For example, x reaching
				// halfwidth + 0.3 clamps x to halfwidth and lowers y by 0.3.
				y += -x + halfwidth;
				x = halfwidth;
				dir = 1;
				if(fixdir)
				{
					trans.localEulerAngles = new Vector3(0, 0, 270);
				}
			}
			break;
		case 1:
			y -= move;
			if(y < -halfheight)
			{
				x += y + halfheight;
				y = -halfheight; 
				dir = 2;
				if(fixdir)
				{
					trans.localEulerAngles = new Vector3(0, 0, 180);
				}
			}
			break;
		case 2:
			x -= move;
			if(x < -halfwidth)
			{
				y += -x - halfwidth;
				x = -halfwidth;
				dir = 3;
				if(fixdir)
				{
					trans.localEulerAngles = new Vector3(0, 0, 90);
				}
			}
			break;
		case 3:
			y += move;
			if(y > halfheight)
			{
				x += y - halfheight;
				y = halfheight;
				dir = 0;
				if(fixdir)
				{
					trans.localEulerAngles = Vector3.zero;
				}
			}
			break;
		}
		
		// z is left at zero because the position is rebuilt from x and y each frame.
		trans.localPosition = new Vector3(x, y);
	}
}
