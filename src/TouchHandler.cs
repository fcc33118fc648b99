/*
 * Rebroadcasts four touch callbacks as events, passing this GameObject as the sender along with
 * the touch data.
 */
using UnityEngine;

public class TouchHandler : MonoBehaviour
{

    public event TouchDelegate TouchEndDelegate;
    public event TouchDelegate TouchBeginDelegate;
    public event TouchDelegate TouchMoveDelegate;
    public event TouchDelegate TapDelegate;

    public void OnTouchEnd (TouchInfo touchInfo)
    {
        // An event with no subscribers is null, hence the check before each raise.
        if (TouchEndDelegate != null) {
            TouchEndDelegate (gameObject, touchInfo);
        }
    }

    public void OnTouchBegin (TouchInfo touchInfo)
    {
        if (TouchBeginDelegate != null) {
            TouchBeginDelegate (gameObject, touchInfo);
        }
    }

    public void OnTouchMove (TouchInfo touchInfo)
    {
        if (TouchMoveDelegate != null) {
            TouchMoveDelegate (gameObject, touchInfo);
        }
    }

    public void OnTap (TouchInfo touchInfo)
    {
        if (TapDelegate != null) {
            TapDelegate (gameObject, touchInfo);
        }
    }
}
