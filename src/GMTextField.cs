/*
 * Debug on-screen panel drawn every GUI pass. It can change the hero's weapon from a typed id and
 * play a named effect for 5 seconds. It also picks a monster id, exposed statically through
 * monsterid, and pauses the game.
 */
using UnityEngine;

public class GMTextField : MonoBehaviour
{
    public static bool isOpened = false;
    string weaponid = string.Empty;
    string roleid = string.Empty;
    string effectName = string.Empty;
    bool isPaused = false;
    bool isPlayed = false;
    bool is_fps_effect = true;
    private static readonly string[] toolbar =  new string[5] {"10001", "10002", "10003", "24", "1001"};
    private static int selectedndex = 0;
    public static int monsterid
    {
        get
        {
            // Parses the selected toolbar label, so the labels must stay numeric.
            return int.Parse(toolbar[selectedndex]);
        }
    }
    public void OnGUI()
    {
        Color backgroundColor = GUI.backgroundColor;
        float y = 60;
        GUI.backgroundColor = Color.white;
        GUI.Box(new Rect(20, y, 60, 25), "Weapon");
        weaponid = GUI.TextField(new Rect(80, y, 100, 25), weaponid);

        if (GUI.Button(new Rect(180, y, 60, 25), "Change"))
        {
            int idx;
            // Text that does not parse is ignored.
            if (int.TryParse(weaponid, out idx))
            {
                ClientManager.ChangeWeapon(client.DataPool.HeroID, idx, -1, -1, -1);
            }
        }
        y += 40;
        GUI.Box(new Rect(20, y, 60, 25), "Effect:");
        is_fps_effect = GUI.Toggle(new Rect(80, y, 60, 25), is_fps_effect, "FP特效");
        effectName = GUI.TextField(new Rect(140, y, 140, 25), effectName);
        if (GUI.Button(new Rect(280, y, 60, 25), "Play"))
        {
            // The toggle chooses between the cached effect list and a skill effect attached to
            // this transform.
            if (is_fps_effect)
            {
                ACacheEffects.Add(effectName, 5f);
            }
            else
            {
                Level.Instance.AddSkillEffect(this.transform, effectName, 5f, true, 0f);
            }
        }
        y += 40;
        GUI.Label(new Rect(10, y, 60, 20), "调试怪:");
        selectedndex = GUI.Toolbar(new Rect(80, y, 320, 20), selectedndex, toolbar);
        y += 40;
        GUI.Label(new Rect(10, y, 60, 20), "暂停:");
        isPaused = GUI.Toggle(new Rect(80, y, 60, 25), isPaused, isPaused ? "继续" : "暂停");
        // Written on every GUI pass, so while the panel is drawn it overrides any other timeScale
        // setting.
        Time.timeScale = isPaused ? 0 : 1;
        GUI.backgroundColor = backgroundColor;
    }
}
