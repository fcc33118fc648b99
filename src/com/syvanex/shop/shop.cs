/*
 * Defines the wire records for shop items, draws and their history, gifts and discounts. Each
 * writes its fields to an OctetsStream and reads them back in the same order. Every type compares
 * and hashes by all of its fields. CashItem, LotteryInfo and ShopDiscountInfo also order
 * themselves field by field through CompareTo so they can be sorted. Strings travel with the
 * "utf-16" encoding name and start empty in the default constructors, so a default-built object's
 * strings are not null.
 */
using System;
using System.Text;

namespace com.syvanex.shop{
//某个商品情况信息
public class CashItem: com.syvanex.io.Marshal, IComparable<CashItem>
{
	//游戏商店商品表id
	public int itemid;
	//购买需要的金钱数
	public int gold;
	//购买赠送的金钱数
	public int giftgold;
	//购买需要的rmb
	public int needrmb;
	//排序中使用的热度
	public int hot;
	//角色首次购买是否双倍返利
	public int firstdouble;
	/// <summary>
	/// There are no strings, so all six ints start at zero and the object is ready for unmarshal as
	/// is.
	/// </summary>
	public CashItem()
	{
	}

	//构造函数 itemid:游戏商店商品表id gold:购买需要的金钱数 giftgold:购买赠送的金钱数 needrmb:购买需要的rmb hot:排序中使用的热度 firstdouble:角色首次购买是否双倍返利 
	public CashItem(int _itemid_, int _gold_, int _giftgold_, int _needrmb_, int _hot_, int _firstdouble_)
	{
		this.itemid = _itemid_;
		this.gold = _gold_;
		this.giftgold = _giftgold_;
		this.needrmb = _needrmb_;
		this.hot = _hot_;
		this.firstdouble = _firstdouble_;
	}


	public bool _validator_()
	{
		return true;
	}
	/// <summary>
	/// Writes six ints in declaration order, and unmarshal reads them in the same order; moving a
	/// field in only one of the two shifts every later value.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.itemid);
		_os_.marshal(this.gold);
		_os_.marshal(this.giftgold);
		_os_.marshal(this.needrmb);
		_os_.marshal(this.hot);
		_os_.marshal(this.firstdouble);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.itemid = _os_.unmarshal_int();
		this.gold = _os_.unmarshal_int();
		this.giftgold = _os_.unmarshal_int();
		this.needrmb = _os_.unmarshal_int();
		this.hot = _os_.unmarshal_int();
		this.firstdouble = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		// The same instance short-circuits to true; anything that is not a CashItem, null
		// included, returns false.
		if (_o1_ is CashItem){
			CashItem _o_ = (CashItem)_o1_;
			if (this.itemid != _o_.itemid) return false;
			if (this.gold != _o_.gold) return false;
			if (this.giftgold != _o_.giftgold) return false;
			if (this.needrmb != _o_.needrmb) return false;
			if (this.hot != _o_.hot) return false;
			if (this.firstdouble != _o_.firstdouble) return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// A plain sum of all fields: itemid 10, gold 100, giftgold 5 and the rest 0 gives 115, the
	/// same as itemid 100, gold 10, giftgold 5.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.itemid;
		_h_ += this.gold;
		_h_ += this.giftgold;
		_h_ += this.needrmb;
		_h_ += this.hot;
		_h_ += this.firstdouble;
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.itemid).Append(",");
		_sb_.Append(this.gold).Append(",");
		_sb_.Append(this.giftgold).Append(",");
		_sb_.Append(this.needrmb).Append(",");
		_sb_.Append(this.hot).Append(",");
		_sb_.Append(this.firstdouble).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by itemid, then gold, giftgold, needrmb, hot and firstdouble, returning the first
	/// non-zero difference. For example, equal itemids with gold 100 and 80 give 20, so the first
	/// item sorts after the second. The same instance returns 0 at once, and a null argument is
	/// dereferenced on the first field read.
	/// </summary>
	public int CompareTo(CashItem _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.itemid - _o_.itemid;
		if (0 != _c_) return _c_;
		_c_ = this.gold - _o_.gold;
		if (0 != _c_) return _c_;
		_c_ = this.giftgold - _o_.giftgold;
		if (0 != _c_) return _c_;
		_c_ = this.needrmb - _o_.needrmb;
		if (0 != _c_) return _c_;
		_c_ = this.hot - _o_.hot;
		if (0 != _c_) return _c_;
		_c_ = this.firstdouble - _o_.firstdouble;
		if (0 != _c_) return _c_;
		// Reached only when every field matches, so this returns 0, in line with Equals.
		return _c_;
	}
}


//玩家抽奖历史记录
public class LotteryHistoryInfo: com.syvanex.io.Marshal
{
	//物品id（道具or金钱）
	public int id;
	//物品数量or金钱数量
	public int value;
	//玩家名字
	public string rolename;
	/// <summary>
	/// Only rolename needs a default: it starts empty so Equals, GetHashCode and ToString can use
	/// it.
	/// </summary>
	public LotteryHistoryInfo()
	{
		rolename = string.Empty;
	}

