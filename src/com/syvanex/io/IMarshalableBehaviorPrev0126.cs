namespace com.syvanex.io {
    /// <summary>
    /// Listed beside IMarshalableBehavior by the behaviours (and DefaultMarshalable); nothing is
    /// called through it, so it declares no member.
    /// </summary>
    public interface IMarshalableBehaviorPrev0126 {
    }
}
