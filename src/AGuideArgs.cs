/*
 * A scene singleton with the references for the guide level. ShowAims activates every aim object,
 * and ShowArrows toggles every arrow and, if set, the guide area.
 */
using UnityEngine;

public class AGuideArgs : MonoBehaviour
{
    public Transform heroBorn;
	public Transform enemyBegin;
	public Transform enemyEnd; 
    public Transform[] gunIslands;
    public Transform[] warIslands;
    public AAimObject[] aimObjects;
    public GameObject[] arrows;
    public AGuideArea guideArea;

	public static AGuideArgs Instance { get; private set; }

    /// <summary>
    /// The latest instance wins, and Instance is null after it is destroyed.
    /// </summary>
    public void Awake() { Instance = this; }

    public void OnDestroy() { Instance = null; }

    public void ShowAims()
    {
        foreach (var e in aimObjects) e.gameObject.SetActive(true);
    }

    public void ShowArrows(bool visible)
    {
        if (guideArea != null)
            guideArea.gameObject.SetActive(visible);

        foreach (var e in arrows) e.SetActive(visible);
    }
}
