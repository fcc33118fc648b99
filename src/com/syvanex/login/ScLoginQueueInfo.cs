/*
 * Carries three queue counters as a network message: marshal writes waitnum, position and priornum
 * as ints in that fixed order, and unmarshal reads them back in the same order, so the two methods
 * must change together. The nested Factory makes a blank instance for unmarshal to fill, and
 * process then hands the three values to GsServer.Instance.OnWaitingSync. Equality, hashing,
 * ordering and the text form all use the same three fields.
 */
namespace com.syvanex.login
{
	using com.syvanex.io;
	using System.Text;
	
	/** 
	 * 排队信息同步
	 */
	public class ScLoginQueueInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1179657;
		
		public ScLoginQueueInfo()
		{
		}
		
		public ScLoginQueueInfo(int _waitnum_, int _position_, int _priornum_)
		{
			waitnum = _waitnum_;
			position = _position_;
			priornum = _priornum_;
		}
		
		protected override void process()
		{
			GsServer.Instance.OnWaitingSync(waitnum, position, priornum);
		}
		
		/** 
	 * 协议类型
	 */
		public override int getType() 
		{ 
			return PROTOCOL_TYPE;
		}
		
		/** 
		* 校验方法
		*/ 
		public bool _validator_()
		{
			bool _v_ = true;
			return _v_;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(waitnum);
			_os_.marshal(position);
			_os_.marshal(priornum);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			waitnum = _os_.unmarshal_int();
			position = _os_.unmarshal_int();
			priornum = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLoginQueueInfo)
			{
				ScLoginQueueInfo _o_ = (ScLoginQueueInfo)_o1_;
				if (waitnum != _o_.waitnum) return false;
				if (position != _o_.position) return false;
				if (priornum != _o_.priornum) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the plain sum of the fields, so (1,2,3) and (3,2,1) both hash to 6,
			// while equal objects still get equal hashes.
			_h_ += waitnum;
			_h_ += position;
			_h_ += priornum;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(waitnum).Append(",");
			_sb_.Append(position).Append(",");
			// Each field is followed by a comma, so (5,2,0) prints as "(5,2,0,)".
			_sb_.Append(priornum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScLoginQueueInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by waitnum first, then position, then priornum; (5,2,0) against (5,3,0) ties
			// on waitnum and gives 2-3 = -1.
			_c_ = waitnum - _o_.waitnum;
			if (0 != _c_) return _c_;
			_c_ = position - _o_.position;
			if (0 != _c_) return _c_;
			_c_ = priornum - _o_.priornum;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new ScLoginQueueInfo();
			}
		}
		
		
		public int waitnum;
		public int position;
		public int priornum;
	}
}
