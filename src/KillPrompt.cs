/*
 * Draws a one-line "killer KILL victim" notice with the immediate-mode GUI. The notice slides from
 * just above screen center to the top over disapearTime seconds, then the component destroys its
 * own GameObject.
 */
using UnityEngine;

public class KillPrompt : MonoBehaviour
{
	
	/// <summary>
	/// The dis apear time.
	/// </summary>
	public float disapearTime;
	
	/// <summary>
	/// 被杀者姓名
	/// </summary>
	public string killedName;
	
	/// <summary>
	/// 角色姓名
	/// </summary>
	public string killerName;
	
	private float startTime; 
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	void OnGUI ()
	{
		
		float finishY = Screen.height/2f - 30;
		
		// Fraction of the lifetime elapsed. For example, disapearTime 2 at 1 s gives 0.5, and on a
		// 720-pixel screen finishY 330 becomes curY 165.
		float curTime = (Time.time - startTime)/disapearTime;
		
		if (curTime > 1)
		{
			Destroy(gameObject);
			return;
		}
		
		float curY =Mathf.Lerp(finishY, 0, curTime); 
		
		GUILayout.BeginArea(new Rect(Screen.width/2f -300, curY, 600, 60));
		
		GUI.skin.label.fontSize = 16;
		
		GUI.skin.label.wordWrap = false;
		
		GUILayout.BeginHorizontal();
		
		Color cachedColor = GUI.skin.label.normal.textColor;
		
		GUILayout.FlexibleSpace();
		
		GUI.skin.label.normal.textColor = Color.cyan;
		
		GUILayout.Label(killerName);
		
		GUILayout.Space(5);
		
		GUI.skin.label.normal.textColor = Color.black;
		
		GUILayout.Label("KILL");
		
		GUILayout.Space(5);
		
		GUI.skin.label.normal.textColor = Color.magenta;
		
		GUILayout.Label(killedName);
		
		// The shared skin color is restored so later labels are not tinted.
		GUI.skin.label.normal.textColor = cachedColor;
		
		GUILayout.FlexibleSpace();
		
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
		
	}
}
