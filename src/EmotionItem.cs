using UnityEngine;

/// <summary>
/// One cell of the emotion picker, showing the sprite of its emotion row.
/// </summary>
public class EmotionItem : MonoBehaviour
{
    public UISprite icon;

    public com.syvanex.data.Emotion data { get; private set; }

    /// <summary>
    /// The image tag the chat text carries for this emotion; ChatBoard counts each such tag as one
    /// character.
    /// </summary>
    public string Tag
    {
        get { return "<img src=" + data.spriteName + "></img>"; }
    }

    public void SetDataSource(com.syvanex.data.Emotion emotion)
    {
        data = emotion;
        if (icon == null)
        {
            icon = GetComponentInChildren<UISprite>();
        }
        icon.spriteName = emotion.spriteName;
    }
}
