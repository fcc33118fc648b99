/*
 * Carries a two-int message, viplevel then index, under type 1245239, encoded as two ints in that
 * order. The nested Factory supplies an empty instance that unmarshal then fills. Receiving it
 * does nothing, since process is empty.
 */
namespace com.syvanex.fight
{
public class ScVipLotteryResp : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245239;

	public int viplevel;
	public int index;

	public ScVipLotteryResp()
	{

	}

    public ScVipLotteryResp(int _viplevel_, int _index_)
    {
        viplevel = _viplevel_;
        index = _index_;
    }




	protected override void process()
	{
	}

    public override int getType()
    {
        return 1245239;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        // The write order must match the read order in unmarshal; swapping them would swap the two
        // values on the other side.
        _os_.marshal(viplevel);
        _os_.marshal(index);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        viplevel = _os_.unmarshal_int();
        index = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScVipLotteryResp)
		{
		    ScVipLotteryResp _o_ = (ScVipLotteryResp)_o1_;
            if (viplevel != _o_.viplevel) return false;
            if (index != _o_.index) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        // The fields are simply added, so viplevel 3 with index 2 and viplevel 2 with index 3 both
        // hash to 5.
        _h_ += viplevel;
        _h_ += index;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(viplevel).Append(",");
		_sb_.Append(index).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScVipLotteryResp _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        // Orders by viplevel first and uses index only when the levels tie, returning the
        // difference of the first unequal pair.
        _c_ = viplevel - _o_.viplevel;
		if (0 != _c_) return _c_;
        _c_ = index - _o_.index;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
        public Factory()
        {
        }
		public xio.Protocol Create()
		{
			return new ScVipLotteryResp();
		}
	}
}
}
