/*
 * Carries an item as five ints, id, desttime, flags, subcount and duration, and marshals them in
 * that order. Equality, hashing and ordering use all five, and ordering goes by id first, then
 * falls back field by field.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.item{
	public class Item : Marshal ,IComparable<Item>{

		public int id ;
		public int desttime ;
		public int flags ;
		public int subcount ;
		public int duration ;
		/// <summary>
		/// The default constructor leaves every field at zero, and unmarshal then overwrites all
		/// five.
		/// </summary>
		public Item()  {
		}		
		public Item(int _id_ ,int _desttime_ ,int _flags_ ,int _subcount_ ,int _duration_)  {
			id = _id_ ;
			desttime = _desttime_ ;
			flags = _flags_ ;
			subcount = _subcount_ ;
			duration = _duration_ ;
		}
		
		public bool _validator_()  {
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.id);
			_os_.marshal(this.desttime);
			_os_.marshal(this.flags);
			_os_.marshal(this.subcount);
			_os_.marshal(this.duration);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			// Reads the five ints in the order marshal wrote them. Reordering one side alone would
			// swap values between fields.
			this.id = _os_.unmarshal_int();
			this.desttime = _os_.unmarshal_int();
			this.flags = _os_.unmarshal_int();
			this.subcount = _os_.unmarshal_int();
			this.duration = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is Item)  {
				Item _o_ = (Item)_o1_;
				if (id != _o_.id)
					return false;
				if (desttime != _o_.desttime)
					return false;
				if (flags != _o_.flags)
					return false;
				if (subcount != _o_.subcount)
					return false;
				if (duration != _o_.duration)
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.id;
			_h_ += this.desttime;
			_h_ += this.flags;
			_h_ += this.subcount;
			_h_ += this.duration;
			// Summing means items that differ only by moving an amount between fields, such as id
			// 1 with flags 0 and id 0 with flags 1, share a hash while Equals tells them apart.
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.id).Append(",");
			sb.Append(this.desttime).Append(",");
			sb.Append(this.flags).Append(",");
			sb.Append(this.subcount).Append(",");
			sb.Append(this.duration).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
		
		/// <summary>
		/// Returns the first nonzero field difference. For item ids 5 and 3 it gives 5 - 3 = 2, and
		/// the remaining fields are never looked at.
		/// </summary>
		public int CompareTo(Item _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = desttime - _o_.desttime;
			if (0 != _c_) return _c_;
			_c_ = flags - _o_.flags;
			if (0 != _c_) return _c_;
			_c_ = subcount - _o_.subcount;
			if (0 != _c_) return _c_;
			_c_ = duration - _o_.duration;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
