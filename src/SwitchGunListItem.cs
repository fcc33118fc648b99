/*
 * Renders one weapon list entry by setting its sprite from the item's sketch sprite. Rendering
 * happens synchronously, so Render returns no coroutine and the render task is empty.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class SwitchGunListItem : BaseListItem<global::com.syvanex.data.Item>
{
    public UISprite weapon;

    public override void ForceRender()
    {
        var item = GameData.instance.getItem(data.id);
        weapon.spriteName = item.sketchSprite;
        weapon.MakePixelPerfect();

        NGUITools.SetActive(weapon.gameObject, true);
    }

    public override Coroutine Render(MonoBehaviour coMgr)
    {
        ForceRender();
        return null;
    }

    protected override sealed IEnumerator RenderTask()
    {
        yield break;
    }
}
