using System;
using System.Text;

namespace com.syvanex.io {
    /// <summary>
    /// A run of bytes compared by value: two Octets are equal when they hold the same bytes.
    /// The buffer may be longer than size(); only the first size() bytes count.
    /// </summary>
    public class Octets {
        internal byte[] buffer;
        internal int count;

        public Octets() {
            buffer = new byte[0];
            count = 0;
        }

        public Octets(byte[] bytes) {
            buffer = new byte[bytes.Length];
            Array.Copy(bytes, buffer, bytes.Length);
            count = bytes.Length;
        }

        /// <summary>
        /// Uses the array itself, without copying: the first size bytes of it are the content.
        /// </summary>
        public static Octets wrap(byte[] bytes, int size) {
            Octets o = new Octets();
            o.buffer = bytes;
            o.count = size;
            return o;
        }

        public static Octets wrap(string s, string encodingName) {
            byte[] bytes = Encoding.GetEncoding(encodingName).GetBytes(s);
            return wrap(bytes, bytes.Length);
        }

        public int size() {
            return count;
        }

        public byte[] getBytes() {
            byte[] bytes = new byte[count];
            Array.Copy(buffer, bytes, count);
            return bytes;
        }

        public override bool Equals(object o) {
            if (o == this) {
                return true;
            }
            Octets other = o as Octets;
            if (other == null || other.count != count) {
                return false;
            }
            for (int i = 0; i < count; i++) {
                if (buffer[i] != other.buffer[i]) {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode() {
            int h = 1;
            for (int i = 0; i < count; i++) {
                h = 31 * h + buffer[i];
            }
            return h;
        }
    }
}
