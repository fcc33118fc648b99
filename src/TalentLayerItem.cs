/*
 * Renders one row of three talent slots and keeps its lock state current. Render sets the lock
 * overlay and starts each slot's own load, and clicks on a slot are forwarded to the open
 * TalentDlg for highlighting. While the row is enabled, every talent addition rechecks the lock.
 * When the added talent sits in this row, an effect is attached over that slot and a sound plays.
 */
using System.Collections;
using UnityEngine;

public class TalentLayerItem : BaseListItem<TalentLayerData>
{
    public GameObject lockObj;
    public UILabel lockLabel;
    public TalentListItem left;
    public TalentListItem middle;
    public TalentListItem right;
    private EffectCharger effectAdded;

    public override void Awake()
    {
        effectAdded = GetComponent<EffectCharger>();
        effectAdded.delay = 1.0f;
        effectAdded.normlized = true;
        UIEventListener.Get(left.gameObject).onClick += OnLeft;
        UIEventListener.Get(middle.gameObject).onClick += OnMiddle;
        UIEventListener.Get(right.gameObject).onClick += OnRight;
    }

    protected void OnEnable()
    {
        TalentManager.TalentAdded += OnTalentAdded;
    }

    protected void OnDisable()
    {
        // Any attached effect is detached when the row is disabled.
        if (effectAdded != null)
        {
            effectAdded.Detach();
        }
        TalentManager.TalentAdded -= OnTalentAdded;
    }

    private void OnTalentAdded(int id, int point)
    {
        RefreshLockObj();
        if (effectAdded != null)
        {
            if (left.talentid == id)
            {
                effectAdded.offset = left.transform.localPosition + Vector3.back;
            }
            else if (middle.talentid == id)
            {
                effectAdded.offset = middle.transform.localPosition + Vector3.back;
            }
            else if (right.talentid == id)
            {
                effectAdded.offset = right.transform.localPosition +  Vector3.back;
            }
            else
            {
                // An id outside this row returns before the sound, so only the row holding the
                // talent plays it; without an EffectCharger the sound plays on every addition.
                return;
            }
            effectAdded.Attach();
        }
        AudioTools.PlayAudio(AudioTools.Fixed.ADD_TALENT, false, false);
    }

    private void RefreshLockObj()
    {
        if (lockObj != null)
        {
            // The row is locked while fewer points are spent than its unlock level: with
            // unlocklevel 10 and 7 used, the overlay shows and all three slots lock.
            bool locked = TalentManager.UsedTalentPoint < data.unlocklevel;
            lockObj.SetActive(locked);
            lockLabel.text = locked ? TextPool.Get(TextEnum.TALENT_LOCK, data.unlocklevel) : string.Empty;
            left.Lock(locked);
            middle.Lock(locked);
            right.Lock(locked);
        }
    }

    private void OnLeft(GameObject go)
    {
        if (TalentDlg.Instance != null)
        {
            TalentDlg.Instance.Highlight(this.left);
        }
    }

    private void OnMiddle(GameObject go)
    {
        if (TalentDlg.Instance != null)
        {
            TalentDlg.Instance.Highlight(this.middle);
        }
    }

    private void OnRight(GameObject go)
    {
        if (TalentDlg.Instance != null)
        {
            TalentDlg.Instance.Highlight(this.right);
        }
    }

    public override Coroutine Render(MonoBehaviour coMgr)
    {
        RefreshLockObj();
        coMgr.StartCoroutine(left.Refresh(data.talentids[0]));
        coMgr.StartCoroutine(middle.Refresh(data.talentids[1]));
        coMgr.StartCoroutine(right.Refresh(data.talentids[2]));
        // Returning null lets the list move on without waiting for the three icon loads started on
        // coMgr.
        return null;
    }

    protected sealed override IEnumerator RenderTask()
    {
        yield break;
    }
}