	//构造函数 id:物品id（道具or金钱） value:物品数量or金钱数量 rolename:玩家名字 
	public LotteryHistoryInfo(int _id_, int _value_, string _rolename_)
	{
		// The name is stored as passed; a null here would make Equals, GetHashCode and ToString
		// throw when they read it.
		this.id = _id_;
		this.value = _value_;
		this.rolename = _rolename_;
	}


	public bool _validator_()
	{
		return true;
	}
	/// <summary>
	/// rolename is written between the two ints and read back at the same position.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.id);
		_os_.marshal(this.value);
		_os_.marshal(this.rolename, "utf-16");
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.id = _os_.unmarshal_int();
		this.value = _os_.unmarshal_int();
		this.rolename = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is LotteryHistoryInfo){
			LotteryHistoryInfo _o_ = (LotteryHistoryInfo)_o1_;
			if (this.id != _o_.id) return false;
			if (this.value != _o_.value) return false;
			// rolename is compared with string Equals, which is ordinal and case-sensitive.
			if (!this.rolename.Equals(_o_.rolename)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.id;
		_h_ += this.value;
		_h_ += this.rolename.GetHashCode();
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.id).Append(",");
		_sb_.Append(this.value).Append(",");
		// Only the length of rolename is printed, e.g. "(7,3,T5,)" for id 7, value 3 and a
		// five-character name.
		_sb_.Append("T").Append(this.rolename.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}


//玩家抽奖信息
public class LotteryInfo: com.syvanex.io.Marshal, IComparable<LotteryInfo>
{
	//礼品Id
	public int id;
	//礼品数量
	public int value;
	/// <summary>
	/// Both ints start at zero; there is no string to set up.
	/// </summary>
	public LotteryInfo()
	{
	}

	//构造函数 id:礼品Id value:礼品数量 
	public LotteryInfo(int _id_, int _value_)
	{
		this.id = _id_;
		this.value = _value_;
	}


	public bool _validator_()
	{
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.id);
		_os_.marshal(this.value);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.id = _os_.unmarshal_int();
		this.value = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is LotteryInfo){
			LotteryInfo _o_ = (LotteryInfo)_o1_;
			if (this.id != _o_.id) return false;
			if (this.value != _o_.value) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.id;
		_h_ += this.value;
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.id).Append(",");
		_sb_.Append(this.value).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Sorts by id, then value: (3, 10) comes before (3, 12) because 10 - 12 is negative, and
	/// identical pairs compare as 0.
	/// </summary>
	public int CompareTo(LotteryInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.id - _o_.id;
		if (0 != _c_) return _c_;
		_c_ = this.value - _o_.value;
		if (0 != _c_) return _c_;
		return _c_;
	}
}


//赠送道具信息
public class PresentInfo: com.syvanex.io.Marshal
{
	//赠送道具类型，PACK_TYPE=1是道具属于一般物品包裹,PACK_TYPE=3是道具属于武器包裹
	public int presenttype;
	//赠送者名字
	public string givername;
	//道具id
	public int itemid;
	//类型为一般物品的数量
	public int count;
	//赠送时间
	public int givetime;
	//赠送物id
	public int presentid;
	/// <summary>
	/// givername starts empty so the members that use strings work on a default-built gift.
	/// </summary>
	public PresentInfo()
	{
		givername = string.Empty;
	}

