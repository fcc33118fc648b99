/*
 * A scene singleton holding the anchors for the guided tutorial level: spawn and enemy path
 * transforms, aim targets, guide arrows and enemy islands. Other code finds it through Instance
 * and maps negative ids to transforms with GetTransform.
 */
using UnityEngine;

public class AGreenArgs : MonoBehaviour
{
    public const int HeroBornID = -100;
    public const int EnemyStart = -101;
    public const int EnemyStop = -102;
    public const int Enemy_Base = -200;
    public const int Enemy1_ID = -200;
    public const int Enemy2_ID = -201;
    public const int Enemy3_ID = -202;
    public const int Enemy4_ID = -203;

    public Transform heroBorn;
    public Transform enemyStart;
    public Transform enemyStop;
    public AAimObject[] aimObjects;
    public GameObject[] arrows;
    public AGuideArea arrowArea;
    public int[] enemys;
    public Transform[] bornIslands;

    public static AGreenArgs Instance { get; private set; }

    public Transform GetTransform(int id)
    {
        switch (id)
        {
            case HeroBornID: return heroBorn;
            case EnemyStart: return enemyStart;
            case EnemyStop: return enemyStop;
            // Any other id becomes an island index through Enemy_Base minus id, clamped to the
            // array. For example, -201 gives 1, an id above -200 gives 0, and -300 gives the last
            // island.
            default: return bornIslands[Mathf.Clamp(Enemy_Base - id, 0, bornIslands.Length - 1)];
        }
    }

    /// <summary>
    /// The most recently awakened instance wins. It is cleared on destroy, so callers must check
    /// for null.
    /// </summary>
    public void Awake() { Instance = this; }

    public void OnDestroy() { Instance = null; }

    public void ShowAims()
    {
        foreach (var e in aimObjects) e.gameObject.SetActive(true);
    }

    public void ShowArrows(bool visible)
    {
        // guideArea and arrowArea are optional, while every entry in arrows is toggled.
        if (arrowArea != null)
            arrowArea.gameObject.SetActive(visible);

        foreach (var e in arrows) e.SetActive(visible);
    }
}
