/*
 * Keeps a static handle to the live indicator and, on Awake, starts it hidden with the empty icon
 * and the "Miss" label.
 */
using UnityEngine;

public class FlukeIndicator : MonoBehaviour
{
    private const string Yes = "Icon_full";
    private const string No = "Icon_empty";

    private static FlukeIndicator instance;

    public UISprite state;
    public UILabel value;

    protected void Awake()
    {
        instance = this;

        gameObject.SetActive(false);
        state.spriteName = No;
        value.text = "Miss";
    }
    protected void OnDestroy()
    {
        instance = null;
    }

    public static void Show(bool show)
    {
    }
}
