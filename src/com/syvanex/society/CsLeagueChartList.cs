/*
 * Carries one int, pageindex, as network message 1310816. marshal writes it, unmarshal reads it
 * into the same field, and both return the stream for chaining. Equality, hashing and ordering
 * depend only on pageindex. This class passes the value through as is and applies no range to it.
 */
namespace com.syvanex.society
{
using System.Text;
using com.syvanex.io;
using xio;

public class CsLeagueChartList : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1310816;

    public int pageindex;

    public CsLeagueChartList()
    {
        
    }

    public CsLeagueChartList(int _pageindex_)
    {
        pageindex = _pageindex_;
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
        // Written as a single int, so unmarshal must read exactly one int to stay aligned.
        _os_.marshal(pageindex);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        pageindex = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this) return true;
        if (_o1_ is CsLeagueChartList)
        {
            var _o_ = (CsLeagueChartList)_o1_;
            if (pageindex != _o_.pageindex) return false;
            return true;
        }
        return false;
    }

    public override int GetHashCode()
    {
        int _h_=0;
        // The hash is pageindex, so 3 hashes to 3.
        _h_ += pageindex;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _sb_ = new StringBuilder();
        _sb_.Append("(");
        _sb_.Append(pageindex).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }
    public int CompareTo(CsLeagueChartList _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Page 2 against page 5 returns -3, which orders lower indices first.
        _c_ = pageindex - _o_.pageindex;
        if (0 != _c_) return _c_;
        return _c_;
    }

    public class Factory : IFactory
    {
        public Protocol Create()
        {
             return new CsLeagueChartList();
        }
    }
}
}
