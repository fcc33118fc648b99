/*
 * Renders one goal-chip row: it loads the item icon and shows the item name with every "Fragment"
 * removed, plus the owned amount. A row whose item is unknown stays blank.
 */
using System.Collections;
using UnityEngine;

public class GoalChiplistitem : BaseListItem<GoalChipInfo>
{
    public UILabel countLabel;
    public UILabel nameLabel;
    public UITexture texture;

    protected override IEnumerator RenderTask()
    {
        var item = GameData.instance.getItem(data.id);
        if (item != null)
        {
            var textureName = GameData.instance.GetIconPath(item);
            yield return WindowMgr.current.loader.Load(textureName, true, true);
            texture.mainTexture = AssetLoader.getResource<Texture2D>(textureName);
            nameLabel.text = item.name.Replace("Fragment",string.Empty);
            countLabel.text = data.amount.ToString();
        }
    }
}
