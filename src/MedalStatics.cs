/*
 * Shows gold, silver and tong counts from a MetalCount in three labels, each given a fixed line
 * width of 60 on Awake.
 */
using UnityEngine;

public class MedalStatics : MonoBehaviour
{
    public UILabel gold;
    public UILabel silver;
    public UILabel tong;

    public void Awake()
    {
        silver.lineWidth = tong.lineWidth = gold.lineWidth = 60;
    }

    public void SetCount(MetalCount cout)
    {
        gold.text = cout.gold.ToString();
        silver.text = cout.silver.ToString();
        tong.text = cout.tong.ToString();
    }
}
