/*
 * Wraps a guide text box found by child names: a required "label" plus optional "bgMsg", "Skip"
 * and "Next" children, wired up in Awake.
 */
using UnityEngine;

public class GuideLabel : MonoBehaviour
{
    private string text;
    [HideInInspector]
    public Transform cachedTrans;
    [HideInInspector]
    public UILabel label;
    [HideInInspector]
    public UISprite bgMsg;
    [HideInInspector]
    public System.Action Click;

    private UIButton skip;
    private UIButton next;

    public string Text
    {
        set
        {
            // Text set while the object is inactive is only stored; OnEnable copies it into the
            // label when the box becomes visible.
            text = value;
            if (gameObject.activeSelf)
            {
                label.text = text;
            }
        }
    }

    protected virtual void Awake()
    {
        cachedTrans = transform;
        label = transform.FindChild("label").GetComponent<UILabel>();
        var tmpTrans = transform.FindChild("bgMsg");
        if (tmpTrans != null)
        {
            bgMsg = tmpTrans.GetComponent<UISprite>();
        }
        tmpTrans = transform.FindChild("Skip");
        if (tmpTrans != null)
        {
            skip = tmpTrans.GetComponent<UIButton>();
            UIEventListener.Get(skip.gameObject).onClick += OnSkip;
        }
        tmpTrans = transform.FindChild("Next");
        if (tmpTrans != null)
        {
            next = tmpTrans.GetComponent<UIButton>();
            UIEventListener.Get(next.gameObject).onClick += OnNext;
        }
    }
    protected virtual void OnEnable()
    {
        label.text = text;
    }
    private void OnSkip(GameObject go)
    {
        // Skip quits the current hero's role through ClientManager rather than moving the guide
        // on.
        ClientManager.RoleQuit(client.DataPool.HeroID);
    }
    private void OnNext(GameObject go)
    {
        if (Click != null)
        {
            Click();
        }
    }
}
