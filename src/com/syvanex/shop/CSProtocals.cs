/*
 * Shop request messages, each carrying zero to three int fields. marshal writes the fields to an
 * OctetsStream in declaration order, and unmarshal reads them back in that same order. getType
 * reports the class's own PROTOCOL_TYPE, and each value differs from every other one in these two
 * files. process is empty in every class here, so handling an incoming instance of these messages
 * does nothing. Each nested Factory returns a blank instance for unmarshal to fill. Equals,
 * GetHashCode, CompareTo and ToString are all computed from the same fields.
 */
using xio;
using System.Text;
using com.syvanex.io;
using UnityEngine;
namespace com.syvanex.shop {
/// <summary>
/// 购买月卡或成长基金
/// </summary>
public class CsBuyVIPGift : Protocol
{
	/// <summary>
	/// getType returns this value for every instance. No other class in these files uses the same
	/// number.
	/// </summary>
	public const int PROTOCOL_TYPE = 1048643;

	/// <summary>
	/// This is the whole payload, one int on the stream. It stays zero when the parameterless
	/// constructor is used.
	/// </summary>
	public int giftid;


	/// <summary>
	/// Leaves giftid at zero. Factory builds instances this way, and unmarshal supplies the real
	/// value later.
	/// </summary>
	public CsBuyVIPGift()
	{
	}

	public CsBuyVIPGift(int _giftid_)
	{
		giftid = _giftid_;
	}
		
	/// <summary>
	/// Empty, so receiving this message triggers no client-side work.
	/// </summary>
	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}
	/// <summary>
	/// No check is made, so any giftid passes, including zero and negatives.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}
	/// <summary>
	/// Returns the same stream it was given, so calls can be chained. Any field added here must
	/// also be read at the same position in unmarshal, or every later value shifts.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(giftid);
		return _os_;
	}
	/// <summary>
	/// Replaces giftid with the next int in the stream and returns the stream positioned after it.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		giftid = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// A null or another type fails the is test and gives false. Two separate objects with equal
	/// giftid compare equal.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsBuyVIPGift) {
			CsBuyVIPGift _o_ = (CsBuyVIPGift)_o1_;
			if (giftid != _o_.giftid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The hash is giftid itself, so giftid 7 hashes to 7. This matches Equals, which looks at that
	/// field only.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += giftid;
		return _h_;
	}

	/// <summary>
	/// Leaves a comma before the closing parenthesis, so giftid 42 prints as "(42,)".
	/// </summary>
	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(giftid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Returns the difference of the ids: 5 against 3 gives 2, and 3 against 5 gives -2. The
	/// argument must not be null, because its field is read without a check.
	/// </summary>
	public int CompareTo(CsBuyVIPGift _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = giftid - _o_.giftid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	/// <summary>
	/// Yields an instance whose giftid is zero until unmarshal fills it.
	/// </summary>
	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsBuyVIPGift();
		}
	}
}

/// <summary>
/// 兑换礼包
/// </summary>
public class CsExchange : Protocol
{
	public const int PROTOCOL_TYPE = 1048608;

	/// <summary>
	/// The wire layout matches CsBuyVIPGift, a single int; only the type code differs.
	/// </summary>
	public int exchangeid;


	public CsExchange()
	{
	}

	public CsExchange(int _exchangeid_)
	{
		exchangeid = _exchangeid_;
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
	/// <summary>
	/// Writes exchangeid alone. unmarshal reads exactly one int back.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(exchangeid);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		exchangeid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsExchange) {
			CsExchange _o_ = (CsExchange)_o1_;
			if (exchangeid != _o_.exchangeid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += exchangeid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(exchangeid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Same scheme as CsBuyVIPGift.CompareTo: exchangeid 10 against 4 returns 6.
	/// </summary>
	public int CompareTo(CsExchange _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = exchangeid - _o_.exchangeid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsExchange();
		}
	}
}

/// <summary>
/// 无活动抽取
/// </summary>
public class CsGemGacha : Protocol
{
	public const int PROTOCOL_TYPE = 1048647;

	/// <summary>
	/// Sent exactly as given. Nothing limits it to positive values, so 0 or -1 reach the stream
	/// unchanged.
	/// </summary>
	public int multiple;


	public CsGemGacha()
	{
	}

	public CsGemGacha(int _multiple_)
	{
		multiple = _multiple_;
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
	/// <summary>
	/// One int per message. CsHonorGacha and CsGemLottery use the same layout under different type
	/// codes.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(multiple);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		multiple = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGemGacha) {
			CsGemGacha _o_ = (CsGemGacha)_o1_;
			if (multiple != _o_.multiple) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += multiple;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(multiple).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsGemGacha _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = multiple - _o_.multiple;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGemGacha();
		}
	}
}

public class CsGemLottery : Protocol
{
	public const int PROTOCOL_TYPE = 1048585;

