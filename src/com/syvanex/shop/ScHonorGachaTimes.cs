/*
 * Carries three integer counters about accumulated free draws and hands them to
 * ActivityManager.FreeHonor as separate arguments. marshal and unmarshal write and read times,
 * maxtimes and remaintime as plain ints, in that order. CompareTo orders two messages field by
 * field in the same order.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScHonorGachaTimes
	public class ScHonorGachaTimes : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048651;
		
		//离线次数
		public int times;
		
		//最大可累计次数
		public int maxtimes;
		
		//下一次免费次数累计的剩余时间
		public int remaintime;
		
		public ScHonorGachaTimes()
		{
		}
		
		public ScHonorGachaTimes(
			int _times_,
			int _maxtimes_,
			int _remaintime_)
		{
			this.times = _times_;
			this.maxtimes = _maxtimes_;
			this.remaintime = _remaintime_;
		}
		
		protected override void process()
		{
			
			// The fields are passed one by one, so the handler sees the values and not this
			// message object.
			ActivityManager.FreeHonor(times, maxtimes, remaintime);
			
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(times);
			_os_.marshal(maxtimes);
			_os_.marshal(remaintime);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// The order must mirror marshal; reading maxtimes first would swap the two counts
			// without any error.
			times = _os_.unmarshal_int();
			maxtimes = _os_.unmarshal_int();
			remaintime = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScHonorGachaTimes)
			{
				ScHonorGachaTimes _o_ = (ScHonorGachaTimes)_o1_;
				if (times != _o_.times) return false;
				if (maxtimes != _o_.maxtimes) return false;
				if (remaintime != _o_.remaintime) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the plain sum of the three fields, so (1,2,0) and (0,2,1) hash alike
			// while Equals still tells them apart.
			_h_ += times;
			_h_ += maxtimes;
			_h_ += remaintime;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(times).Append(",");
			_sb_.Append(maxtimes).Append(",");
			_sb_.Append(remaintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScHonorGachaTimes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The comparison is lexicographic: the first differing field decides and its
			// difference is returned, so times 3 against 5 gives -2 whatever the other fields
			// hold; all fields equal gives 0.
			_c_ = times - _o_.times;
			if (0 != _c_) return _c_;
			_c_ = maxtimes - _o_.maxtimes;
			if (0 != _c_) return _c_;
			_c_ = remaintime - _o_.remaintime;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScHonorGachaTimes();
			}
		}
	}
}
