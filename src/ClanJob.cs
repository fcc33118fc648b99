/*
 * One duty slot on the clan details panel. ClanDetails.Deploy fills it through SetData and Enable,
 * or empties it with Clear. A click then branches on the click permission and on roleid, where -1
 * marks an empty slot. Empty slots lead to the member panel of the parent ClanWindow, optionally
 * through a tip box. Filled slots offer removing the duty or opening the member panel.
 */
using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 家族职位
/// </summary>
public class ClanJob : MonoBehaviour
{
    public UILabel label;

    public UIImageButton button;

    private ClanWindow clanWindow;
    private bool clicked;
    /// <summary>
    /// -1 marks an empty slot; Clear resets the duty to 6, while Deploy sets 1 to 5.
    /// </summary>
    private int roleid = -1;
    private int roleduty = 6;//职位

    /// <summary>
    /// 初始化
    /// </summary>
    public void Awake()
    {
        clanWindow = NGUITools.FindInParents<ClanWindow>(gameObject);
        button.isEnabled = false;
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="go"></param>
    private void OnClicked(GameObject go)
    {
        // Without permission, whether from a non-owner or a cleared slot, only a notice is shown.
        if (!clicked)
        {
            string name = TextPool.GetConcept(40);
            Callboard.Show(499, name, TextPool.Get(495));
            return;
        }

        if (roleid == -1)
        {
            //如果没有职务，打开不需要提示
            if (GameOptions.DutyEmptyTip)
            {
                SelectBox box = (SelectBox)ModalMgr.Load("SelectBox");
                box.Show(TextPool.Get(490), TextPool.GetConcept(34), TextPool.Get(492), TextPool.Get(481), OnEmptyDone);
            }
            else
            {
                clanWindow.Render(ClanWindow.PanelType.Member);
            }
        }
        else
        {
            SelectBox box = (SelectBox)ModalMgr.Load("SelectBox");
            box.Show(TextPool.Get(491), TextPool.Get(495), TextPool.Get(493), TextPool.Get(494), OnOperDone);
        }
    }

    /// <summary>
    /// 设置空职务的回调
    /// </summary>
    /// <param name="style"></param>
    private void OnEmptyDone(SelectBox.Style style)
    {
        // Choice1 also turns the tip off for good through GameOptions; any other style besides the
        // two cases does nothing.
        switch (style)
        {
            case SelectBox.Style.Choice1:
                GameOptions.DutyEmptyTip = false;
                clanWindow.Render(ClanWindow.PanelType.Member);
                break;
            case SelectBox.Style.Choice2:
                clanWindow.Render(ClanWindow.PanelType.Member);
                break;
        }
    }

    /// <summary>
    /// 解职的回调
    /// </summary>
    /// <param name="style"></param>
    private void OnOperDone(SelectBox.Style style)
    {
        switch (style)
        {
            case SelectBox.Style.Choice1:
                SocietyManager.RemoveDuty(roleid, roleduty);
                break;
            case SelectBox.Style.Choice2:
                clanWindow.Render(ClanWindow.PanelType.Member);
                break;
        }
    }

    public void SetData(int rid, int duty, string rname)
    {
        roleid = rid;
        roleduty = duty;
        label.text = rname;
    }

    /// <summary>
    /// The parameter shadows the field, hence this.clicked.
    /// </summary>
    public void Enable(bool enable, bool clicked)
    {
        if (button != null)
        {
            button.isEnabled = enable;
        }
        this.clicked = clicked;
    }

    public void Clear()
    {
        SetData(-1, 6, TextPool.GetConcept(39));
        Enable(false, false);
    }

    /// <summary>
    /// Disabling empties the slot, so it stays blank and disabled until Deploy runs again.
    /// </summary>
    public void OnDisable()
    {
        Clear();
    }
}
