/*
 * Window that shows exactly one of three option panels: common settings, hider controls or zombie
 * settings. A static instance is set in Awake and cleared in OnDestroy, so Show does nothing when
 * no window exists. Disabling the window hides all three panels.
 */
using UnityEngine;

public class OperationWindow : Window
{
    public enum Type
    {
        Common, Hider, Zombie
    }

    public Settings settings;
    public HiderOperation hider;

    private static OperationWindow instance;

    private GameObject _zombie;

    public GameObject zombie { get { return _zombie; } }

    public override void Awake()
    {
        // The zombie panel is found by child name and starts hidden. Renaming the child breaks
        // this lookup.
        _zombie = transform.FindChild("ZombieSettings").gameObject;
        _zombie.SetActive(false);
        base.Awake();
        instance = this;
    }

    public override void OnDestroy()
    {
        instance = null;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        settings.gameObject.SetActive(false);
        hider.gameObject.SetActive(false);
        zombie.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns off the other two panels before turning on the chosen one.
    /// </summary>
    public static void Show(Type t)
    {
        if (instance == null)
            return;

        switch (t)
        {
            case Type.Common:
                instance.hider.gameObject.SetActive(false);
                instance.zombie.gameObject.SetActive(false);
                instance.settings.gameObject.SetActive(true);
                break;
            case Type.Hider:
                instance.settings.gameObject.SetActive(false);
                instance.zombie.gameObject.SetActive(false);
                instance.hider.gameObject.SetActive(true);
                break;
            case Type.Zombie:
                instance.settings.gameObject.SetActive(false);
                instance.hider.gameObject.SetActive(false);
                instance.zombie.gameObject.SetActive(true);
                break;
        }
    }
}
