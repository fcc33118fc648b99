/*
 * Shows a praise notice. When the local user is the one praised, the icon and text appear with a
 * scale-in and close after the tween plus one second. When the local user gave the praise, a
 * Callboard message naming the target appears instead. Awake starts the notice hidden, and an
 * unknown roleid is ignored.
 */
using System.Collections;
using UnityEngine;

public class PraiseNotice : MonoBehaviour
{
    public UISprite icon;
    public UILabel desc;
    private int tweenIndex;

    protected void Awake()
    {
        Close();
    }

    protected void OnEnable()
    {
    }

    protected void OnDisable()
    {
    }

    private void Close()
    {
        icon.gameObject.SetActive(false);
        desc.text = string.Empty;
    }

    private void OnPraiseChanged(int doerid, int roleid)
    {
        var data = client.DataPool.GetPlayerData(roleid);
        if (data == null)
        {
            return;
        }

        if (UserManager.isOwner(roleid))
        {
            icon.gameObject.SetActive(true);
            desc.text = TextPool.Get(748, data.name);
            StartCoroutine(TweenTask(0.2f, 1f));
        }
        else if (UserManager.isOwner(doerid))
        {
            Callboard.Show(749, data.name);
        }
    }

    private IEnumerator TweenTask(float fade, float duration)
    {
        // Ticket check: only the latest call closes the notice, so a second praise within 1.2 s
        // keeps it on screen for a fresh full period.
        int tmpIndex = ++tweenIndex;
        TweenScale.Begin(gameObject, fade, Vector3.one * 0.5f, Vector3.one);
        yield return new WaitForSeconds(fade + duration);
        if (tmpIndex == tweenIndex)
        {
            Close();
        }
    }
}
