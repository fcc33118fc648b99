using UnityEngine;

/// <summary>
/// Shows a weapon's damage to biochemical enemies as a row of marks: the first value marks are
/// lit. In the paired form the marks between the current and the next value are lit with the
/// change colour instead.
/// </summary>
public class BioDamageBar : MonoBehaviour
{
    public UISprite[] marks;

    public Color litColor = Color.white;
    public Color changeColor = Color.green;
    public Color dimColor = Color.gray;

    public void Set(int value)
    {
        Set(value, value, false);
    }

    /// <summary>
    /// Without pair only v1 is shown and v2 is ignored, as PropertyPair does.
    /// </summary>
    public void Set(int v1, int v2, bool pair)
    {
        if (!pair)
        {
            v2 = v1;
        }

        int low = Mathf.Min(v1, v2);
        int high = Mathf.Max(v1, v2);
        for (int i = 0; i < marks.Length; i++)
        {
            if (i < low)
            {
                marks[i].color = litColor;
            }
            else if (i < high)
            {
                marks[i].color = changeColor;
            }
            else
            {
                marks[i].color = dimColor;
            }
        }
    }
}
