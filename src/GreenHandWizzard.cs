/*
 * Runs a step-by-step guide overlay in which the user's stored progress picks an entry of wizzards
 * to show. Trigger records and uploads the step. If the step has a target widget, the widget is
 * moved from its own panel into this overlay's panel and marked with either the indicator or a
 * scaled border. If it has none, only the background catches clicks. Either way a message board
 * with text and audio follows. Clicks reach tryTriggerNext, which checks the click against the
 * current step, puts the widget back under its old parent, and then moves to nextId, or uploads 14
 * and hides when nextId is -1. The borrowed widget's parent, z and panel live in shared fields, so
 * DetechCurrentWidget must undo one indication before IndicateWidget starts the next.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Script for displaying green hand guide
/// </summary>
public class GreenHandWizzard : MonoBehaviour
{
    /// <summary>
    /// assignment in editor
    /// </summary>
    public WizzardInfo[] wizzards;

    public GameObject indicator;
    public GameObject borderHighlight;
    public GameObject bigStudyBoard;
    public GameObject smallStudyBoard;
    public UILabel bigStudyMessage;
    public UILabel smallStudyMessage;
    public GameObject background;

    public static GreenHandWizzard instance;

    /// <summary>
    /// The overlay's own panel; borrowed widgets are registered here while they are highlighted.
    /// </summary>
    UIPanel uipanel;
    GameObject showedWidget;
    /// <summary>
    /// Panel that drew the borrowed widget, or the borrowed panel itself; it also supplies the clip
    /// range for border placement.
    /// </summary>
    UIPanel backupUIPanel;
    Transform backupParent;
    float backupWidgetZ;
    /// <summary>
    /// Last step passed to Trigger, so repeated calls for the same step are ignored; -1 means none,
    /// and it is reset after a failed upload so that step can be tried again.
    /// </summary>
    int lastTriggeredId = -1;

    /// <summary>
    /// whether finish green hand guide
    /// </summary>
    protected bool isFinished
    {
        get
        {
            int step = UserManager.greenHandProgress;
            // With 10 entries, progress 10 or more counts as finished.
            return step >= this.wizzards.Length;
        }
    }

    public void Awake()
    {
        uipanel = GetComponent<UIPanel>();
        instance = this;

        UserManager.freshStatusChanged += this.onFreshStatusChanged;
        int step = UserManager.greenHandProgress;
        // 14 is the value uploaded when a chain ends, so it is treated like a finished or unset
        // progress and the overlay stays off.
        if(step != 14 && step != int.MaxValue && step >= 0)
        {
            // Defers the first Trigger by one frame instead of running it inside Awake.
            StartCoroutine(DelayTrigger(step));
            AGreenGuider.Done();
        }
        else
        {
            NGUITools.SetActive(gameObject, false);
        }
    }

    IEnumerator DelayTrigger(int progress)
    {
        yield return 0;
        Trigger(progress);
    }

    void onFreshStatusChanged(int progress)
    {
        this.Trigger(progress);
    }

    public void OnDestroy()
    {
        UserManager.freshStatusChanged -= this.onFreshStatusChanged;
        instance = null;
    }

    public void Hide()
    {
        DetechCurrentWidget();
        NGUITools.SetActive(gameObject, false);
        indicator.SetActive(false);
        // Level-up checks run only once the user is out of green mode.
        if(!UserManager.IsInGreenMode) UserManager.CheckLevelUp();
    }

    void DetechCurrentWidget()
    {
        if(showedWidget != null)
        {
            Transform widgetTrans = showedWidget.transform;
            // Restores the parent and z saved in IndicateWidget; without this the widget would
            // stay inside the overlay.
            widgetTrans.parent = this.backupParent;
            Vector3 localPos = widgetTrans.localPosition;
            localPos.z = this.backupWidgetZ;
            widgetTrans.localPosition = localPos;

            UIWidget widgetContainer = showedWidget.GetComponent<UIWidget>();
            if (widgetContainer != null)
            {
                // The transform has moved back under its old parent while the widget was last
                // registered with the overlay panel, so the widget is notified of the change.
                widgetContainer.ParentHasChanged();
            }
            else
            {
                UIPanel panelContainer = showedWidget.GetComponent<UIPanel>();
                if (panelContainer == null)
                {
                    // Inactive children are included here, unlike the search in IndicateWidget.
                    UIWidget[] widgetList = widgetTrans.GetComponentsInChildren<UIWidget>(true);
                    for (int i = 0, list_len = widgetList.Length; i < list_len; ++i)
                    {
                        widgetList[i].ParentHasChanged();
                    }
                }
                else
                {
                    UIDraggablePanel draggablePanel = showedWidget.GetComponent<UIDraggablePanel>();
                    if(draggablePanel != null)
                    {
                        // Reverses the pause set when a grid item inside this panel was indicated.
                        draggablePanel.paused = false;
                    }
                }
            }
            // Clearing these makes a second call a no-op.
            this.showedWidget = null;
            this.backupParent = null;
            this.backupUIPanel = null;
        }
    }

    void IndicateWidget(GameObject showedWidget, bool useIndicator, int index)
    {
        DetechCurrentWidget();

        // The previous widget has already been restored, so the overlay is simply switched off
        // when the new target is hidden.
        if (!showedWidget.activeInHierarchy)
        {
            this.gameObject.SetActive(false);
            return;
        }

        this.gameObject.SetActive(true);

        this.showedWidget = showedWidget;
        Transform widgetTrans = showedWidget.transform;
        this.backupWidgetZ = widgetTrans.localPosition.z;
        this.backupParent = widgetTrans.parent;
        // The widget is moved under the overlay and set to z -1 so it sits with the overlay's
        // content; the old z is restored on detach.
        widgetTrans.parent = transform;
        Vector3 widgetLocalPos = widgetTrans.localPosition;
        widgetLocalPos.z = -1f;
        widgetTrans.localPosition = widgetLocalPos;
        bool locateByBounds = true;

        UIWidget widgetContainer = showedWidget.GetComponent<UIWidget>();
        if (widgetContainer != null)
        {
            this.backupUIPanel = widgetContainer.panel;
            this.backupUIPanel.RemoveWidget(widgetContainer);
            // Moves the widget's draw registration from its original panel to the overlay panel.
            this.uipanel.AddWidget(widgetContainer);
        }
        else
        {
            UIPanel panelContainer = showedWidget.GetComponent<UIPanel>();
            if (panelContainer != null)
            {
                this.backupUIPanel = panelContainer;
                // A non-negative index means the first child is expected to be a UIGrid whose
                // items are picked by index.
                if (index >= 0)
                {
                    Transform gridTrans = widgetTrans.GetChild(0);
                    if (gridTrans != null && gridTrans.GetComponent<UIGrid>() != null)
                    {
                        // An index past the end falls back to item 0, which matchCurWidget
                        // mirrors; for example, index 5 with 3 items targets item 0.
                        widgetTrans = gridTrans.GetChild(index < gridTrans.childCount ? index : 0);
                        if (widgetTrans == null)
                        {
                            gameObject.SetActive(false);
                            return;
                        }

                        UIButton btn = widgetTrans.GetComponentInChildren<UIButton>();
                        if (btn != null)
                        {
                            // Marking then uses the item's button rather than the whole row.
                            widgetTrans = btn.transform;
                        }
                    }

                    UIDraggablePanel draggablePanel = showedWidget.GetComponent<UIDraggablePanel>();
                    if (draggablePanel != null)
                    {
                        // Scrolling is paused while an item is highlighted; DetechCurrentWidget
                        // clears the pause.
                        draggablePanel.paused = true;
                    }
                }
                else
                {
                    // With no item index, the border is sized from the panel's clip range instead
                    // of widget bounds.
                    locateByBounds = false;
                }
            }
            else
            {
                UIWidget[] widgetList = widgetTrans.GetComponentsInChildren<UIWidget>();
                for (int i = 0, list_len = widgetList.Length; i < list_len; ++i)
                {
                    // Each child with a panel is moved to the overlay; backupUIPanel ends up
                    // holding the last child's panel.
                    this.backupUIPanel = widgetList[i].panel;
                    if (this.backupUIPanel != null)
                    {
                        this.backupUIPanel.RemoveWidget(widgetList[i]);
                        this.uipanel.AddWidget(widgetList[i]);
                    }
                }
            }
        }

        if (useIndicator)
        {
            if(borderHighlight.activeSelf)
            {
                borderHighlight.SetActive(false);
            }

            if(!indicator.activeSelf)
            {
                indicator.SetActive(true);
            }

            // A target above world y 0 gets the indicator turned 180 degrees.
            if (widgetTrans.position.y > 0)
            {
                indicator.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
            }
            else
            {
                indicator.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            }
            indicator.transform.localPosition = transform.worldToLocalMatrix * widgetTrans.position;
        }
        else
        {
            if(indicator.activeSelf)
            {
                indicator.SetActive(false);
            }
            if(!borderHighlight.activeSelf)
            {
                borderHighlight.SetActive(true);
            }

            Bounds relativeBounds;
            // Example: item local position (0,0) and clipRange (10,20,300,100) give centre (10,20)
            // and size 300x100.
            if (!locateByBounds && this.backupUIPanel.clipping != UIDrawCall.Clipping.None)
                relativeBounds = new Bounds(
                    widgetTrans.localPosition
                    + new Vector3(this.backupUIPanel.clipRange.x, this.backupUIPanel.clipRange.y),
                    new Vector3(this.backupUIPanel.clipRange.z, this.backupUIPanel.clipRange.w)
                    );
            else
                relativeBounds = NGUIMath.CalculateRelativeWidgetBounds(this.transform, widgetTrans);

            borderHighlight.transform.localPosition = relativeBounds.center;
            // The border is scaled to the bounds size, so it covers the whole target.
            borderHighlight.transform.localScale = relativeBounds.size;
        }
    }

    /// <summary>
    /// trigger green hand guide
    /// </summary>
    public void Trigger()
    {
        int step = UserManager.greenHandProgress;
        Trigger(step);
    }

    /// <summary>
    /// trigger green hand guide with given index
    /// </summary>
    /// <param name="step">the given index</param>
	public void Trigger(int step)
	{
        // Handlers and the change event may both call this for the same step; only the first call
        // proceeds.
        if (lastTriggeredId == step) return;
        lastTriggeredId = step;

        if (!UserManager.UploadFreshStatus(step))
        {
            lastTriggeredId = -1;
            Hide();
            return;
        }
        else if(step >= this.wizzards.Length || step < 0)
        {
            // A step beyond the list only removes the message boards.
            this.HideBlackBoard();
            return;
        }

		WizzardInfo wizzard = this.wizzards[step];

        if(wizzard.widget != null)
        {
            // Added on every trigger for this step and removed again in tryTriggerNext once the
            // step advances.
            UIEventListener.Get(wizzard.widget).onClick += this.tryTriggerNext;
	        if(!wizzard.widget.activeInHierarchy)
	        {
	            Window parentWindow = NGUITools.FindInParents<Window>(wizzard.widget);
	            // The hidden target is shown through its parent Window before indication;
	            // IndicateWidget still turns the overlay off if the target stays inactive.
	            WindowMgr.Show(parentWindow);
	        }
			IndicateWidget(wizzard.widget, wizzard.useIndicator, wizzard.index);
        }
        else
        {
            // With no target, a click anywhere on the background advances the guide.
            UIEventListener.Get(this.background).onClick += this.tryTriggerNext;
            DetechCurrentWidget();

            if (indicator.activeSelf)
            {
                NGUITools.SetActive(indicator, false);
            }

            if (borderHighlight.activeSelf)
            {
                NGUITools.SetActive(borderHighlight, false);
            }

            this.gameObject.SetActive(true);
        }
		this.ShowBlackBoard(wizzard);
	}

	/// <summary>
	/// show green hand message board. 
	/// </summary>
	/// <param name="wizzard">api input</param>
	void ShowBlackBoard(WizzardInfo wizzard)
	{
        // A step without a widget uses the big board, and a step with one uses the small board;
        // each hides the other.
        string text = TextPool.Get(wizzard.textId);
        if(wizzard.widget == null)
        {
    		if(this.bigStudyBoard != null)
    		{
    			this.bigStudyBoard.transform.localPosition = wizzard.offset;
    			this.bigStudyMessage.text = text;
    			if(!this.bigStudyBoard.activeInHierarchy)
    			{
    				NGUITools.SetActive(this.bigStudyBoard, true);
    			}
    		}
            if(this.smallStudyBoard != null && this.smallStudyBoard.activeSelf)
            {
                NGUITools.SetActive(this.smallStudyBoard, false);
            }
        }
        else if(this.smallStudyBoard != null)
        {
            this.smallStudyBoard.transform.localPosition = wizzard.offset;
            this.smallStudyMessage.text = text;
            if(!this.smallStudyBoard.activeInHierarchy)
            {
                NGUITools.SetActive(this.smallStudyBoard, true);
            }

            if(this.bigStudyBoard != null && this.bigStudyBoard.activeSelf)
            {
                NGUITools.SetActive(this.bigStudyBoard, false);
            }
        }

        // Audio id is 9000 plus the text id; for example, text 12 plays 9012.
        var clip = AudioTools.PlayAudio(9000 + wizzard.textId, false, false);
		if(clip != null && MainUIBGMusic.Instance != null)
		{
			// Music is lowered for the clip length plus 0.5 s; for example, a 3 s clip gives 3.5
			// s.
			MainUIBGMusic.Instance.TurnDown(clip.length + 0.5f);
		}
	}

    private void tryTriggerNext()
    {
        // A null sender skips the click check, so retries from window callbacks always advance.
        this.tryTriggerNext(null);
    }

    /// <summary>
    /// hide green hand message board.
    /// </summary>
    void HideBlackBoard()
    {
        if(this.smallStudyBoard != null && this.smallStudyBoard.activeSelf)
        {
            NGUITools.SetActive(this.smallStudyBoard, false);
        }

        if(this.bigStudyBoard != null && this.bigStudyBoard.activeSelf)
        {
            NGUITools.SetActive(this.bigStudyBoard, false);
        }
    }

	/// <summary>
	/// try trigger next green hand guide
	/// </summary>
	void tryTriggerNext(GameObject sender)
	{
        // Ignores clicks on anything but the current step's target.
        if(sender != null && !this.matchCurWidget(sender)) return;
        
		indicator.SetActive(false);
		int progress = UserManager.greenHandProgress;
		DetechCurrentWidget();

        // While a window animates or renders, the boards are hidden and the advance is retried
        // when that finishes.
        if(WindowMgr.isAnimationPlaying)
        {
            this.HideBlackBoard();
            var window2 = WindowMgr.current.GetComponent<Window>();
            window2.onAnimationFinishedDelegate += tryTriggerNext;
        }
		else if(WindowMgr.current != null && WindowMgr.current.IsRendering)
		{
			this.HideBlackBoard();
			WindowMgr.current.OnRenderFinished += this.tryTriggerNext;
		}
		else
		{
			// Uses the stored progress, not lastTriggeredId, to find the step whose click handler
			// must be removed.
			WizzardInfo wizzard = this.wizzards[progress];

            if(wizzard.widget != null)
            {
                UIEventListener.Get(wizzard.widget).onClick -= this.tryTriggerNext;
            }
            else
            {
                UIEventListener.Get(this.background).onClick -= this.tryTriggerNext;
            }

            if(wizzard.nextId != -1)
            {
                Trigger(wizzard.nextId);
            }
            else
            {
                // Uploads 14 at the end of a chain, which Awake then treats as done.
                UserManager.UploadFreshStatus(14);
                Hide();
            }
		}
	}

    public bool matchCurWidget(GameObject curWidget)
    {
        // Once the guide is finished, any click is accepted.
        if(isFinished) return true;

        WizzardInfo wizzard = this.wizzards[UserManager.greenHandProgress];

        if(wizzard.widget == null)
        {
            return curWidget == this.background;
        }
        else if(wizzard.widget == curWidget)
        {
            if(wizzard.index == -1) return true;

			DynamicListCarousel list = wizzard.widget.GetComponent<DynamicListCarousel>();
			if(list != null)
			{
				// For a carousel, the click counts only when the carousel's active item is the
				// step's index.
				return list.activeIndex == wizzard.index;
			}

            UIPanel panel = wizzard.widget.GetComponent<UIPanel>();
            if(panel == null)
                return false;

            Transform gridT = wizzard.widget.transform.GetChild(0);
            if(gridT == null)
                return false;

            UIGrid grid = gridT.GetComponent<UIGrid>();
            if(grid == null)
                return false;
            // Matches the selected grid item, or item 0 when the index is past the end; this
            // follows the fallback in IndicateWidget.
            return grid.lastSelectedChild == wizzard.index || grid.transform.childCount <= wizzard.index && grid.lastSelectedChild == 0;
        }

        return false;
    }

    public bool isShow()
    {
        // The background is the overlay's visible root, so its state reports whether the guide is
        // on screen.
        return this.background.activeInHierarchy;
    }

    public static bool IsShow
    {
        get
        {
            // False when no guide exists or after it has been destroyed.
            return GreenHandWizzard.instance != null && GreenHandWizzard.instance.isShow();
        }
    }

    public bool WillTrigger(int step)
    {
        if(this.isFinished)
        {
            return false;
        }
        else
        {
            // Returns true even if Trigger then returns early for a repeated step or a failed
            // upload.
            this.Trigger(step);
            return true;
        }
    }
}
