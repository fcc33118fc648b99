using System.Globalization;
using UnityEngine;

/// <summary>
/// Health bar split into layers of block points each: the slider shows what is left of the top
/// layer and the label how many layers remain, e.g. max 1000, block 200 and hp 450 give a bar at
/// 0.25 and "x3".
/// </summary>
public class BloodBar : MonoBehaviour
{
    public UISlider bar;
    public UILabel layers;

    private int max;
    private int block;

    public void Init(int max, int block, int hp)
    {
        this.max = max;
        // A block of zero would divide by zero, so the whole bar is then one layer.
        this.block = block > 0 ? block : Mathf.Max(max, 1);
        ChangeTo(hp);
    }

    public void ChangeTo(int hp)
    {
        hp = Mathf.Clamp(hp, 0, max);

        int count = Mathf.CeilToInt((float)hp / block);
        int top = hp - (count - 1) * block;
        bar.sliderValue = count > 0 ? (float)top / block : 0f;

        if (layers != null)
        {
            layers.text = "x" + count.ToString(CultureInfo.InvariantCulture);
        }
    }
}
