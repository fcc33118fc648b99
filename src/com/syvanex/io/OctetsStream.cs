using System;
using System.Text;

namespace com.syvanex.io {
    /// <summary>
    /// Writes values at the end and reads them from position(); a read past the end throws
    /// MarshalException and leaves position() where it was, so a caller holding half a frame can
    /// wait for the rest.
    ///
    /// Byte layout (all multi-byte values big-endian):
    ///   byte 1 byte; bool 1 byte (1 true, 0 false); short 2 bytes; int 4 bytes; long 8 bytes;
    ///   float the IEEE 754 bits written as an int;
    ///   compact_uint32(x): x &lt; 0x80 -> 1 byte; x &lt; 0x4000 -> 2 bytes (x | 0x8000);
    ///     x &lt; 0x20000000 -> 4 bytes (x | 0xC0000000); anything else, negatives too, -> 0xE0 then x as int.
    ///     uncompact_uint32 picks the form from the top three bits of the first byte
    ///     (0xE0, 0xC0, 0xA0/0x80, else one byte);
    ///   byte[] and Octets: compact_uint32(length) then the bytes;
    ///   string: the bytes of its encoding written like byte[], no BOM ("utf-16" is UTF-16LE;
    ///     without an encoding, UTF-8).
    /// </summary>
    public class OctetsStream {
        private byte[] buffer;
        private int count;
        private int pos;

        public OctetsStream(int capacity) {
            buffer = new byte[capacity];
            count = 0;
            pos = 0;
        }

        /// <summary>
        /// Reads the bytes of the Octets in place, without copying them.
        /// </summary>
        public OctetsStream(Octets octets) {
            buffer = octets.buffer;
            count = octets.count;
            pos = 0;
        }

        public OctetsStream(byte[] bytes, bool wrap) {
            if (wrap) {
                buffer = bytes;
            } else {
                buffer = new byte[bytes.Length];
                Array.Copy(bytes, buffer, bytes.Length);
            }
            count = bytes.Length;
            pos = 0;
        }

        public static OctetsStream wrap(Octets octets) {
            return new OctetsStream(octets);
        }

        public int size() {
            return count;
        }

        /// <summary>
        /// Exactly the bytes written, as a new array.
        /// </summary>
        public byte[] getBytes() {
            byte[] bytes = new byte[count];
            Array.Copy(buffer, bytes, count);
            return bytes;
        }

        public void clear() {
            count = 0;
            pos = 0;
        }

        public int position() {
            return pos;
        }

        public void position(int p) {
            pos = p;
        }

        public int remain() {
            return count - pos;
        }

        public bool eos() {
            return pos >= count;
        }

        private void reserve(int n) {
            if (count + n <= buffer.Length) {
                return;
            }
            int len = buffer.Length * 2;
            if (len < count + n) {
                len = count + n;
            }
            if (len < 16) {
                len = 16;
            }
            byte[] grown = new byte[len];
            Array.Copy(buffer, grown, count);
            buffer = grown;
        }

        private void need(int n) {
            if (n < 0 || n > count - pos) {
                throw new MarshalException();
            }
        }

        public OctetsStream marshal(byte x) {
            reserve(1);
            buffer[count++] = x;
            return this;
        }

        public OctetsStream marshal(bool x) {
            return marshal((byte) (x ? 1 : 0));
        }

        public OctetsStream marshal(short x) {
            reserve(2);
            buffer[count++] = (byte) (x >> 8);
            buffer[count++] = (byte) x;
            return this;
        }

        public OctetsStream marshal(int x) {
            reserve(4);
            buffer[count++] = (byte) (x >> 24);
            buffer[count++] = (byte) (x >> 16);
            buffer[count++] = (byte) (x >> 8);
            buffer[count++] = (byte) x;
            return this;
        }

        public OctetsStream marshal(long x) {
            reserve(8);
            for (int shift = 56; shift >= 0; shift -= 8) {
                buffer[count++] = (byte) (x >> shift);
            }
            return this;
        }