	/// <summary>
	/// Plain named ints on the class. Neither the constructor nor _validator_ limits multiple to
	/// these values.
	/// </summary>
	public const int TYPE_NORMAL = 0;
	public const int TYPE_SILVER = 1;
	public const int TYPE_GOLD = 2;
	public int multiple;


	public CsGemLottery()
	{
	}

	public CsGemLottery(int _multiple_)
	{
		multiple = _multiple_;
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
	/// <summary>
	/// Writes multiple as the only int, so the layout is the same as CsGemGacha.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(multiple);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		multiple = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGemLottery) {
			CsGemLottery _o_ = (CsGemLottery)_o1_;
			if (multiple != _o_.multiple) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += multiple;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(multiple).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsGemLottery _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = multiple - _o_.multiple;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGemLottery();
		}
	}
}

public class CsGemLotteryInfo : Protocol
{
	public const int PROTOCOL_TYPE = 1048588;

	/// <summary>
	/// The only field. It is written and read as one int.
	/// </summary>
	public int lotterytype;


	public CsGemLotteryInfo()
	{
	}

	public CsGemLotteryInfo(int _lotterytype_)
	{
		lotterytype = _lotterytype_;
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
	/// <summary>
	/// The body is a single int, lotterytype. unmarshal overwrites it from the stream.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(lotterytype);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		lotterytype = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGemLotteryInfo) {
			CsGemLotteryInfo _o_ = (CsGemLotteryInfo)_o1_;
			if (lotterytype != _o_.lotterytype) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += lotterytype;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(lotterytype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by lotterytype difference: 2 against 0 returns 2.
	/// </summary>
	public int CompareTo(CsGemLotteryInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = lotterytype - _o_.lotterytype;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGemLotteryInfo();
		}
	}
}

/// <summary>
/// 无活动抽取
/// </summary>
public class CsGetBigGemGachaInfo : Protocol
{
	public const int PROTOCOL_TYPE = 1048657;


	public CsGetBigGemGachaInfo()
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
	/// <summary>
	/// There are no fields, so nothing is written and the stream comes back unchanged.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		return _os_;
	}
	/// <summary>
	/// Reads nothing, leaving the stream position where it was.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		return _os_;
	}

	/// <summary>
	/// Any two instances are equal. Accordingly the hash is always 0, CompareTo returns 0 and
	/// ToString gives "()".
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGetBigGemGachaInfo) {
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsGetBigGemGachaInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGetBigGemGachaInfo();
		}
	}
}

/// <summary>
/// 领取红包奖励
/// </summary>
public class CsGetHongbao : Protocol
{
	public const int PROTOCOL_TYPE = 1048654;

	/// <summary>
	/// The single payload int, zero for instances built by Factory before unmarshal.
	/// </summary>
	public int hongbaoid;


	public CsGetHongbao()
	{
	}

	public CsGetHongbao(int _hongbaoid_)
	{
		hongbaoid = _hongbaoid_;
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
	/// <summary>
	/// Writes hongbaoid only. unmarshal reads it back as the next int.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(hongbaoid);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		hongbaoid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGetHongbao) {
			CsGetHongbao _o_ = (CsGetHongbao)_o1_;
			if (hongbaoid != _o_.hongbaoid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += hongbaoid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(hongbaoid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsGetHongbao _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// hongbaoid 3 against 8 yields -5.
		_c_ = hongbaoid - _o_.hongbaoid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGetHongbao();
		}
	}
}

/// <summary>
/// 领取活跃度奖励
/// </summary>
public class CsGetLivenessReward : Protocol
{
	public const int PROTOCOL_TYPE = 1048600;


	public CsGetLivenessReward()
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
	/// <summary>
	/// A field-free message like CsGetBigGemGachaInfo. Only its type code differs.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		return _os_;
	}

	/// <summary>
	/// Every instance equals every other, since there is no field to compare.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGetLivenessReward) {
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsGetLivenessReward _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGetLivenessReward();
		}
	}
}

/// <summary>
/// 赠送
/// </summary>
public class CsGiveItem : Protocol
{
	public const int PROTOCOL_TYPE = 1048631;

	/// <summary>
	/// Named ints on the class. _validator_ accepts any presenttype, including values outside these
	/// four.
	/// </summary>
	public const int TYPE_ITEM = 0;
	public const int TYPE_ROLE = 1;
	public const int TYPE_ANYITEM = 2;
	public const int TYPE_GIFT = 3;
	/// <summary>
	/// The order presenttype, itemid, roleid is the wire order. marshal and unmarshal must keep it
	/// identical, or each value lands in the wrong field.
	/// </summary>
	public int presenttype;
	public int itemid;
	public int roleid;


	public CsGiveItem()
	{
	}

