/*
 * Converts the Walk and Run floats to their string forms once, when the component starts.
 */
using UnityEngine;

public class MoveAssistor : MonoBehaviour {
    float Walk;

    float Run;

    string sWalk;

    string sRun;

    readonly Rect AssistorRect = new Rect(10,80,Screen.width-100, Screen.height-80);

    private static bool expand = false;

    public void Start()
    {
        sWalk = Walk.ToString();
        sRun = Run.ToString();
    }
}
