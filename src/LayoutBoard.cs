/*
 * Applies stored screen layouts to the on-screen controls and hosts the board where the player
 * edits them. Awake maps each assigned control to an LTitle key, Start applies the layouts once,
 * and closing or resetting the board applies them again. Hiding the board raises the static Finish
 * event.
 */
using UnityEngine;
using System.Collections.Generic;

public class LayoutBoard : MonoBehaviour
{
    public LBoard board;
    public GameObject close;
    public GameObject reset;

    public GameObject Rocker;
    public GameObject Trigger;
    public GameObject Pose;
    public GameObject Jump;
    public GameObject Weapon;
    public GameObject Reload;
    public GameObject Bullet;
    public GameObject Intro;
    public GameObject Pick;
    public GameObject Sight;
    public GameObject Telescope;
    public GameObject Grenade;
    public GameObject Flash;
    public GameObject Switch;
    public GameObject Jump2;
    public GameObject Skill;
    public GameObject FireAuto;
    public GameObject Chop;
    public GameObject zIntro;
    public GameObject zPose;
    public GameObject zJump;
    public GameObject zJump2;
    public GameObject zSkill;
    public GameObject zFireAuto;
    public GameObject NavMap;

    public static event System.Action Finish;

    public static LayoutBoard Instance { get; private set; }


    /// <summary>
    /// Keyed by the control object, so each control has one title; several controls, such as the
    /// z-prefixed ones, share a title and get the same layout.
    /// </summary>
    private readonly Dictionary<GameObject, LTitle> elements = new Dictionary<GameObject, LTitle>();

    public void Awake()
    {
        Instance = this;

        UIEventListener.Get(close).onClick += OnCloseClicked;
        UIEventListener.Get(reset).onClick += OnResetClicked;

        Append(Rocker, LTitle.Rocker);
        Append(Trigger, LTitle.Trigger);
        Append(Pose, LTitle.Pose);
        Append(Jump, LTitle.Jump);
        Append(Weapon, LTitle.Weapon);
        Append(Reload, LTitle.Reload);
        Append(Bullet, LTitle.Bullet);
        Append(Intro, LTitle.Intro);
        Append(Pick, LTitle.Pick);
        Append(Sight, LTitle.Sight);
        Append(Telescope, LTitle.Telescope);
        Append(Grenade, LTitle.Grenade);
        Append(Flash, LTitle.Flash);
        Append(Switch, LTitle.Switch);
        Append(Jump2, LTitle.Jump2);
        Append(Skill, LTitle.Switch);
        Append(FireAuto, LTitle.FireAuto);
        Append(Chop, LTitle.Chop);
        Append(NavMap, LTitle.NavMap);

        Append(zIntro, LTitle.Intro);
        Append(zPose, LTitle.Pose);
        Append(zJump, LTitle.Jump);
        Append(zJump2, LTitle.Jump2);
        Append(zSkill, LTitle.Switch);
        Append(zFireAuto, LTitle.FireAuto);
    }
    public void Start()
    {
        LayoutAll();
    }
    public void Show(bool visible)
    {
        board.gameObject.SetActive(visible);

        // Finish is static, so its subscribers run whichever board instance hides; showing the
        // board never raises it.
        if (Finish != null && !visible)
        {
            Finish();
        }
    }

    private void Append(GameObject go, LTitle title)
    {
        // Unassigned inspector fields are skipped, so a scene may leave any of these controls
        // empty.
        if (go != null)
        {
            elements[go] = title;
        }
    }
    private void OnCloseClicked(GameObject go)
    {
        // Order: controls get their layouts first, then the board hides and raises Finish, then
        // the touch panels are re-initialised and the trigger panel, if present, is restored.
        LayoutAll();
        Show(false);
        VirtualPanel.Init();
        LeftVirtualTouch.Init();
        if (TriggerPanel.Instance != null)
        {
            TriggerPanel.Instance.Restore();
        }
    }
    private void OnResetClicked(GameObject go)
    {
        // Deletes the stored layouts, lays the board out again and closes its current selection,
        // then reapplies layouts to every registered control.
        LLayout.DeleteAll();
        board.Layout();
        board.CloseCurrent();
        LayoutAll();
    }

    public void LayoutAll()
    {
        foreach (var kv in elements)
        {
            // Controls destroyed after registration compare equal to null in Unity and are
            // skipped.
            if (kv.Key != null)
            {
                LLayout.Layout(kv.Key.transform, kv.Value);
            }
        }
    }
}
