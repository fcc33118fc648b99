/*
 * Carries two integers, liveness and reward, and forwards them unwrapped to
 * ActivityManager.LivenessSync. marshal writes liveness before reward and unmarshal reads them
 * back in that order; equality, hashing and ordering all use both fields in the same sequence.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScLivenessSync
	public class ScLivenessSync : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048599;
		
		//返回已经获得了活跃度，用百分比表示是否已经满足条件g
		public int liveness;
		
		//1， 奖励已经获得过，2， 可领取， 0 还不可以领取
		public int reward;
		
		public ScLivenessSync()
		{
		}
		
		public ScLivenessSync(
			int _liveness_,
			int _reward_)
		{
			// Values are stored as given; neither this constructor nor _validator_ restricts
			// reward to the codes listed on the field.
			this.liveness = _liveness_;
			this.reward = _reward_;
		}
		
		protected override void process()
		{
			
			// The handler receives the two ints rather than this message.
			ActivityManager.LivenessSync(liveness, reward);
			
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
			_os_.marshal(liveness);
			_os_.marshal(reward);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			liveness = _os_.unmarshal_int();
			reward = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLivenessSync)
			{
				ScLivenessSync _o_ = (ScLivenessSync)_o1_;
				if (liveness != _o_.liveness) return false;
				if (reward != _o_.reward) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += liveness;
			_h_ += reward;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(liveness).Append(",");
			_sb_.Append(reward).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScLivenessSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// liveness decides first and reward breaks ties, so (50,2) against (50,0) gives 2.
			_c_ = liveness - _o_.liveness;
			if (0 != _c_) return _c_;
			_c_ = reward - _o_.reward;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScLivenessSync();
			}
		}
	}
}