        public OctetsStream marshal(float x) {
            return marshal(BitConverter.ToInt32(BitConverter.GetBytes(x), 0));
        }

        public OctetsStream marshal(byte[] bytes) {
            compact_uint32(bytes.Length);
            reserve(bytes.Length);
            Array.Copy(bytes, 0, buffer, count, bytes.Length);
            count += bytes.Length;
            return this;
        }

        public OctetsStream marshal(Octets octets) {
            compact_uint32(octets.count);
            reserve(octets.count);
            Array.Copy(octets.buffer, 0, buffer, count, octets.count);
            count += octets.count;
            return this;
        }

        public OctetsStream marshal(string s) {
            return marshal(Encoding.UTF8.GetBytes(s));
        }

        public OctetsStream marshal(string s, string encodingName) {
            return marshal(Encoding.GetEncoding(encodingName).GetBytes(s));
        }

        /// <summary>
        /// Writes a bean, or a whole protocol body, through its own marshal.
        /// </summary>
        public OctetsStream marshal(Marshal m) {
            m.marshal(this);
            return this;
        }

        public OctetsStream compact_uint32(int x) {
            uint v = (uint) x;
            if (v < 0x80) {
                return marshal((byte) v);
            }
            if (v < 0x4000) {
                return marshal((short) (v | 0x8000));
            }
            if (v < 0x20000000) {
                return marshal((int) (v | 0xC0000000));
            }
            marshal((byte) 0xE0);
            return marshal(x);
        }

        public int uncompact_uint32() {
            need(1);
            switch (buffer[pos] & 0xE0) {
                case 0xE0:
                    need(5);
                    pos++;
                    return unmarshal_int();
                case 0xC0:
                    return unmarshal_int() & 0x1FFFFFFF;
                case 0xA0:
                case 0x80:
                    return unmarshal_short() & 0x3FFF;
            }
            return unmarshal_byte();
        }

        public byte unmarshal_byte() {
            need(1);
            return buffer[pos++];
        }

        public bool unmarshal_boolean() {
            return unmarshal_byte() != 0;
        }

        public short unmarshal_short() {
            need(2);
            int x = (buffer[pos] << 8) | buffer[pos + 1];
            pos += 2;
            return (short) x;
        }

        public int unmarshal_int() {
            need(4);
            int x = (buffer[pos] << 24) | (buffer[pos + 1] << 16) | (buffer[pos + 2] << 8) | buffer[pos + 3];
            pos += 4;
            return x;
        }

        public long unmarshal_long() {
            need(8);
            long x = 0;
            for (int i = 0; i < 8; i++) {
                x = (x << 8) | buffer[pos + i];
            }
            pos += 8;
            return x;
        }

        public float unmarshal_float() {
            return BitConverter.ToSingle(BitConverter.GetBytes(unmarshal_int()), 0);
        }

        /// <summary>
        /// A copy of the bytes, so it stays valid when the buffer read from is reused.
        /// </summary>
        public Octets unmarshal_Octets() {
            byte[] bytes = unmarshal_bytes();
            return Octets.wrap(bytes, bytes.Length);
        }

        public string unmarshal_String() {
            return unmarshal_String(Encoding.UTF8);
        }

        public string unmarshal_String(string encodingName) {
            return unmarshal_String(Encoding.GetEncoding(encodingName));
        }

        public string unmarshal_String(Encoding encoding) {
            return encoding.GetString(unmarshal_bytes());
        }

        private byte[] unmarshal_bytes() {
            int start = pos;
            int n = uncompact_uint32();
            if (n < 0 || n > count - pos) {
                pos = start;
                throw new MarshalException();
            }
            byte[] bytes = new byte[n];
            Array.Copy(buffer, pos, bytes, 0, n);
            pos += n;
            return bytes;
        }
    }
}
