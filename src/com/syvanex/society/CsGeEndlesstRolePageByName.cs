/*
 * Carries a single string, name, as network message 1310783, encoded as UTF-16 in both directions.
 * The parameterless constructor sets name to empty, so an instance from the Factory holds a
 * non-null name. Equality and hashing follow name's ordinal string equality.
 */
namespace com.syvanex.society
{
using System;
using System.Text;
using com.syvanex.io;
using xio;

public class CsGeEndlesstRolePageByName : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1310783;

    public string name;

    public CsGeEndlesstRolePageByName()
    {
        name = string.Empty;
    }

    public CsGeEndlesstRolePageByName(string _name_)
    {
        name = _name_;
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

    public override OctetsStream marshal(OctetsStream _os_)
    {
        // The encoding name here must match the one in unmarshal, or the name will read back
        // garbled.
        _os_.marshal(name, "utf-16");
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        name = _os_.unmarshal_String("utf-16");
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this) return true;
        if (_o1_ is CsGeEndlesstRolePageByName)
        {
            var _o_ = (CsGeEndlesstRolePageByName)_o1_;
            if (!name.Equals(_o_.name)) return false;
            return true;
        }
        return false;
    }

    public override int GetHashCode()
    {
        int _h_=0;
        _h_ += name.GetHashCode();
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _sb_ = new StringBuilder();
        _sb_.Append("(");
        // Only the length is printed, after a T: a five-character name gives "(T5,)".
        _sb_.Append("T").Append(name.Length).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public class Factory : IFactory
    {
        public Protocol Create()
        {
             return new CsGeEndlesstRolePageByName();
        }
    }
}
}
