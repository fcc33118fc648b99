namespace com.syvanex.io {
    /// <summary>
    /// Makes an empty message of one type, ready to be filled by unmarshal; each message class
    /// has a nested Factory registered under its id in CodecManager.
    /// </summary>
    public interface IFactory {
        xio.Protocol Create();
    }
}
