/*
 * Draws the step-by-step guide on top of GreenPanel: a center text box, full-screen picture panels
 * for a few guides, a tip panel with an optional picture, and an arrow label that slides to the
 * control being taught and then tracks it. Show loads the guide config into guideData, which
 * Indicate and the click handlers read later, and clicks on the center box or the background
 * advance the guide through AGreenGuider. The slide and follow coroutines share slipIndex and
 * indicateTrans, which is how a newer request stops an older animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GreenParts : MonoBehaviour
{
    /// <summary>
    /// Seconds the arrow takes to slide to its target.
    /// </summary>
    private const float SlipTime = 0.5f;

    public GuideLabel center;
    public GlintLabel indicator;
    public GuideLabel handheld;
    public GuideLabel detail;
    public GuideLabel detail2;
    public GameObject bg;
    public GameObject tipPanel;
    public UILabel tipTitle;
    public UILabel tipDetail;
    public UITexture guidePic;
    public AudioClip clickAudio;

    /// <summary>
    /// Stays null when the guide id has no config; Indicate(int) checks it before reading.
    /// </summary>
    private com.syvanex.data.GameGuide guideData;
    private Transform indicateTrans;
    private float showTime;
    /// <summary>
    /// Token for the newest slide: each Slipping call bumps it, and an older coroutine stops once
    /// its copy no longer matches.
    /// </summary>
    private int slipIndex = 0;

    protected void Awake()
    {
        center.Click += OnCenterClick;
        UIEventListener.Get(bg).onClick += OnBGClicked;
    }
    protected void OnDestroy()
    {
        center.Click = null;
    }


    public void Show(int guideid)
    {
        // Clears arrow and tip but leaves the center box as it is, then raises the background that
        // catches clicks for the full-picture guides.
        HideAll(false);

        NGUITools.SetActive(bg, true);

        guideData = GuideConfigs.Instance.GetGuide(guideid);
        if (guideData != null)
        {
            var audio = AudioTools.PlayAudio(guideData.audio0, false, false);
            // Guides 2, 11 and 15 show a full-picture panel instead of the center text; FullPic
            // has already switched that panel on when it returns true.
            if (FullPic(guideid))
            {
                return;
            }
            Show(guideData.content, audio != null ? audio.length : SlipTime);
        }
    }
    public void Indicate(GameObject go, string content, GlintDirection dir = GlintDirection.Down)
    {
        if (go != null && guideData != null)
        {
            TransIndicator(guideData.indicator, go.transform, false, dir);
        }
        else
        {
            if (indicator.gameObject.activeSelf)
            {
                indicator.gameObject.SetActive(false);
            }
            indicateTrans = null;
        }
    }
    public void ShowBG()
    {
        NGUITools.SetActive(bg, true);
    }

    private void Show(string content, float time)
    {
        center.Text = content;

        if (!center.gameObject.activeSelf)
        {
            center.gameObject.SetActive(true);
        }
    }
    private void HideAll(bool full = true)
    {
        if (indicator.gameObject.activeSelf) indicator.gameObject.SetActive(false);
        CloseTip();
        if (full && center.gameObject.activeSelf) center.gameObject.SetActive(false);
        NGUITools.SetActive(bg, false);
    }
    public void CloseTip()
    {
        if (tipPanel.activeSelf) tipPanel.SetActive(false);
    }

    private void OnCenterClick()
    {
        // FullPic runs first, so clicking the text of guide 2, 11 or 15 opens its picture panel
        // and waits for a background click instead of advancing.
        NGUITools.SetActive(bg, false);
        NGUITools.PlaySound(clickAudio);
        var fullpic = FullPic(AGreenGuider.CurrentID);
        if (fullpic)
        {
            return;
        }
        switch (AGreenGuider.CurrentID)
        {
            // Guide 1 is text only: the click completes it without pointing at anything.
            case 1:
                AGreenGuider.TaskComplete();
                return;
            // Guide 18 opens the fire-mode dialog, then falls through to the usual arrow, hide and
            // TaskReceive steps.
            case 18:
                DialogMgr.Load("GreenFireModeDlg", false);
                break;
        }
        Indicate(AGreenGuider.CurrentID);
        if (center.gameObject.activeSelf)
        {
            center.gameObject.SetActive(false);
        }
        AGreenGuider.TaskReceive();
    }
    private void OnHandheldClick()
    {
        if (Time.time + 2 < showTime)
        {
            return;
        }
        handheld.gameObject.SetActive(false);

        NGUITools.SetActive(bg, false);

        if (AGreenGuider.CurrentID == 2)
        {
            AGreenGuider.TaskComplete();
        }
    }
    private void OnDetailClick()
    {
        if (Time.time + 2 < showTime)
        {
            return;
        }
        detail.gameObject.SetActive(false);

        NGUITools.SetActive(bg, false);

        if (AGreenGuider.CurrentID == 11)
        {
            AGreenGuider.TaskComplete();
        }
    }
    private void OnDetail2Click()
    {
        if (Time.time + 2 < showTime)
        {
            return;
        }
        detail2.gameObject.SetActive(false);

        NGUITools.SetActive(bg, false);

        if (AGreenGuider.CurrentID == 15)
        {
            AGreenGuider.TaskComplete();
        }
    }
    private void OnBGClicked(GameObject go)
    {
        // Background clicks only matter for the full-picture guides, which close their panel and
        // complete, and for guide 18, which hides everything and opens the fire-mode dialog; other
        // ids are ignored.
        switch (AGreenGuider.CurrentID)
        {
            case 2:
                OnHandheldClick();
                break;
            case 11:
                OnDetailClick();
                break;
            case 15:
                OnDetail2Click();
                break;
            case 18:
                HideAll(true);
                DialogMgr.Load("GreenFireModeDlg", false);
                break;
        }
    }


    private bool FullPic(int guideid)
    {
        switch (guideid)
        {
            case 2:
                handheld.gameObject.SetActive(true);
                center.gameObject.SetActive(false);
                showTime = Time.time;
                return true;
            case 11:
                detail.gameObject.SetActive(true);
                center.gameObject.SetActive(false);
                showTime = Time.time;
                return true;
            case 15:
                detail2.gameObject.SetActive(true);
                center.gameObject.SetActive(false);
                showTime = Time.time;
                return true;
            default:
                return false;
        }
    }


    public void Indicate(int guideid)
    {
        var go = GreenPanel.Instance != null ? GreenPanel.Instance.GetIndicateObj(guideid) : null;
        // Only guide 16, the pause-button sequence, gets an upward arrow.
        var dir = guideid == 16 ? GlintDirection.Up : GlintDirection.Down;
        if (go != null && guideData != null)
        {
            TransIndicator(guideData.indicator, go.transform, false, dir);
        }
        else
        {
            indicateTrans = null;
        }

        // The tip panel opens only when the config has a title or a tip; with both empty, or no
        // config, only the arrow changes.
        if (guideData == null || (string.IsNullOrEmpty(guideData.title) && string.IsNullOrEmpty(guideData.tip)))
        {
            return;
        }
        if (!tipPanel.activeSelf)
        {
            tipPanel.SetActive(true);
        }
        tipTitle.text = guideData.title;
        tipDetail.text = guideData.tip;

        // Unity cannot start a coroutine on an inactive GameObject, so the picture is loaded only
        // while this one is active in the hierarchy; otherwise the old texture is cleared.
        if (!string.IsNullOrEmpty(guideData.pic) && gameObject.activeInHierarchy)
        {
            StartCoroutine(RenderGuidePic(guideData.pic));
        }
        else
        {
            guidePic.mainTexture = null;
        }
    }
    private IEnumerator RenderGuidePic(string name)
    {
        var path = CsRoleMgr.instance.GetGuidePath(name);
        var loader = Level.Instance != null ? Level.Instance.AssetLoader : null;
        if (loader != null)
        {
            // Waits for the loader, then reads the texture by the same path from AssetLoader;
            // without a level loader the picture is left as it was.
            yield return loader.Load(path, true, true);
            guidePic.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }
    private void TransIndicator(string text, Transform des, bool local = false, GlintDirection dir = GlintDirection.Down)
    {
        StartCoroutine(Slipping(text, des, local, dir));
    }
    private IEnumerator Slipping(string text, Transform desTrans, bool local, GlintDirection dir)
    {
        var tmpIndex = ++slipIndex;
        indicator.Text = text;
        indicator.transform.localPosition = Vector3.zero;
        indicator.Set(dir);
        NGUITools.SetActive(indicator.gameObject, true);

        // Slerps from the world origin to where the target stood when the slide began; at 0.25 s
        // the fraction is 0.25 / 0.5 = 0.5, halfway.
        var time = 0f;
        var des = desTrans.position;
        while (tmpIndex == slipIndex && time < SlipTime)
        {
            yield return 0;
            time += Time.deltaTime;
            if (local)
            {
                indicator.transform.localPosition = Vector3.Slerp(Vector3.zero, des, time / SlipTime);
            }
            else
            {
                indicator.transform.position = Vector3.Slerp(Vector3.zero, des, time / SlipTime);
            }
        }
        // Only a slide that was not superseded hands over to Following.
        if (tmpIndex == slipIndex)
        {
            StartCoroutine(Following(desTrans, local));
        }
    }
    private IEnumerator Following(Transform target, bool local)
    {
        indicateTrans = target;
        // Runs each frame until indicateTrans is replaced or set to null, keeping the arrow on a
        // target that moves.
        while (indicateTrans == target)
        {
            if (local)
            {
                indicator.transform.localPosition = indicateTrans.position;
            }
            else
            {
                indicator.transform.position = indicateTrans.position;
            }

            yield return 0;
        }
    }
}
