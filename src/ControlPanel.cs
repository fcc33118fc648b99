/*
 * Slides a panel in and out with a TweenTransform and shows the toolbar chosen by a tab number.
 * Toggle picks the toolbar and flips isVisible, then calls Show or Hide. Hide plays the tween
 * backwards, and when the tween finishes, _Hide deactivates the toolbar's object and clears it.
 * oldbar remembers the last toolbar shown, so reopening that same toolbar keeps its selection
 * instead of resetting it to "All".
 */
using UnityEngine;
using com.syvanex.data;
public class ControlPanel : MonoBehaviour
{

    public WeaponControl weaponControl;

    public ArmorControl armorControl;

    public GrenadeControl grenadeControl;

    public GoodControl goodControl;

    private GameObject current
    {
        get
        {
            return this.toolbar != null ? this.toolbar.gameObject : null;
        }
    }

    private TweenTransform tweenTransform;

    private bool isVisible;

    public void Awake()
    {
        this.tweenTransform = this.gameObject.GetComponent<TweenTransform>();
        // Keeps the tween idle until Show or Hide drives it.
        this.tweenTransform.enabled = false;

        this.gameObject.SetActive(true);
    }

    void Show()
    {
        NGUITools.SetActive(this.current, true);

        if (!this.oldbar || this.oldbar != this.toolbar)
        {
            this.toolbar.SetDefault("All");
        }
        this.oldbar = this.toolbar;

        // Drops any _Hide still pending from an unfinished Hide, so the panel is not hidden again
        // when this forward play ends.
        this.tweenTransform.onFinished -= _Hide;
        this.tweenTransform.Play(true);
    }

    public void Hide()
    {
        if (this.current == null)
        {
            return;
        }

        isVisible = false;
        this.tweenTransform.Play(false);
        this.tweenTransform.onFinished += _Hide;
    }

    private void _Hide(UITweener tweener)
    {
        this.tweenTransform.onFinished -= _Hide;
        if (this.current != null)
        {
            NGUITools.SetActive(this.current, false);
            this.toolbar = null;
        }
    }

    public void OnDisable()
    {
        this.tweenTransform.Reset(true);
        this.oldbar = this.toolbar = null;
    }

    private IToolbar toolbar;
    private IToolbar oldbar;
    public void Toggle(int tab)
    {
        IToolbar previous = toolbar;
        switch (tab)
        {
            case 1:
                toolbar = weaponControl;
                break;
            case 3:
                toolbar = goodControl;
                break;
            case 2:
                toolbar = armorControl;
                break;
            case 4:
                toolbar = goodControl;
                break;
            default:
                return;
        }

        // With a single isVisible flag, pressing any tab while the panel is open closes it rather
        // than switching toolbars.
        isVisible = !isVisible;
        if (isVisible)
        {
            Show();
        }
        else
        {
            // Restores the toolbar that was showing before, because Hide and _Hide act on current,
            // which follows toolbar.
            toolbar = previous;
            Hide();
        }
    }
}
