/*
 * Shows a spectator's view of the current room: watcher count, mode name, the auto-aim state and a
 * ready-to-watch button. While enabled it follows FightManager's watch events, and Invalidate
 * redraws the labels and then the button state. On enable the mode button is switched off so it
 * can't be used from here.
 */
using com.syvanex.fight;
using UnityEngine;

public class ObservePanel : MonoBehaviour
{
    public UILabel humans;
    public UILabel gamemode;
    public UIImageButton readyButton;
    public UIImageButton autoAim;
    UIButton modeselect;
	public void Awake()
	{
		UIEventListener.Get(readyButton.gameObject).onClick  += OnReady;
        // The mode button is taken from the mode label's parent and may be missing, which OnEnable
        // checks.
        modeselect = gamemode.transform.parent.GetComponent<UIButton>();
	}

    public void OnEnable()
    {
        if(modeselect!= null)
        {
            modeselect.isEnabled = false;
        }
        FightManager.WatchReadyChanged += OnWatchReadyChanged;
        FightManager.WatchInfoChanged += Invalidate;
        // Redraws at once, because the events only report later changes.
        Invalidate();
    }

    public void OnDisable()
    {
        FightManager.WatchReadyChanged -= OnWatchReadyChanged;
        FightManager.WatchInfoChanged -= Invalidate;
    }
	void OnReady(GameObject go)
    {
        FightManager.WatchReady(CurrentRoom.instance.id, 1);
    }

    void OnWatchReadyChanged()
    {
        // The button stays usable only while watchReady is 0.
        readyButton.isEnabled = FightManager.watchReady == 0;
    }
    private void Invalidate()
    {
        this.humans.text = TextPool.Get(556, FightManager.watchCurrent, FightManager.watchMixim);
        this.gamemode.text = EquipCondition.GetModeName(CurrentRoom.instance.gamemode, CurrentRoom.instance.equiplimitid);
        this.autoAim.isPressed = CurrentRoom.instance.isAutioAim;
        OnWatchReadyChanged();
    }
}
