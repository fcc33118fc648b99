/*
 * Once a battle-begin event arrives, switches the attached camera to clear only depth; it listens
 * from Awake until it is destroyed.
 */
using UnityEngine;

public class CameraFixedUp : MonoBehaviour
{
    void Awake()
    {
        EventManager.AddListener(BattleEvent.Battle_Begin, onBattleBegin);
    }

    void onBattleBegin(GameEvent evt)
    {
        gameObject.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
    }

    void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Battle_Begin, onBattleBegin);
    }
}
