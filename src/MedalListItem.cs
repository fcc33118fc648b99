/*
 * Renders one medal with the player's count of it and its icon, which is greyed out when the
 * player has none.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;

using com.syvanex.data;

public class MedalListItem : BaseListItem<Medal>
{

    public UITexture medal;
    public UILabel count;

    [HideInInspector]
    public int medalId;

    public void OnDisable()
    {
        medal.mainTexture = null;
    }

    override protected IEnumerator RenderTask()
    {
        int value;
        // A medal missing from the player's dictionary leaves value at 0, so it shows 0 and is
        // greyed.
        UserManager.GetMedals().TryGetValue(data.id, out value);
        // Invariant culture keeps locale formatting out of the number.
        count.text = value.ToString(CultureInfo.InvariantCulture);
        if (medal != null)
        {
            string path = CsRankMgr.instance.getMedalIconPath(data.id);
            AssetLoader loader = WindowMgr.current.loader;
            yield return loader.Load(path, true);

            Texture2D texture = AssetLoader.getResource<Texture2D>(path);
            medal.mainTexture = texture;
            medal.color = value > 0 ? Color.white : Color.gray;
        }
    }
}
