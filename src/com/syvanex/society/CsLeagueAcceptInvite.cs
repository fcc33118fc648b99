/*
 * Carries three ints, invitetype, response and inviteroleid, as network message 1310800. marshal
 * writes them in that order and unmarshal reads them back in the same order, so the two must
 * change together. Equals checks all three fields, GetHashCode sums them, and CompareTo orders by
 * them in turn.
 */
namespace com.syvanex.society
{
using System.Text;
using com.syvanex.io;
using xio;

public class CsLeagueAcceptInvite : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1310800;

    public const int YES = -1;
    public const int NO = -2;
    public int invitetype;
    public int response;
    public int inviteroleid;

    public CsLeagueAcceptInvite()
    {
        
    }

    /// <summary>
    /// Assigns the three fields as given; the parameterless constructor leaves them all 0.
    /// </summary>
    public CsLeagueAcceptInvite(int _invitetype_, int _response_, int _inviteroleid_)
    {
        invitetype = _invitetype_;
        response = _response_;
        inviteroleid = _inviteroleid_;
    }

    protected override void process()
    {
    }

    public override int getType()
    {
        return PROTOCOL_TYPE;
    }

    public bool _validator_()
    {
        return true;
    }

    public override OctetsStream marshal(OctetsStream _os_)
    {
        // The field order on the wire is invitetype, response, inviteroleid; reordering here
        // without also changing unmarshal would shift every value.
        _os_.marshal(invitetype);
        _os_.marshal(response);
        _os_.marshal(inviteroleid);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        invitetype = _os_.unmarshal_int();
        response = _os_.unmarshal_int();
        inviteroleid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this) return true;
        if (_o1_ is CsLeagueAcceptInvite)
        {
            var _o_ = (CsLeagueAcceptInvite)_o1_;
            if (invitetype != _o_.invitetype) return false;
            if (response != _o_.response) return false;
            if (inviteroleid != _o_.inviteroleid) return false;
            return true;
        }
        return false;
    }

    public override int GetHashCode()
    {
        int _h_=0;
        // The hash is the plain sum, so fields 2, -1 and 100 give 101.
        _h_ += invitetype;
        _h_ += response;
        _h_ += inviteroleid;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _sb_ = new StringBuilder();
        _sb_.Append("(");
        // Fields 2, -1 and 100 print as "(2,-1,100,)".
        _sb_.Append(invitetype).Append(",");
        _sb_.Append(response).Append(",");
        _sb_.Append(inviteroleid).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }
    public int CompareTo(CsLeagueAcceptInvite _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Compares field by field and returns the first nonzero difference: (1, -2, 9) against (1,
        // -1, 5) ties on invitetype, then response gives -2 - (-1) = -1.
        _c_ = invitetype - _o_.invitetype;
        if (0 != _c_) return _c_;
        _c_ = response - _o_.response;
        if (0 != _c_) return _c_;
        _c_ = inviteroleid - _o_.inviteroleid;
        if (0 != _c_) return _c_;
        return _c_;
    }

    public class Factory : IFactory
    {
        public Protocol Create()
        {
             return new CsLeagueAcceptInvite();
        }
    }
}
}
