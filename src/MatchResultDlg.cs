/*
 * Result dialog that lists FightManager's winners as champion rows and shows the prize item given
 * by FightManager.WinPrize and PrizeTime. Awake wires the confirm, close and check buttons and
 * fills in the fixed texts. Each enable starts the Render coroutine. Each disable clears the prize
 * name, icon and level tag, so a reopened dialog starts empty.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MatchResultDlg : Dialog
{
    public GameObject confirm;
    public GameObject close;
    public GameObject check;

    public DayChampionList champions;

    public UITexture Texture;
    public UILabel Name;
    public EquipLevel stars;
    public UISprite levelTag;

    public UILabel notematch;
    public UILabel notechampion;

    private UILabel prizeLabel;

    public override void Awake()
    {
        UIEventListener.Get(confirm).onClick += OnClose;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(check).onClick += OnCheck;

        notematch.text = TextPool.Get(562);
        notechampion.text = TextPool.Get(563);

        // The prize label is optional: when no child Prize/Label exists, prizeLabel stays null and
        // its text is skipped.
        Transform t = transform.FindChild("Prize/Label");
        if (t != null)
        {
            prizeLabel = t.GetComponent<UILabel>();
            prizeLabel.text = TextPool.Get(583);
        }

        Judger.GetLevelTag(Texture.transform.parent, ref levelTag);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        StartCoroutine(Render(FightManager.WinPrize, FightManager.PrizeTime));
    }

    public override void OnDisable()
    {
        base.OnDisable();

        Name.text = string.Empty;
        Texture.mainTexture = null;

        Judger.SetLevelTag(levelTag, null);
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnCheck(GameObject go)
    {
        DialogMgr.Hide(this, false);
        HelpDialog.Help(HelpDialog.Type.Friendship);
    }

    IEnumerator Render(int itemid, int itemtime)
    {
        // Waits one frame before building the list, so rendering starts after the enable has
        // finished.
        yield return 0;

        List<DayChampionData> datas = new List<DayChampionData>();
        // Each entry of FightManager.Winners, keyed by role id, becomes one row; an empty Winners
        // gives an empty list.
        foreach (var winner in FightManager.Winners)
        {
            DayChampionData data = new DayChampionData()
            {
                roleid = winner.Key,
                property = winner.Value,
            };
            datas.Add(data);
        }
        champions.SetDataSouce(datas);
        StartCoroutine(champions.RenderTask());

        com.syvanex.data.Item item = GameData.instance.getItem(itemid);
        // An unknown prize id ends the coroutine after the champions are shown, leaving the prize
        // name, level tag and icon untouched.
        if (item == null)
        {
            yield break;
        }

        Name.text = GameData.ItemName(item, itemtime, false);
        Judger.SetLevelTag(levelTag, item.levelTag);

        string path = GameData.instance.GetIconPath(item);

        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);
        Texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
