/*
 * Shows a centred IMGUI text label for duration seconds, then destroys its own GameObject. Create
 * spawns a bare object carrying the text, colour and duration. Each OnGUI changes the shared label
 * style's size, wrapping and colour, draws the label, then restores them.
 */
using UnityEngine;
 
public class TextTweener : MonoBehaviour {
	
	
	public static void Create(string content, Color color,  float duration = 1.5f)
	{
		GameObject tweener = new GameObject();
        TextTweener tt = tweener.AddComponent<TextTweener>();
		tt.label = content;
		tt.color = color;
		tt.duration = duration;
	}
	
	
	

	float startTime;
	
	Color color = Color.red;
	float duration = 1.0f;
	float fadeIn = 1.0f;
	int fontFrom = 24;
	int fontTo = 120;
	
	string label = string.Empty;
	

	public void Start () 
	{
		startTime = Time.time;
	}
	
	public void OnGUI () 
	{
		float countdown = Time.time - startTime;
		// Elapsed time comes from Time.time, so the label lasts duration seconds of scaled game
		// time.
		if(countdown > duration)
		{
			Destroy(gameObject);
			return;
		}
		float fontFactor = countdown / fadeIn;
		if(fontFactor > 1.0f)
		{
			fontFactor = 1.0f;
		}
		
		// GUI.skin is shared by all IMGUI drawing, so its previous values are saved here and
		// restored after drawing.
		int fontsizeSave = GUI.skin.label.fontSize;
		bool wordwrapSave = GUI.skin.label.wordWrap;
		Color colorSave = GUI.skin.label.normal.textColor;
		
		// The font size stays at the midpoint (120 + 24) / 2 = 72 for the label's whole life.
		GUI.skin.label.fontSize = (fontTo + fontFrom) / 2;
		GUI.skin.label.wordWrap = false;
	 
		GUI.skin.label.normal.textColor = color;
		GUIContent gctext = new GUIContent(label);
		// GetRect measures the text in the current style, so the rect fits the label before it is
		// centred on screen.
		Rect rect = GUILayoutUtility.GetRect(gctext, GUI.skin.label);
		rect.x = (Screen.width - rect.width)*0.5f;
		rect.y = (Screen.height - rect.height)*0.5f;
		GUI.Label(rect, label);
		
		GUI.skin.label.fontSize = fontsizeSave;
		GUI.skin.label.wordWrap = wordwrapSave;
		GUI.skin.label.normal.textColor = colorSave;
	}
}
