/*
 * Places one grade marker at a local position and sets its icon sprite and its score text,
 * formatted by Formatter.ToThousand with 1000.
 */
using UnityEngine;

public class PVEGradeItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel score;

    public void Render(Vector3 pos, string iconsp, int s)
    {
        transform.localPosition = pos;
        icon.spriteName = iconsp;
        score.text = Formatter.ToThousand(s,1000);
    }
}
