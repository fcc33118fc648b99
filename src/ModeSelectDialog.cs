/*
 * Lets the player pick a map mode, an optional equipment limit and a player count. Each pick is
 * reported through the SelectedMode and SelectedPlayerLimit callbacks and mirrored by pressing at
 * most one button per group. Awake registers the mode buttons in modeButtons and the count buttons
 * in personButtons, wiring them to handlers that dispatch on the clicked GameObject's name.
 * UpdateSelectState lets the opener show the current choice, and FixForStandalone disables what
 * standalone play does not allow. OnDisable re-enables everything, so that restriction lasts only
 * until the dialog is hidden, and closing drops both callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.syvanex.user;

public class ModeSelectDialog : Dialog 
{

    //人数选择
    public UIImageButton two;
    public UIImageButton four;
    public UIImageButton six;
    public UIImageButton eight;

    //地图模式
    public UIImageButton explosion;
    public UIImageButton elimination;
    public UIImageButton personal;
    public UIImageButton group;
    public UIImageButton dark;

    public UIImageButton grenade;
    public UIImageButton dagger;
    public UIImageButton gunshot;
    public UIImageButton snipe;
    public UIImageButton pistol;

    public UIImageButton biomestry;
    public UIImageButton terminator;
    public UIImageButton props;
    public UIImageButton pve_survival;
    public UIImageButton glass;
    public UIImageButton ghost;
    public UIButton close;

    /// <summary>
    /// Receives the chosen map mode and equipment limit. It is cleared in OnClose, so an opener
    /// must assign it again each time it shows the dialog.
    /// </summary>
    public Action<int, int> SelectedMode;
    public Action<int> SelectedPlayerLimit;

    /// <summary>
    /// Maps each mode button to whether it stays enabled in FixForStandalone; only elimination,
    /// group, dagger and pistol are registered with true.
    /// </summary>
    readonly Dictionary<UIImageButton, bool> modeButtons = new Dictionary<UIImageButton, bool>();
    /// <summary>
    /// Count buttons in registration order, used only to unpress them all or re-enable them all.
    /// </summary>
    readonly LinkedList<UIImageButton> personButtons = new LinkedList<UIImageButton>();

    /// <summary>
    /// Unpresses every mode button and then presses one. An equipment limit wins over the map mode,
    /// because each matched limit case returns before the mode switch is reached: mode group with
    /// limit dagger presses only dagger.
    /// </summary>
    private void UpdateMode(int mode, int equipLimit)
    {
        foreach (var value in modeButtons)
        {
            value.Key.isPressed = false;
        }

        switch (equipLimit)
        {
            case (int)EquipMode.grenade:
                grenade.isPressed = true;
                return;
            case (int)EquipMode.dagger:
                dagger.isPressed = true;
                return;
            case (int)EquipMode.gunshot:
                gunshot.isPressed = true;
                return;
            case (int)EquipMode.pistol:
                pistol.isPressed = true;
                return;
            case (int)EquipMode.onshot:
                snipe.isPressed = true;
                return;
            default:
                break;
        }

        // Reached only when equipLimit matches none of the five limits above; an unknown mode
        // leaves all mode buttons unpressed.
        switch (mode)
        {
            case (int)MapMode.kill: 
                elimination.isPressed = true;
                break;
            case (int)MapMode.boom:
                explosion.isPressed = true;
                break;
            case (int)MapMode.dot:
                personal.isPressed = true;
                break;
            case (int)MapMode.group:
                group.isPressed = true;
                break;
            case (int)MapMode.biomestry:
                biomestry.isPressed = true;
                break;
            case (int)MapMode.terminator:
                terminator.isPressed = true;
                break;
            case (int)MapMode.dark:
                dark.isPressed = true;
                break;
            case (int)MapMode.props:
                props.isPressed = true;
                break;
            case (int)MapMode.pve_survival:
                pve_survival.isPressed = true;
                break;
            case (int)MapMode.glass:
                glass.isPressed = true;
                break;
            case (int)MapMode.evil:
                ghost.isPressed = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Unpresses all count buttons and presses the one for 2, 4, 6 or 8; any other count leaves
    /// none pressed.
    /// </summary>
    private void UpdateCountLimit(int count)
    {
        foreach (var button in personButtons)
        {
            button.isPressed = false;
        }

        switch (count)
        {
            case 2:
                two.isPressed = true;
                break;
            case 4:
                four.isPressed = true;
                break;
            case 6:
                six.isPressed = true;
                break;
            case 8:
                eight.isPressed = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Refreshes only the highlights; neither callback is invoked.
    /// </summary>
    public void UpdateSelectState(int mode, int equipLimit, int count)
    {
        UpdateCountLimit(count);
        UpdateMode(mode, equipLimit);
    }

    /// <summary>
    /// Enables each mode button according to its flag in modeButtons, and allows only the
    /// eight-player count.
    /// </summary>
    public void FixForStandalone()
    {
        foreach (var value in modeButtons)
        {
            value.Key.isEnabled = value.Value;
        }

        four.isEnabled = two.isEnabled = six.isEnabled = false;
        eight.isEnabled = true;
    }

    public override void Awake()
    {      
        // Each Register call returns this so the calls chain; the second argument marks the
        // buttons kept enabled in standalone play.
        RegisterMode(explosion)
        .RegisterMode(personal)
        .RegisterMode(biomestry)
        .RegisterMode(terminator)
        .RegisterMode(dark)
        .RegisterMode(grenade)
        .RegisterMode(gunshot)
        .RegisterMode(snipe)
        .RegisterMode(props)
        .RegisterMode(pve_survival)
        .RegisterMode(glass)
        .RegisterMode(ghost)
        .RegisterMode(elimination,true)
        .RegisterMode(group,true)
        .RegisterMode(dagger,true)
        .RegisterMode(pistol,true);

        UIEventListener.Get(close.gameObject).onClick += OnClose;

        RegisterPersonLimit(two)
        .RegisterPersonLimit(four)
        .RegisterPersonLimit(six)
        .RegisterPersonLimit(eight);
        
    }

    /// <summary>
    /// Uses indexer assignment, so registering the same button twice overwrites its flag, but each
    /// call adds another click handler.
    /// </summary>
    private ModeSelectDialog RegisterMode(UIImageButton button,bool all = false)
    {
        modeButtons[button] = all;

        UIEventListener.Get(button.gameObject).onClick += OnModeButton;
        return this;
    }

    /// <summary>
    /// Dispatches on the GameObject's name, so a button renamed in the scene falls to the default
    /// case and does nothing. The weapon buttons all select the group mode with their own equipment
    /// limit.
    /// </summary>
    void OnModeButton(GameObject sender)
    {
        string buttonName = sender.name;
        switch (buttonName)
        {
            case "Kill":
                SelectMode((int)MapMode.kill, 0);
                break;
            case "Team":
                SelectMode((int)MapMode.group, 0);
                break;
            case "Bomb":
                SelectMode((int)MapMode.boom, 0);
                break;
            case "Single":
                SelectMode((int)MapMode.dot, 0);
                break;
            case "Biomestry":
                SelectMode((int)MapMode.biomestry, 0);
                break;
            case "Terminator":
                SelectMode((int)MapMode.terminator, 0);
                break;
            case "Dark":
                SelectMode((int)MapMode.dark, 0);
                break;
            case "Knife":
                SelectMode((int)MapMode.group, (int)EquipMode.dagger);
                break;
            case "Pistol":
                SelectMode((int)MapMode.group, (int)EquipMode.pistol);
                break;
            case "Shotgun":
                SelectMode((int)MapMode.group, (int)EquipMode.gunshot);
                break;
            case "Grenede":
                SelectMode((int)MapMode.group, (int)EquipMode.grenade);
                break;
            case "Sniper":
                SelectMode((int)MapMode.group, (int)EquipMode.onshot);
                break;
            case "Props":
                SelectMode((int)MapMode.props, 0);
                break;
            case "PVE_Survival":
                SelectMode((int)MapMode.pve_survival, 0);
                break;
            // The callback receives glass with the dagger limit, but the highlight uses limit 0.
            // With the dagger limit, UpdateMode would press dagger and return before pressing
            // glass.
            case "Glass":
                if (SelectedMode != null)
                {
                    SelectedMode((int)MapMode.glass, (int)EquipMode.dagger);
                }
                UpdateMode((int)MapMode.glass, 0);
                break;
            case "Ghost":
                SelectMode((int)MapMode.evil, 0);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Notifies the listener first, when one is set, then updates the highlight, so a click still
    /// shows its selection when no listener is attached.
    /// </summary>
    private void SelectMode(int mode, int limit)
    {
        if (SelectedMode != null)
        {
            SelectedMode(mode, limit);
        }
        UpdateMode(mode, limit);
    }

    /// <summary>
    /// Dropping both callbacks keeps clicks after a later reopening from reaching a previous
    /// opener's handlers.
    /// </summary>
    void OnClose(GameObject sender)
    {
        SelectedMode = null;
        SelectedPlayerLimit = null;

        DialogMgr.Hide(this);
    }

	/// <summary>
	/// Undoes FixForStandalone, so the next showing starts with every button enabled.
	/// </summary>
	public override void OnDisable()
	{
        base.OnDisable();
        //enable all the buttons..
		foreach (var value in modeButtons)
		{
            value.Key.isEnabled = true;
        }
        foreach (var button in personButtons)
        {
            button.isEnabled = true;
        }
	}

    /// <summary>
    /// Appends to personButtons; unlike RegisterMode, registering a button twice lists it twice.
    /// </summary>
    private ModeSelectDialog RegisterPersonLimit(UIImageButton button)
    {
        personButtons.AddLast(button);

        UIEventListener.Get(button.gameObject).onClick += OnPersonLimit;
        return this;
    }
    /// <summary>
    /// Uses the same name-based dispatch as the mode buttons, mapping the GameObjects two, four,
    /// six and eight to counts 2, 4, 6 and 8.
    /// </summary>
    void OnPersonLimit(GameObject sender)
    {
        string buttonName = sender.name;
        switch (buttonName)
        {
            case "two":
                Selected(2);
                break;
            case "four":
                Selected(4);
                break;
            case "six":
                Selected(6);
                break;
            case "eight":
                Selected(8);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Follows the same order as SelectMode: the listener first, if any, then the highlight.
    /// </summary>
    private void Selected(int limits)
    {
        if(SelectedPlayerLimit != null)
        {
            SelectedPlayerLimit(limits);
        }
        UpdateCountLimit(limits);
    }
}
