/*
 * Carries a role id, a position and a list of per-target damage entries, and when processed
 * converts the position with BeanConverter.toVector3 before passing all three to
 * ItemModeLogic.DoNuclerExplore. The parameterless constructor creates pos and an empty targets
 * list, and unmarshal writes into those existing objects. The list goes over the wire as a compact
 * count followed by the entries.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScNuclearExplore : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441994;

		public int roleid;
		public Vec3 pos;
		public List<TargetDamage> targets;

		public ScNuclearExplore()
		{
			// unmarshal calls pos.unmarshal and targets.Add on these objects rather than creating
			// its own, so the Factory path relies on this constructor having run.
			pos = new Vec3();
			targets = new List<TargetDamage>();
		}

		public ScNuclearExplore(int _roleid_, Vec3 _pos_, List<TargetDamage> _targets_)
		{
			roleid = _roleid_;
			pos = _pos_;
			targets = _targets_;
		}

		protected override void process()
		{
			ItemModeLogic.DoNuclerExplore(roleid, BeanConverter.toVector3(pos), targets);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// An empty targets list passes, and the loop stops at the first entry whose own
			// validator fails.
			if (!pos._validator_()) return false;
			foreach (TargetDamage _v_ in targets)
			{
				if (!_v_._validator_())
					return false;
			}
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roleid);
			_os_.marshal(pos);
			// The count goes first so that unmarshal knows how many TargetDamage entries follow.
			_os_.compact_uint32(targets.Count);
			foreach (TargetDamage _v_ in targets)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			pos.unmarshal(_os_);
			// The post-decrement test runs the body exactly count times; for a count of 3 it
			// checks 3, 2 and 1, then stops at 0. Each decoded entry is appended to targets.
			for (int _size_ = _os_.uncompact_uint32(); 0 < _size_ --; )
			{
				TargetDamage _v_ = new TargetDamage();
				_v_.unmarshal(_os_);
				targets.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScNuclearExplore)
			{
				ScNuclearExplore _o_ = (ScNuclearExplore)_o1_;
				if (roleid != _o_.roleid) return false;
				if (!pos.Equals(_o_.pos)) return false;
				if (!targets.Equals(_o_.targets)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roleid;
			_h_ += pos.GetHashCode();
			_h_ += targets.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(pos).Append(",");
			_sb_.Append(targets).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScNuclearExplore();
			}
		}
	}
}
