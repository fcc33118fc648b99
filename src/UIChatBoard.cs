/*
 * Shows HTML text inside a background sprite sized to fit. Awake takes the first NGUIHTML and the
 * first UISprite among the direct children, and Start lays out the initial text.
 */
using UnityEngine;

public class UIChatBoard : MonoBehaviour {
    UISprite background;
    public float borderSize;
    NGUIHTML content;
	
	public string ContentText {
        get {
            return content.html;
        }
	    // The content is offset left by half its width and up by its height, and the background is
	    // centered at half that height, grown by borderSize on each axis.
	    set {
	        content.html = value;
	        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(content.transform);
	        content.transform.localPosition = new Vector3(-bounds.size.x / 2, bounds.size.y, -bounds.size.z / 2);
	        background.transform.localScale = bounds.size + new Vector3(borderSize, borderSize, borderSize);
	        background.transform.localPosition = new Vector3(0f, bounds.size.y / 2, 0f);
	    }
	}

	// Use this for initialization
	public void Awake() {
	    for (int i = 0; i < transform.childCount; ++i) {
	        GameObject child = transform.GetChild(i).gameObject;
	        if (content == null) {
	            content = child.GetComponent<NGUIHTML>();
	        }
	        if (background == null) {
	            background = child.GetComponent<UISprite>();
	        }
	    }
	}

    public void Start() {
        ContentText = content.html;
    }
    public void Follow(GameObject target, Vector3 offset)
    {
        // Adds a follower each call, so calling this twice stacks two followers.
        UIFollowTarget follow = gameObject.AddComponent<UIFollowTarget>();
        follow.target = target.transform;
        follow.offset = offset;
    }
}
