namespace com.syvanex.io {
    /// <summary>
    /// A component whose state is written to and read from an OctetsStream (see SideRecord).
    /// </summary>
    public interface IMarshalableBehavior {
        OctetsStream marshal(OctetsStream os);
        OctetsStream unmarshal(OctetsStream os);
    }
}
