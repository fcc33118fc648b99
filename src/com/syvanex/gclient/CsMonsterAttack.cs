/*
 * Defines protocol message 1441973, which describes a monster attack: the monster id, its position
 * and rotation, a list of target ids, a target position, an attack index and a skill id. The
 * vectors and the Vec4 are marshalled by their own code. The target list is written as a compact
 * count followed by one int per id. unmarshal reads everything in the same order, filling the
 * objects the default constructor allocated and adding decoded ids to the list. _validator_ checks
 * the three vector fields, and the list has no check. The nested Factory supplies the blank
 * instance.
 */
using com.syvanex.io;
using System.Text;
using System;
using xio;
using com.syvanex.gclient;
using System.Collections.Generic;
using System.Linq;

namespace com.syvanex.gclient
{
/**
 * 客户端info同步
 */
public class CsMonsterAttack : Protocol 
{
	public const int PROTOCOL_TYPE = 1441973;

	
	public int monsterid;
	
	public Vec3 pos;
	
	public Vec4 quat; // 从正前吧方向(0,0,1)出发，将怪物带到这个方向需要旋转的旋转向量，
	
	public List<int> targetid;
	
	public Vec3 targetpos;
	
	public int attackindex;
	
	public int skillid;
	
	// 对象初始化
	public CsMonsterAttack()
	{
		
		pos = new Vec3();
		quat = new Vec4();
		targetid = new List<int>();
		targetpos = new Vec3();
	}

	public CsMonsterAttack(int _monsterid_, Vec3 _pos_, Vec4 _quat_, List<int> _targetid_, Vec3 _targetpos_, int _attackindex_, int _skillid_)
	{
		this.monsterid = _monsterid_;
		this.pos = _pos_;
		this.quat = _quat_;
		this.targetid = _targetid_;
		this.targetpos = _targetpos_;
		this.attackindex = _attackindex_;
		this.skillid = _skillid_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1441973;
	}
	
	public bool _validator_()
	{
        if (!pos._validator_()) return false;
        if (!quat._validator_()) return false;
        if (!targetpos._validator_()) return false;
        return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.monsterid);
		_os_.marshal(this.pos);
		_os_.marshal(this.quat);
		// Targets [3, 8] go out as count 2, then 3, then 8; the count tells the reader where the
		// list ends.
		_os_.compact_uint32(targetid.Count);
		foreach (int _v_ in targetid)
		{
			_os_.marshal(_v_);
		}
		_os_.marshal(this.targetpos);
		_os_.marshal(this.attackindex);
		_os_.marshal(this.skillid);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.monsterid = _os_.unmarshal_int();
			this.pos.unmarshal(_os_);
			this.quat.unmarshal(_os_);
		{
			// Each decoded id is added to the existing list, so a freshly created instance ends up
			// holding exactly the ids that were sent.
			int _size_ = _os_.uncompact_uint32();
			for (; 0 < _size_; --_size_)
			{
				int _v_ = _os_.unmarshal_int();
				this.targetid.Add(_v_);
			}
		}
			this.targetpos.unmarshal(_os_);
			this.attackindex = _os_.unmarshal_int();
			this.skillid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsMonsterAttack)
		{
			CsMonsterAttack _o_ = (CsMonsterAttack)_o1_;
			if (monsterid != _o_.monsterid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (!quat.Equals(_o_.quat)) return false;
			// Compares the target lists element by element, in order.
			if (!targetid.SequenceEqual(_o_.targetid)) return false;
			if (!targetpos.Equals(_o_.targetpos)) return false;
			if (attackindex != _o_.attackindex) return false;
			if (skillid != _o_.skillid) return false;
			return true;
		}
	
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += monsterid;
		_h_ += pos.GetHashCode();
		_h_ += quat.GetHashCode();
		// Ids in any order add up to the same total, so [3, 8] and [8, 3] give the same hash,
		// though Equals tells them apart.
		foreach (int _v_ in targetid) _h_ += _v_;
		_h_ += targetpos.GetHashCode();
		_h_ += attackindex;
		_h_ += skillid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(monsterid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(quat).Append(",");
		_sb_.Append(targetid).Append(",");
		_sb_.Append(targetpos).Append(",");
		_sb_.Append(attackindex).Append(",");
		_sb_.Append(skillid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	  public class Factory : IFactory 
	  {
		 public Factory()
		 {
		 }

		 public Protocol Create()
		 { 
			return new CsMonsterAttack(); 
		 }
	  }
}

}
