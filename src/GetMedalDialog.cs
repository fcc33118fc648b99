/*
 * Shows one newly earned medal at a time from the Ids queue. Each time the dialog is enabled, it
 * looks up the medal for the first queued Id, loads its icon, plays the intro animation, a
 * particle effect and a sound, and fills the labels. When the dialog is disabled, it stops the
 * effects, drops the texture and removes that Id, so the next showing presents the next queued
 * medal. The share button works only when the platform delegate allows sharing; otherwise the
 * button is disabled or hidden and the confirm button is moved.
 */
using com.syvanex.data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 負責顯示獲得勛章對話框. 在使用此對話框之前,要設置medal的ID.
/// </summary>

public class GetMedalDialog : RenderableDialog
{
    public UILabel medalName;

    public UILabel medalInfo;

    public UITexture medalTexture;

    private string medalPath;

    private Medal medalData;

    public GameObject shareBtn;

    public GameObject confirm;

    public ParticleSystemController[] effects;

    public GameObject effectPosProvider;

    /// <summary>
    /// Queue of medal Ids waiting to be shown. Entries are read from the front and removed in
    /// OnDisable.
    /// </summary>
    internal readonly List<int> Ids = new List<int>();

    /// <summary>
    /// 指定一个从未获得过的勋章Id
    /// </summary>
    [HideInInspector]
    public int Id
    {
        get
        {
            // With an empty queue this falls back to 22 instead of failing.
            return this.Ids.Count > 0 ? this.Ids[0] : 22;
        }
    }

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(confirm).onClick += onConfirm;
        // Without sharing, confirm is repositioned and the share button is disabled through
        // whichever button component it has, or deactivated if it has neither. The onShare handler
        // is attached only when sharing is enabled.
        if (!ThirdPartyDelegate.Instance.enableShare())
        {
            this.confirm.transform.localPosition = new Vector3(0, -137, 0);
            UIImageButton imgBtn = shareBtn.GetComponentInChildren<UIImageButton>();
            if(imgBtn != null)
            {
                imgBtn.isEnabled = false;
            }
            else
            {
                UIButton btn = shareBtn.GetComponentInChildren<UIButton>();
                if(btn != null)
                {
                    btn.isEnabled = false;
                }
                else
                {
                    this.shareBtn.SetActive(false);
                }
            }

        }
        else
        {
            UIEventListener.Get(shareBtn).onClick += onShare;
        }
    }

    private void onShare(GameObject sender)
    {
        // The medal is fetched before DialogMgr.Hide. If hiding disables the dialog, OnDisable
        // removes the first Id, and Id would then name a different medal.
        medalData = CsRankMgr.instance.getMedal(this.Id);

        DialogMgr.Hide(this);

        string imageupl = "http://cdn.example/icon/medal/" + medalData.id + ".jpg";
        // The share text is TextPool entry 149, formatted with the medal's info and name. The
        // image address is built from the medal id.
        SdkHandler.ShareImage(TextPool.Get(149, medalData.info, medalData.name), imageupl);
    }

    public void onConfirm(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (effects != null)
        {
            foreach (ParticleSystemController effect in effects)
            {
                if (effect != null)
                {
                    // Effects are deactivated rather than stopped, so the next RenderTask starts
                    // them again through Play.
                    effect.gameObject.SetActive(false);
                }
            }
        }
        this.medalTexture.mainTexture = null;

        // reset statuses
        if (Ids.Count > 0)
        {
            Ids.RemoveAt(0);
        }
    }

    protected override IEnumerator RenderTask()
    {
        // Waits one frame before loading so the dialog's enable work completes first.
        yield return 0;
        yield return StartCoroutine(PrepareResources());
        if (this.animation != null)
        {
            this.animation.Play();
        }
        if (this.effects != null && this.effectPosProvider != null)
        {
            // levelType is 1-based: a medal with levelType 2 plays effects[1]. medalData must
            // already be set by PrepareResources, which is why this step follows it.
            this.effects[medalData.levelType - 1].Play(this.effectPosProvider.transform.position, true);
        }
        this.Draw();
        AudioTools.PlayAudio(41, false, false);
    }

    protected IEnumerator PrepareResources()
    {
        // Sets both medalPath and medalData, which Draw reads later. Draw must not run before this
        // coroutine has finished loading.
        medalPath = CsRankMgr.instance.getMedalIconPath(this.Id);
        medalData = CsRankMgr.instance.getMedal(this.Id);

        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(medalPath, true);
    }

    protected void Draw()
    {
        Texture2D tex = AssetLoader.getResource<Texture2D>(medalPath);
        medalName.text = medalData.name;
        medalInfo.text = medalData.info;
        medalTexture.mainTexture = tex;
    }
}
