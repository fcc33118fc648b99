/*
 * Carries one int result and hands a processed instance to UserManager.onRoleCreateResult. The
 * ERR_ constants are values that result may be compared with; nothing in this class checks result
 * against them. marshal and unmarshal move result as a single int, and Equals, GetHashCode and
 * CompareTo use only that field.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.login
{
    public class ScCreateRole : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1179653;
        /// <summary>
        /// The constants run from 1 through 6; a result equal to none of them, such as the default
        /// 0, matches no named error here.
        /// </summary>
        public const Int32 ERR_DUPLICATENAME = 1;
        public const Int32 ERR_EXIST = 2;
        public const Int32 ERR_ICON = 3;
        public const Int32 ERR_ACTOR = 4;
        public const Int32 ERR_WRONGNAME = 5;
        public const Int32 ERR_NOT_DORSALIO = 6;
        public Int32 result;

        public ScCreateRole()
        {
        }

        public ScCreateRole(Int32 _result_)
        {
            this.result = _result_;
        }

        protected override void process()
        {
            UserManager.onRoleCreateResult(this);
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
            _os_.marshal(result);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScCreateRole)
            {
                ScCreateRole _o_ = (ScCreateRole)_o1_;
                if (result != _o_.result) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // The hash equals result, e.g. ERR_ICON hashes to 3.
            __h__ += (int)result;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Prints as (5,) when result is ERR_WRONGNAME.
            __sb__.Append(result).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }


        public int CompareTo(ScCreateRole _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // Returns the difference of the results: ERR_ACTOR against ERR_EXIST gives 2.
            c = (int)(result - _o_.result);
            if (0 != c) return c;
            return c;
        }

        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new ScCreateRole();
            }
        }

    }
}
