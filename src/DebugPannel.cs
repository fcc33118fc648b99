/*
 * On-screen debug tool. Each frame OnGUI draws a three-tab toolbar and, only on the second tab, a
 * panel of sliders. The sliders write straight into the user's TouchRotator sensitivity and into
 * static tuning fields (speed, the assist-aim toggle, error range, aim fov and bullet size) that
 * other code can read.
 */
using UnityEngine;

public class DebugPannel : MonoBehaviour
{
    private readonly Rect radarRect = new Rect(10, 40, 100, 100);
    private readonly Rect rockerRect = new Rect(10, Screen.height - 10 - 100, 100, 100);

    private readonly Rect sliderRect = new Rect(150, 50, 300.0f, 300);

    public static bool assistAim;

    private static int aiid = 1001;
    public static float SpeedVal = 5f;

    public static float errorRangeInInch = 0.12f;
    public static float fovForAim = 5;
    public static float BulletSize = 0.02f;

    private string[] guns;
    private int selectedGun = 0;
    private static readonly string[] toolbarTitle = new string[] {"nth", "ops", "weapons"};
    private int selectedToolbarIndex = 0;

    void Start()
    {
        selectedToolbarIndex = 0;
    }


    public void OnGUI()
    {
        // The chosen tab is kept between frames through selectedToolbarIndex.
        selectedToolbarIndex = GUI.Toolbar(new Rect(10, 10, 150, 20), selectedToolbarIndex, toolbarTitle);

        if (selectedToolbarIndex == 1)
            DrawOps();

    }

    void DrawOps()
    {
        GUILayout.BeginArea(sliderRect);

        // Requires the user object to have a TouchRotator among its children; the lookup repeats
        // on every GUI pass.
        TouchRotator tr = ClientManager.GetUser().GetComponentInChildren<TouchRotator>();
        // The slider keeps sensitivity within 10–300, so a larger value set elsewhere is pulled
        // back into range once this tab is shown.
        tr.sensitivity = GUILayout.HorizontalSlider(tr.sensitivity, 10f, 300);
        GUILayout.Label("sensitivity : " + tr.sensitivity);

        if (GUILayout.Button("Create AI"))
        {

        }

        GUILayout.Space(30);

        SpeedVal = GUILayout.HorizontalSlider(SpeedVal, 0.5f, 10.5f);
        GUILayout.Label("Speed : " + SpeedVal);


        GUILayout.Space(30);
        GUILayout.BeginHorizontal();
        assistAim = GUILayout.Toggle(assistAim, "Assist Aim");
        errorRangeInInch = GUILayout.HorizontalSlider(errorRangeInInch, 0.001f, 0.3f);
        GUILayout.EndHorizontal();
        GUILayout.Label("ErrorRange : " + errorRangeInInch);

        GUILayout.Space(30); 
        // The fov and bullet-size sliders share one row; only fov has a label.
        GUILayout.BeginHorizontal();

        GUILayout.Label("fov : " + fovForAim);

        fovForAim = GUILayout.HorizontalSlider(fovForAim, 1, 20);

        BulletSize = GUILayout.HorizontalSlider(BulletSize, 0.01f, 0.2f);

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }
}
