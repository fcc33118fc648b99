/*
 * Scene singleton that caches the object named Spawn at Awake, exposes its transform and toggles
 * its visibility. It clears Instance on destroy and dispatches RangeLevelSuccess with the loaded
 * scene name when a level loads.
 */
using client;
using UnityEngine;

public class RangeLevel : MonoBehaviour
{
    public static RangeLevel Instance { get; private set; }

    private GameObject spawn;

    protected void Awake()
    {
        Instance = this;

        spawn = GameObject.Find("Spawn");
    }

    protected void OnDestroy()
    {
        Instance = null;
        StopAllCoroutines();
    }

    protected void OnLevelWasLoaded(int level)
    {
        EventManager.Dispatch(Events.RangeLevelSuccess, Application.loadedLevelName);
    }

    public Transform Spawn
    {
        get
        {
            return spawn.transform;
        }
    }

    public void SetSpawn(bool visible = false)
    {
        spawn.SetActive(visible);
    }

}
