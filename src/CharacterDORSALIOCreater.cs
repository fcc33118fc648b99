/*
 * Adds an optional numeric invite field to the role form. An empty field sends inviter 0. A
 * non-numeric entry is cleared and a notice is shown. A server result of 6 clears it the same way.
 * OnEnable clears the field without a notice after the base class rolls a random name.
 */
using UnityEngine;

public class CharacterDORSALIOCreater : CharacterCreater
{
    public UIInput inviteInput;

    public override void OnEnable()
    {
        base.OnEnable();
        ResetInvite(false);
    }

    protected override int inviterid
    {
        get
        {
            int result;
            // Text that does not parse, such as "abc", yields 0.
            return int.TryParse(inviteInput.text, out result) ? result : 0;
        }
    }

    protected override bool CheckInput()
    {
        if(base.CheckInput())
        {
            int result;
            if(string.IsNullOrEmpty(inviteInput.text) || int.TryParse(inviteInput.text, out result))
            {
                return true;
            }
            else
            {
                ResetInvite(true);
            }
        }

        return false;
    }

    protected override void ReInput (int result)
    {
        base.ReInput(result);
        if(result == 6)
        {
            ResetInvite(true);
        }
    }

    protected void ResetInvite(bool notice)
    {
        inviteInput.text = string.Empty;
        inviteInput.defaultText = TextPool.Get(453);
        if(notice)
        {
            Callboard.Show(438);
        }
    }
}
