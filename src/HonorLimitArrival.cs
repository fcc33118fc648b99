/*
 * Shows the honor cap amount with a title and icon, and makes them visible only when
 * LimitData.honorPrompted is set at the moment the component is enabled.
 */
using com.syvanex.data;
using System.Globalization;
using UnityEngine;

public class HonorLimitArrival : MonoBehaviour
{
    public UILabel title;
    public UISprite honor;
    public UILabel amount;

    public void Awake()
    {
        // The title is set once, and all three widgets start hidden until OnEnable decides.
        title.text = TextPool.Get(437, new object[0]);
        this.Show(false);
    }

    public void OnEnable()
    {
        amount.text = LimitData.HonorUpper.ToString(CultureInfo.InvariantCulture);
        this.Show(LimitData.honorPrompted);
    }

    private void Show(bool visible)
    {
        title.gameObject.SetActive(visible);
        honor.gameObject.SetActive(visible);
        amount.gameObject.SetActive(visible);
    }
}
