/*
 * Counts frames in Update, skipping them while the time scale is at or below 0.01. Once a second
 * it publishes the count as fps and the reserved memory in millions of bytes, and draws them on
 * screen as memory, "MB:", then fps.
 */
using System.Collections;
using UnityEngine;

public class UIFPS : MonoBehaviour {
    int mFrames;
    public static int fps;
    public static int memory;

    public void Start() {
        StartCoroutine(UpdateFPS());
    }

    IEnumerator UpdateFPS() {
        for (; ; ) {
            yield return new WaitForSeconds(1f);
            fps = mFrames;
            mFrames = 0;
            memory = (int)(UnityEngine.Profiler.GetTotalReservedMemory() / 1000000);
        }
    }

    public void Update() {
        if (Time.timeScale > 0.01f) {
            ++mFrames;
        }
    }
    public void OnGUI() {
        GUI.contentColor = Color.red;
        GUI.skin.label.fontSize = 20;
        GUI.Label(new Rect(10, 10, 150, 60), memory + "MB:" + fps);
    }
}
