/*
 * Shows one map's name and minimap. Assigning MapID looks the map up, sets the label, starts a
 * coroutine to load its icon, and shows notice 83 when the map's status is 0. OnDisable resets the
 * id to -1 and hides and empties the minimap.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class LevelChoice : MonoBehaviour
{
    public UILabel levelName;
    public UITexture minimap;

    private int mapid = -1;

    public int MapID
    {
        set
        {
            mapid = value;

            Map map = CsGameRuleMgr.instance.getMap(mapid);
            levelName.text = map.name;

            StartCoroutine(RenderIcon());

            // 地图没开启, 提示不可进入
            if (map.status == 0) {
                Callboard.Show(83);
            }
        }
    }

    public IEnumerator RenderIcon()
    {
        string path = CsGameRuleMgr.instance.GetIconPath(mapid);
        AssetLoader assetLoader = WindowMgr.current.loader;
        yield return assetLoader.Load(path, true, true);

        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        // The minimap is shown again only once its texture has loaded, because OnDisable hid it.
        NGUITools.SetActive(minimap.gameObject, true);
        minimap.mainTexture = texture;
    }

    public void OnDisable()
    {
        mapid = -1;
        levelName.text = string.Empty;
        minimap.mainTexture = null;

        NGUITools.SetActive(minimap.gameObject, false);
    }
}
