/*
 * The player card window, which switches between child `TPanel` tabs looked up by object name,
 * with a `CardToolbar` keeping the pressed button in step with the visible panel. `Awake` indexes
 * every panel, picks the starting one, wires the avatar and options buttons, and configures the
 * player-centre button from the third-party player-centre type. `SwitchPanel` maps a toolbar
 * button name plus "Panel" to a panel key, so button names and panel names must correspond.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;

public class MyCardWindow : Window
{
    private CardToolbar cardToolbar;
    private TPanel mActive;
    public GameObject changeAvata;
    public GameObject changeOption;
    //for player center
    public GameObject playerCenter;
    public UILabel isPlayerCenterForSwitching;
    public string userCenterStr;
    public string switchPlayerStr;

    /// <summary>
    /// Keyed by panel object name; if two panels share a name, the one found later replaces the
    /// earlier entry.
    /// </summary>
    private readonly Dictionary<string, TPanel> panels = new Dictionary<string, TPanel>();

    public override void Awake()
    {
        base.Awake();

        // This local array shadows the field and includes inactive panels, so panels hidden in the
        // scene are still indexed.
        var panels = gameObject.GetComponentsInChildren<TPanel>(true);
        foreach (var panel in panels)
        {
            this.panels[panel.name] = panel;
            if (NGUITools.GetActive(panel.gameObject))
            {
                // If several panels start active, the last one found becomes the active panel.
                mActive = panel;
            }
        }
        
        if (mActive == null)
        {
            // This falls back to the second panel found, so the window needs at least two `TPanel`
            // children whenever none starts active.
            mActive = panels[1];

        }
        NGUITools.SetActive(mActive.gameObject, true);

        cardToolbar = gameObject.GetComponentInChildren<CardToolbar>();
        
        UIEventListener.Get(changeAvata).onClick += ShowChangeAvatar;
        UIEventListener.Get(changeOption).onClick += ShowOption;

        // Types 1 and 2 both show the button and open the same player centre, differing only in
        // the caption; any other value leaves the button as it is in the scene.
        switch (ThirdPartyDelegate.Instance.PlayerCenterType)
        { 
            case 0: //none player center
                playerCenter.SetActive(false);
                break;
            case 1://player center for switching account
                UIEventListener.Get(playerCenter).onClick += ShowPlayerCenter;
                playerCenter.SetActive(true);
                isPlayerCenterForSwitching.text = switchPlayerStr;
                break;
            case 2://player center for user center
                UIEventListener.Get(playerCenter).onClick += ShowPlayerCenter;
                playerCenter.SetActive(true);
                isPlayerCenterForSwitching.text = userCenterStr;
                break;        
        
        }

        
    }

    private void ShowPlayerCenter(GameObject sender)
    {
        ThirdPartyDelegate.Instance.ShowPlayerCenter();
    }

    private void ShowChangeAvatar(GameObject sender)
    {
        DialogMgr.Load("ChangeAvatar", false);
    }

    private void ShowOption(GameObject sender)
    {
        DialogMgr.Load("Options", false);
    }

    protected override IEnumerator RenderTask()
    {
        if (mActive == null)
        {
            yield break;
        }
        // The render runs as a coroutine on the panel itself and is awaited before the toolbar is
        // updated.
        yield return mActive.StartCoroutine(mActive.Render());
        // The toolbar key is the panel name up to "Panel", e.g. "RankPanel" gives "Rank", so every
        // panel name must contain "Panel".
        cardToolbar.SetPressedState(mActive.name.Substring(0, mActive.name.IndexOf("Panel", System.StringComparison.Ordinal)));
    }

    public IEnumerator SwitchPanel(GameObject sender)
    {
        StringBuilder sb = new StringBuilder(sender.name);
        // For example, a button named "Medal" selects the panel "MedalPanel"; a name with no
        // matching entry throws `KeyNotFoundException`.
        TPanel toActive = panels[sb.Append("Panel").ToString()];
        if (mActive == toActive)
        {
            yield break;
        }

        yield return new WaitForFixedUpdate();

        // The new panel is activated before the old one is hidden, and its `Render` is started
        // without waiting, so `SwitchPanel` returns before the panel has finished filling.
        NGUITools.SetActive(toActive.gameObject, true);
        NGUITools.SetActive(mActive.gameObject, false);

        mActive = toActive;
        mActive.StartCoroutine(mActive.Render());
    }

}
