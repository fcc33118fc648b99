// Stand-in for the Unity engine (UnityEngine): TextAsset, the bytes/text of a file asset.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;

        public TextAsset() : this("", new byte[0]) { }
        internal TextAsset(string name, byte[] bytes) { m_name = name; m_bytes = bytes; }

        public byte[] bytes => m_bytes;
    }
}
