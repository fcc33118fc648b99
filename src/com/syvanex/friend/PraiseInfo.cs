/*
 * Records one praise as a fromid, a nested BasicInfo and a time, and writes and reads them on an
 * OctetsStream in that fixed order. Validation, equality and hashing pass through to the nested
 * BasicInfo for that part.
 */
using System;
using System.Text;
using com.syvanex.gclient;
using com.syvanex.io;
namespace com.syvanex.friend{
	public class PraiseInfo : Marshal{

		public int fromid ;
		public BasicInfo basicinfo ;
		public int time ;
		public PraiseInfo()  {
			// The default constructor creates the BasicInfo because unmarshal fills that existing
			// object in place rather than allocating a new one.
			basicinfo = new BasicInfo();
		}		
		public PraiseInfo(int _fromid_ ,BasicInfo _basicinfo_ ,int _time_)  {
			fromid = _fromid_ ;
			basicinfo = _basicinfo_ ;
			time = _time_ ;
		}
		
		public bool _validator_()  {
			// The record is only as valid as its nested BasicInfo, since the two int fields carry
			// no checks.
			if (!basicinfo._validator_()) return false;
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.fromid);
			_os_.marshal(this.basicinfo);
			_os_.marshal(this.time);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.fromid = _os_.unmarshal_int();
			// Reads into the object already held in basicinfo. The bytes it consumes must sit
			// between fromid and time, as marshal wrote them.
			this.basicinfo.unmarshal(_os_);
			this.time = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is PraiseInfo)  {
				PraiseInfo _o_ = (PraiseInfo)_o1_;
				if (fromid != _o_.fromid)
					return false;
				if (!basicinfo.Equals(_o_.basicinfo))
					return false;
				if (time != _o_.time)
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.fromid;
			_h_ += this.basicinfo.GetHashCode();
			_h_ += this.time;
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.fromid).Append(",");
			sb.Append(this.basicinfo).Append(",");
			sb.Append(this.time).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
	
	}
}
