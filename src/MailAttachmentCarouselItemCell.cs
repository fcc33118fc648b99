/*
 * Shows one mail attachment in a cell. Type 1 is an item whose icon loads asynchronously; types 2
 * to 6 show a fixed currency sprite with an "x" count. Clear empties the cell and switches to the
 * empty background, and it also runs on disable.
 */
using System.Collections;

using UnityEngine;

using com.syvanex.data;
using com.syvanex.mail;

public class MailAttachmentCarouselItemCell : MonoBehaviour {
    public UISprite bg;
    public UISprite money;
    public UITexture item;
    public UILabel value;

    public void Render(MailAttachInfo data) {
        // The filled background is set for every type; Clear restores the empty one.
        bg.spriteName = "BG_Attachment2";

        switch (data.attachtype) {
            case 1: {
                    money.gameObject.SetActive(false);
                    // An item returns early and skips the count and the currency sprite below;
                    // RenderTask blanks the count instead.
                    StartCoroutine(RenderTask(data.attachid));
                    return;
                }
            case 2: {
                    money.spriteName = "Icon_gold";
                    break;
                }
            case 3: {
                    money.spriteName = "Icon_exp";
                    break;
                }
            case 4: {
                    money.spriteName = "Icon_whitegem";
                    break;
                }
            case 5: {
                    money.spriteName = "Icon_ResearchPoints";
                    break;
                }
            case 6: {
                    money.spriteName = "Icon_Bluegem";
                    break;
                }
        }
        // Stops any icon load still running from an earlier item in this cell, so it cannot
        // overwrite the texture cleared next.
        StopAllCoroutines();
        item.mainTexture = null;
        // For example, num 250 shows "x250".
        value.text = string.Format("x{0}", data.num);
        money.gameObject.SetActive(true);
    }

    IEnumerator RenderTask(int itemid) {
        value.text = string.Empty;
        Item itemdata = GameData.instance.getItem(itemid);
        // An unknown item id leaves the icon empty.
        if (itemdata == null) {
            yield break;
        }
        // Loads through the current modal dialog's loader, not the window's.
        AssetLoader loader = ModalMgr.currentDialog.loader;
        string path = GameData.instance.GetIconPath(itemdata);
        yield return loader.Load(path, true, true);
        item.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public void Clear() {
        StopAllCoroutines();
        item.mainTexture = null;
        value.text = string.Empty;
        money.gameObject.SetActive(false);
        bg.spriteName = "BG_Attachment";
    }

    public void OnDisable() {
        Clear();
        item.mainTexture = null;
    }

}
