/*
 * Works like GreenParts but follows GameGuider.GuideID and holds its control references itself.
 * Show loads the guide config and sets the center text. A click on that text either completes the
 * guide, opens the picture panel, or points the arrow at a control and shows the tip before
 * calling TaskReceive. The arrow slides from the world origin to the control's position, captured
 * once, and then stays there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuidePanel : MonoBehaviour
{
    private const float SlipTime = 0.5f;

    public GuideLabel center;
    public GlintLabel indicator;
    public GuideLabel guidePic;
    public GameObject tipPanel;
    public UILabel tipTitle;
    public UILabel tipDetail;
    public GameObject ammo;
    public GameObject energy;
    public GameObject pose;
    public GameObject jump;
    public GameObject weapon;
    public GameObject rocker;
    public GameObject trigger;
    public AudioClip clickAudio;

    private com.syvanex.data.GameGuide guideData;
    /// <summary>
    /// Newest-slide token: each Slipping call bumps it, and older loops stop when their copy no
    /// longer matches.
    /// </summary>
    private int slipIndex = 0;


    public static GuidePanel Instance { get; private set; }


    protected void Awake()
    {
        Instance = this;

        center.Click += OnCenterClick;
        guidePic.Click += OnGuidePic;
    }
    protected void OnDestroy()
    {
        Instance = null;
    }


    public void Show(int guideid)
    {
        HideAll(false);

        guideData = GuideConfigs.Instance.GetGuide(guideid);
        if (guideData != null)
        {
            Show(guideData.content);
        }
        // Guides 14 and 25 point the arrow right away instead of waiting for a center click.
        if (guideid == 14 || guideid == 25)
        {
            Indicate(guideid);
        }
    }
    public void Indicate(GameObject go, string content)
    {
        if (go != null)
        {
            if (guideData != null)
            {
                TransIndicator(guideData.indicator, go.transform.position);
            }
        }
    }

    private void Show(string content)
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
        if (tipPanel.activeSelf) tipPanel.SetActive(false);
        if (full && center.gameObject.activeSelf) center.gameObject.SetActive(false);
    }

    private void OnCenterClick()
    {
        NGUITools.PlaySound(clickAudio);

        // The switch reads GameGuider.GuideID at click time, not the id last passed to Show.
        switch (GameGuider.GuideID)
        {
            // These guides are finished by reading the text: one click completes them with no
            // arrow.
            case 1:
            case 2:
            case 4:
            case 5:
            case 8:
            case 9:
            case 14:
            case 19:
            case 21:
            case 24:
            case 25:
            case 26:
            case 27:
            case 29:
            case 30:
                GameGuider.TaskComplete();
                return;
            // Guide 3 swaps the text box for the picture panel, and the picture's own Next click
            // completes it.
            case 3:
                guidePic.gameObject.SetActive(true);
                center.gameObject.SetActive(false);
                return;
        }

        Indicate(GameGuider.GuideID);
        if (center.gameObject.activeSelf)
        {
            center.gameObject.SetActive(false);
        }
        GameGuider.TaskReceive();
    }
    private void OnGuidePic()
    {
        guidePic.gameObject.SetActive(false);
        if (GameGuider.GuideID == 3)
        {
            GameGuider.TaskComplete();
        }
    }

    private void Indicate(int guideid)
    {
        // Picks the control for the guide id; ids not listed leave the arrow as it is but still
        // get the tip. Guide 25 points at the energy object with the arrow facing right.
        switch (guideid)
        {
            case 6:
            case 7:
            case 11:
            case 12:
            case 13:
                TransIndicator(guideData.indicator, trigger.transform.position);
                break;
            case 10:
                TransIndicator(guideData.indicator, rocker.transform.position);
                break;
            case 15:
                TransIndicator(guideData.indicator, ammo.transform.position);
                break;
            case 17:
                TransIndicator(guideData.indicator, weapon.transform.position);
                break;
            case 20:
            case 22:
                TransIndicator(guideData.indicator, pose.transform.position);
                break;
            case 23:
                TransIndicator(guideData.indicator, jump.transform.position);
                break;
            case 14:
                TransIndicator(guideData.indicator, ammo.transform.position);
                break;
            case 25:
                TransIndicator(guideData.indicator, energy.transform.position, false, GlintDirection.Right);
                break;
        }

        // The tip panel needs a title or tip text; with both empty it stays closed.
        if (string.IsNullOrEmpty(guideData.title) && string.IsNullOrEmpty(guideData.tip))
        {
            return;
        }
        if (!tipPanel.activeSelf)
        {
            tipPanel.SetActive(true);
        }
        tipTitle.text = guideData.title;
        tipDetail.text = guideData.tip;
    }
    private void TransIndicator(string text, Vector3 des, bool local = false, GlintDirection dir = GlintDirection.Down)
    {
        // Each call starts a new coroutine; slipIndex, not StopCoroutine, is what retires the
        // previous one.
        StartCoroutine(Slipping(text, des, local, dir));
    }
    private IEnumerator Slipping(string text, Vector3 des, bool local, GlintDirection dir)
    {
        var tmpIndex = ++slipIndex;
        indicator.Text = text;
        indicator.transform.localPosition = Vector3.zero;
        indicator.Set(dir);
        NGUITools.SetActive(indicator.gameObject, true);
        var time = 0f;
        while (tmpIndex == slipIndex && time < SlipTime)
        {
            yield return 0;
            // With SlipTime 0.5, a frame where time reaches 0.25 places the arrow halfway along
            // the Slerp from the origin.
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
        // The arrow is left at the captured point and does not follow the control afterwards.
        if (tmpIndex == slipIndex)
        {
            if (local)
            {
                indicator.transform.localPosition = des;
            }
            else
            {
                indicator.transform.position = des;
            }
        }
    }
}