	public CsGiveItem(int _presenttype_, int _itemid_, int _roleid_)
	{
		presenttype = _presenttype_;
		itemid = _itemid_;
		roleid = _roleid_;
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
	/// <summary>
	/// Writes three ints back to back, with presenttype first.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(presenttype);
		_os_.marshal(itemid);
		_os_.marshal(roleid);
		return _os_;
	}
	/// <summary>
	/// Reads three ints in the order marshal wrote them. Swapping two lines here alone would put
	/// itemid into roleid and vice versa.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		presenttype = _os_.unmarshal_int();
		itemid = _os_.unmarshal_int();
		roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGiveItem) {
			CsGiveItem _o_ = (CsGiveItem)_o1_;
			if (presenttype != _o_.presenttype) return false;
			if (itemid != _o_.itemid) return false;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the three fields, so (1,20,300) hashes to 321. (0,21,300) hashes the same, and Equals
	/// still tells them apart field by field.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += presenttype;
		_h_ += itemid;
		_h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(presenttype).Append(",");
		_sb_.Append(itemid).Append(",");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares presenttype first, then itemid, then roleid, and stops at the first nonzero
	/// difference. For example, (1,5,9) against (1,7,0) stops at itemid and returns -2.
	/// </summary>
	public int CompareTo(CsGiveItem _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = presenttype - _o_.presenttype;
		if (0 != _c_) return _c_;
		_c_ = itemid - _o_.itemid;
		if (0 != _c_) return _c_;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGiveItem();
		}
	}
}

public class CsGoldenLottery : Protocol
{
	public const int PROTOCOL_TYPE = 1048639;


	public CsGoldenLottery()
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
	/// <summary>
	/// Writes nothing, since this message has no fields.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		return _os_;
	}

	/// <summary>
	/// Any two instances are equal, so the hash is 0 for all.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGoldenLottery) {
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsGoldenLottery _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGoldenLottery();
		}
	}
}

public class CsGoldenLotteryReset : Protocol
{
	public const int PROTOCOL_TYPE = 1048641;


	public CsGoldenLotteryReset()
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
	/// <summary>
	/// Empty payload, as in CsGoldenLottery. The two differ only in PROTOCOL_TYPE.
	/// </summary>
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
		if (_o1_ is CsGoldenLotteryReset) {
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Always 0 for a non-null argument, because there are no fields to order.
	/// </summary>
	public int CompareTo(CsGoldenLotteryReset _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsGoldenLotteryReset();
		}
	}
}

/// <summary>
/// 无活动抽取
/// </summary>
public class CsHonorGacha : Protocol
{
	public const int PROTOCOL_TYPE = 1048646;

	/// <summary>
	/// Sent as given, with no range check.
	/// </summary>
	public int multiple;


	public CsHonorGacha()
	{
	}

	public CsHonorGacha(int _multiple_)
	{
		multiple = _multiple_;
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
	/// <summary>
	/// Same layout as CsGemGacha, a single int multiple.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(multiple);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		multiple = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsHonorGacha) {
			CsHonorGacha _o_ = (CsHonorGacha)_o1_;
			if (multiple != _o_.multiple) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += multiple;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(multiple).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsHonorGacha _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = multiple - _o_.multiple;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsHonorGacha();
		}
	}
}

/// <summary>
/// 领取赠送
/// </summary>
public class CsReceivePresent : Protocol
{
	public const int PROTOCOL_TYPE = 1048635;

	/// <summary>
	/// The single payload int, read and written as one value.
	/// </summary>
	public int presentid;


	public CsReceivePresent()
	{
	}

	public CsReceivePresent(int _presentid_)
	{
		presentid = _presentid_;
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
	/// <summary>
	/// Writes presentid as the entire body.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(presentid);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		presentid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsReceivePresent) {
			CsReceivePresent _o_ = (CsReceivePresent)_o1_;
			if (presentid != _o_.presentid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += presentid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(presentid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// presentid 12 against 10 returns 2.
	/// </summary>
	public int CompareTo(CsReceivePresent _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = presentid - _o_.presentid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsReceivePresent();
		}
	}
}

/// <summary>
/// 荣誉商城充值
/// </summary>
public class CsRechargeHonor : Protocol
{
	public const int PROTOCOL_TYPE = 1048583;

	/// <summary>
	/// The only field, zero until set by the constructor or by unmarshal.
	/// </summary>
	public int rechargeid;


	public CsRechargeHonor()
	{
	}

	public CsRechargeHonor(int _rechargeid_)
	{
		rechargeid = _rechargeid_;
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
	/// <summary>
	/// Writes rechargeid alone. unmarshal must read one int to match.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(rechargeid);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		rechargeid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsRechargeHonor) {
			CsRechargeHonor _o_ = (CsRechargeHonor)_o1_;
			if (rechargeid != _o_.rechargeid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += rechargeid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(rechargeid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// rechargeid 1 against 6 returns -5.
	/// </summary>
	public int CompareTo(CsRechargeHonor _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = rechargeid - _o_.rechargeid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	/// <summary>
	/// Returns an instance with rechargeid zero, which unmarshal then fills.
	/// </summary>
	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new CsRechargeHonor();
		}
	}
}

}
