/*
 * Shows the rank reached for the rank id held in curData. PrepareResources looks up the rank
 * record and loads its icon through the loader, after which Draw fills the medal name and texture,
 * an optional talent hint and the newline-joined unlock descriptions. The confirm caption and the
 * confirm click test the same talent condition, so a dialog showing the talent hint also opens the
 * talent window on confirm. When sharing is enabled, the share button hides the dialog and passes
 * the rank name and an image address built from the rank id to the share call.
 */
using UnityEngine;
using com.syvanex.data;
using com.syvanex.user;
using com.syvanex.equip;
using System.Collections.Generic;
using System.Collections;
using System.Text;

public class LevelUpDialog : BaseRewardDialog<int>
{

    public GameObject shareBtn;
    public UILabel medalName;
    public UITexture medalTexture;
    public UILabel details;

    string levelPath;
    com.syvanex.data.Rank rankData;
    UILabel confirmLabel;
    GameObject close;
    public override void Awake()
    {
        base.Awake();
     
        // When sharing is unavailable the share button is hidden and confirm is moved to a fixed
        // local position.
        if (!ThirdPartyDelegate.Instance.enableShare())
        {
            shareBtn.SetActive(false);
            confirm.transform.localPosition = new Vector3(0, -204, 0);
        }
        else
        {
            UIEventListener.Get(shareBtn).onClick += onShare;
        }
        // The Close child is looked up by name and is optional; when it is absent no close handler
        // is attached.
        Transform closeBtn = transform.FindChild("Close");
        if (closeBtn != null) 
        {
            close = closeBtn.gameObject;
            UIEventListener.Get(close).onClick += OnClose;
        }
        Transform label = confirm.transform.FindChild("Label");
        if (label != null) 
        {
            confirmLabel = label.GetComponent<UILabel>();
        }
        
        InitLoader();
    }

    public override void OnEnable()
    {
        details.text = string.Empty;
        // Both labels are blanked before base.OnEnable runs, so text from a previously shown rank
        // is gone before Draw refills it.
        confirmLabel.text = string.Empty;
        base.OnEnable();
    }

    public override void onConfirm(GameObject sender)
    {
        if (Deblocker.CheckOpen("Talent", false) && TalentManager.TalentPointUnfull)
        {
            WindowMgr.LoadWindow("TalentWindow");
        }
        DialogMgr.Hide(this);
    }

    void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    void onShare(GameObject sender)
    {
        int rankId = curData;

        // Fetches the rank record again instead of using the field set in PrepareResources; an
        // unknown id returns early and leaves the dialog open.
        rankData = CsRankMgr.instance.getRank(rankId);

        if (rankData == null)
        {
            return;
        }

        DialogMgr.Hide(this);

        StringBuilder sb = new StringBuilder("http://cdn.rankshare.example/icon/rank/");
        sb.Append(rankData.id).Append(".jpg");

        SdkHandler.ShareImage(TextPool.Get(148, rankData.rankName), sb.ToString());
    }

    protected override IEnumerator PrepareResources()
    {
        int rankId = curData;
        levelPath = CsRankMgr.instance.getRankIconPath(rankId);
        rankData = CsRankMgr.instance.getRank(rankId);

        yield return loader.Load(levelPath);
    }

    protected override void Draw()
    {
        Texture2D texture = AssetLoader.getResource<Texture2D>(levelPath);

        medalName.text = rankData.rankName;
        medalTexture.mainTexture = texture;

        bool enableTalent = Deblocker.CheckOpen("Talent", false) && TalentManager.TalentPointUnfull;

        StringBuilder stringBuild = new StringBuilder();

        if (enableTalent)
        {
            stringBuild.Append(TextPool.Get(388));
            stringBuild.Append("\n");
        }

        int i;
        List<RankUnlock> unlockRank = GameData.instance.Unlock(curData);
        
        // Joins the descriptions with newlines and no trailing one. With three unlocks the loop
        // appends items 0 and 1, each followed by a newline, and exits with i at 2; the check
        // below then appends item 2 alone. An empty list appends nothing.
        for (i = 0; i < unlockRank.Count - 1; i++)
        {
            stringBuild.Append(unlockRank[i].desc);
            stringBuild.Append("\n");
        }
        if (i < unlockRank.Count)
        {
            stringBuild.Append(unlockRank[i].desc);
        }

        details.text = stringBuild.ToString();
        confirmLabel.text = TextPool.GetConcept(enableTalent ? 19 : 18);
        AudioTools.PlayAudio(42,false,false);
    }
}
