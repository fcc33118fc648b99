using UnityEngine;

/// <summary>
/// The offline tab of the battle toolbar: the robot training leads to the robot levels, the
/// shooting range starts at once on a random range map.
/// </summary>
public class OfflineWindow : Window
{
    public GameObject robot;
    public GameObject range;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(robot).onClick += OnRobot;
        UIEventListener.Get(range).onClick += OnRange;
    }

    void OnRobot(GameObject go)
    {
        WindowMgr.LoadWindow("BotLevelWindow");
    }

    void OnRange(GameObject go)
    {
        EventManager.Dispatch(OfflineEvents.RangeMode, null);
    }
}
