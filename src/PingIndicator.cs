/*
 * Every half second shows the current round-trip value from client.DataPool, colors it by range
 * and then asks for a fresh measurement.
 */
using UnityEngine;
using System.Collections;

public class PingIndicator : MonoBehaviour
{
    public const string High = "Icon_full";
    public const string Middle = "Icon_normal";
    public const string Low = "Icon_empty";

    public const int LowValue = 100;
    public const int HighValue = 200;

    public UISprite state;
    public UILabel value;

    public void OnEnable()
    {
        StartCoroutine(RenderTask());
    }

    private IEnumerator RenderTask()
    {
        // Disabling the component does not stop a Unity coroutine, so this check is what ends the
        // loop.
        while (enabled)
        {
            int ping = client.DataPool.rtti;
            value.text = string.Format("PING {0}", ping);
            // Below 100 is green, above 200 red, and 100 to 200 inclusive yellow; for example, 150
            // gives the Middle icon.
            if (ping < LowValue)
            {
                state.spriteName = Low;
                value.effectColor = Color.green;
            }
            else if (ping > HighValue)
            {
                state.spriteName = High;
                value.effectColor = Color.red;
            }
            else
            {
                state.spriteName = Middle;
                value.effectColor = Colors.Yellow;
            }
            client.DataPool.RefreshRTTI();
            yield return new WaitForSeconds(0.5f);
        }
    }
}
