/*
 * Abstract base for types that write and read themselves through OctetsStream.
 */
namespace com.syvanex.io
{
    public abstract class Marshal
    {
        public abstract OctetsStream marshal(OctetsStream os);
        public abstract OctetsStream unmarshal(OctetsStream os);
    }
}
