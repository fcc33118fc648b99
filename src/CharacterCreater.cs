/*
 * Provides the role-creation form. Confirming runs CheckInput, dims the UI and disables the button
 * until a reply arrives. It then sends the name, a random value, the police and terrist ids chosen
 * in ChooseRole, and inviterid. A nonzero result from UserManager passes through ReInput, which
 * restores the form. Subclasses can override the validation, the inviter id and the failure
 * handling. A lost connection starts the login again.
 */
using UnityEngine;

public class CharacterCreater : MonoBehaviour
{
    public const int MaxLength = 16;
    public ChooseRole choose;   //获取角色
    public UIInput nameInput;   //玩家昵称
    public UIButton dice;       //随机昵称
    public UIButton confirm;    //确定

    public void Awake()
    {
        UIEventListener.Get(confirm.gameObject).onClick += OnConfirm;
        UIEventListener.Get(dice.gameObject).onClick += OnDice;
        UserManager.createRoleResult += OnRoleCreatedResult;
        GsServer.Instance.ConnectionLost += onConnectionLost;
    }

    public void OnDestroy()
    {
        // The handlers on static and singleton events are removed here, so a destroyed form is not
        // called.
        UserManager.createRoleResult -= OnRoleCreatedResult;
        GsServer.Instance.ConnectionLost -= onConnectionLost;
    }

    void onConnectionLost(bool ret, ConnectionServer.State state)
    {
        ThirdPartyDelegate.Instance.DoLogin();
    }

    /// 每次设置成活动状态即改变名字
    public virtual void OnEnable()
    {
        OnDice(null);
    }

    void OnConfirm(GameObject sender)
    {
        if(!CheckInput())
        {
            return;
        }

        UIDimmer.instance.Show(true);
        confirm.isEnabled = false;
        // Random.Range with int arguments excludes its upper bound, so this value falls between 1
        // and 8.
        GsServer.Instance.Send(new com.syvanex.login.CsCreateRole(nameInput.text, Random.Range(1, 9), choose.selectedPolice, choose.selectedTerrist, inviterid));
    }

    void OnDice(GameObject sender)
    {
        nameInput.text = GameData.instance.GetRadName();
    }

    void OnRoleCreatedResult(int result)
    {
        // A result of 0 means success, and nothing is done for it here.
        if(0 != result)
        {
            ReInput(result);
        }
    }

    protected virtual void ReInput(int result)
    {
        UIDimmer.instance.Hide();
        confirm.isEnabled = true;
    }

    protected virtual int inviterid
    {
        get { return 0; }
    }

    protected virtual bool CheckInput()
    {
        var name = nameInput.text;
        // The input's placeholder text counts as empty.
        if(string.IsNullOrEmpty(name) || name.Equals(nameInput.defaultText))
        {
            Callboard.Show(395);
            return false;
        }

        // Names up to 16 characters pass; a 17-character name shows notice 432.
        if(name.Length > MaxLength)
        {
            Callboard.Show(432);
            return false;
        }

        return true;
    }
}