	//构造函数 presenttype:赠送道具类型，PACK_TYPE=1是道具属于一般物品包裹,PACK_TYPE=3是道具属于武器包裹 givername:赠送者名字 itemid:道具id count:类型为一般物品的数量 givetime:赠送时间 presentid:赠送物id 
	public PresentInfo(int _presenttype_, string _givername_, int _itemid_, int _count_, int _givetime_, int _presentid_)
	{
		this.presenttype = _presenttype_;
		this.givername = _givername_;
		this.itemid = _itemid_;
		this.count = _count_;
		this.givetime = _givetime_;
		this.presentid = _presentid_;
	}


	public bool _validator_()
	{
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		// presenttype comes first and givername second on the wire, ahead of the four remaining
		// ints; unmarshal mirrors this order.
		_os_.marshal(this.presenttype);
		_os_.marshal(this.givername, "utf-16");
		_os_.marshal(this.itemid);
		_os_.marshal(this.count);
		_os_.marshal(this.givetime);
		_os_.marshal(this.presentid);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.presenttype = _os_.unmarshal_int();
		this.givername = _os_.unmarshal_String("utf-16");
		this.itemid = _os_.unmarshal_int();
		this.count = _os_.unmarshal_int();
		this.givetime = _os_.unmarshal_int();
		this.presentid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is PresentInfo){
			PresentInfo _o_ = (PresentInfo)_o1_;
			if (this.presenttype != _o_.presenttype) return false;
			if (!this.givername.Equals(_o_.givername)) return false;
			if (this.itemid != _o_.itemid) return false;
			if (this.count != _o_.count) return false;
			if (this.givetime != _o_.givetime) return false;
			if (this.presentid != _o_.presentid) return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// givername contributes its string hash, and the other five ints are added directly.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.presenttype;
		_h_ += this.givername.GetHashCode();
		_h_ += this.itemid;
		_h_ += this.count;
		_h_ += this.givetime;
		_h_ += this.presentid;
		return _h_;
	}
	/// <summary>
	/// Prints every field in full except givername; a gift from a three-character giver prints T3
	/// in second position.
	/// </summary>
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.presenttype).Append(",");
		_sb_.Append("T").Append(this.givername.Length).Append(",");
		_sb_.Append(this.itemid).Append(",");
		_sb_.Append(this.count).Append(",");
		_sb_.Append(this.givetime).Append(",");
		_sb_.Append(this.presentid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}


//折扣信息
public class ShopDiscountInfo: com.syvanex.io.Marshal, IComparable<ShopDiscountInfo>
{
	//商店商品id
	public int shopitemid;
	//折扣
	public int discount;
	//需要的VIP等级
	public int needvip;
	/// <summary>
	/// Three ints, all zero until set or unmarshalled.
	/// </summary>
	public ShopDiscountInfo()
	{
	}

	//构造函数 shopitemid:商店商品id discount:折扣 needvip:需要的VIP等级 
	public ShopDiscountInfo(int _shopitemid_, int _discount_, int _needvip_)
	{
		this.shopitemid = _shopitemid_;
		this.discount = _discount_;
		this.needvip = _needvip_;
	}


	public bool _validator_()
	{
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.shopitemid);
		_os_.marshal(this.discount);
		_os_.marshal(this.needvip);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.shopitemid = _os_.unmarshal_int();
		this.discount = _os_.unmarshal_int();
		this.needvip = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ShopDiscountInfo){
			ShopDiscountInfo _o_ = (ShopDiscountInfo)_o1_;
			if (this.shopitemid != _o_.shopitemid) return false;
			if (this.discount != _o_.discount) return false;
			if (this.needvip != _o_.needvip) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode()
	{
		int _h_ = 0;
		// A sum of three ints, so (1, 2, 3) and (3, 2, 1) collide; Equals still separates them.
		_h_ += this.shopitemid;
		_h_ += this.discount;
		_h_ += this.needvip;
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.shopitemid).Append(",");
		_sb_.Append(this.discount).Append(",");
		_sb_.Append(this.needvip).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Sorts by shopitemid first, so all discounts for one item sit together, then by discount and
	/// needvip. For example, (5, 80, 1) comes before (5, 90, 0) because 80 - 90 is negative.
	/// </summary>
	public int CompareTo(ShopDiscountInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.shopitemid - _o_.shopitemid;
		if (0 != _c_) return _c_;
		_c_ = this.discount - _o_.discount;
		if (0 != _c_) return _c_;
		_c_ = this.needvip - _o_.needvip;
		if (0 != _c_) return _c_;
		return _c_;
	}
}



}
