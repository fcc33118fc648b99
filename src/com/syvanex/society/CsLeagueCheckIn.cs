/*
 * Defines network message 1310832, which has no fields. marshal and unmarshal return the stream as
 * received, and the nested Factory makes new instances. Any two instances are equal, hash to 0 and
 * compare as 0, since there is nothing to tell them apart.
 */
namespace com.syvanex.society
{
using System.Text;
using com.syvanex.io;
using xio;

public class CsLeagueCheckIn : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1310832;

    public CsLeagueCheckIn()
    {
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
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this) return true;
        // Matches any instance of this class and rejects null and other types.
        if (_o1_ is CsLeagueCheckIn)
        {
            return true;
        }
        return false;
    }

    public override int GetHashCode()
    {
        int _h_=0;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _sb_ = new StringBuilder();
        _sb_.Append("(");
        _sb_.Append(")");
        return _sb_.ToString();
    }
    public int CompareTo(CsLeagueCheckIn _o_)
    {
        // Returns 0 whether or not the argument is this instance.
        if (_o_ == this) return 0;
        int _c_ = 0;
        return _c_;
    }

    public class Factory : IFactory
    {
        public Protocol Create()
        {
             return new CsLeagueCheckIn();
        }
    }
}
}
