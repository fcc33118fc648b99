/*
 * Draws straight lines in immediate-mode GUI by stretching and rotating a shared 1x1 white
 * texture. Every overload funnels into the Vector2/Color/width version, using GUI.contentColor and
 * a width of 1 as defaults.
 */
using UnityEngine;

public class Drawing
{
	public static void DrawLine(Rect rect) { DrawLine(rect, GUI.contentColor, 1.0f); }
	public static void DrawLine( Rect rect, Color color ) { DrawLine(rect, color, 1.0f); }
	public static void DrawLine( Rect rect, float width ) { DrawLine(rect, GUI.contentColor, width); }
	public static void DrawLine( Rect rect, Color color, float width )
	{
		// The Rect form runs from its top-left corner to its bottom-right corner.
		DrawLine( new Vector2(rect.x, rect.y), new Vector2(rect.x + rect.width, rect.y + rect.height), color, width);
	}
	public static void DrawLine( Vector2 pointA, Vector2 pointB ) { DrawLine( pointA, pointB, GUI.contentColor, 1.0f); }
	public static void DrawLine( Vector2 pointA, Vector2 pointB, Color color ) { DrawLine( pointA, pointB, color, 1.0f); }
	public static void DrawLine( Vector2 pointA, Vector2 pointB, float width ) { DrawLine( pointA, pointB, GUI.contentColor, width); }
	public static void DrawLine( Vector2 pointA, Vector2 pointB, Color color, float width )
	{
		Matrix4x4 matrix = GUI.matrix;
		// The texture is created on first use and reused after that.
		if (!lineTex)
		{ 
			lineTex = new Texture2D( 1, 1 ); 
			lineTex.SetPixel( 0, 0, Color.white ); 
			lineTex.Apply(); 
		}
		Color savedColor = GUI.color;
		GUI.color = color;
		// Vector3.Angle is unsigned, so the next line negates it when the line heads upward on
		// screen (GUI y grows downward).
		float angle = Vector3.Angle( pointB - pointA, Vector2.right );
		if( pointA.y > pointB.y ) { angle = -angle; }
		// X is scaled to the line length and y to the width. For A(10,10) and B(40,50) the length
		// is 50.
		Vector2 scale = new Vector2( (pointB - pointA).magnitude, width), piv = new Vector2( pointA.x, pointA.y+0.5f); 
		GUIUtility.ScaleAroundPivot( scale, piv );
		GUIUtility.RotateAroundPivot( angle, pointA );
		GUI.DrawTexture( new Rect( pointA.x, pointA.y, 1, 1 ), lineTex );
		GUI.color = savedColor;
		// The saved color and matrix are restored so later GUI calls are unaffected.
		GUI.matrix = matrix;
	}
	
	public static Texture2D lineTex;
}
