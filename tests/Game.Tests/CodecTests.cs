using System;
using System.Text;
using com.syvanex.io;
using com.syvanex.item;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The wire codec (OctetsStream/Octets) and the TCP framing of ConnectionObject, with the test's server peer.
    /// </summary>
    public class CodecTests
    {
        [Fact]
        public void FrameCutShortWaitsForTheRest()
        {
            UserManager.Reset();
            using (var gs = new ServerPeer())
            {
                byte[] frame = new OctetsStream(0).compact_uint32(ScAcountSync.PROTOCOL_TYPE)
                    .marshal(new OctetsStream(0).marshal(new ScAcountSync(300, 0, 0)).getBytes()).getBytes();

                // The first two bytes are half of the 4-byte compact type: reading it fails with
                // the codec's MarshalException, which the receive path takes as "wait for more".
                Exception cut = Record.Exception(() => OctetsStream.wrap(Octets.wrap(frame, 2)).uncompact_uint32());
                Assert.Equal("MarshalException", cut.GetType().Name);
                gs.Send(new[] { frame[0], frame[1] }, 0.3);
                Assert.Equal(0, UserManager.GetGem());

                gs.Send(new ArraySegment<byte>(frame, 2, frame.Length - 2).ToArray(), 5);
                Assert.Equal(300, UserManager.GetGem());
            }
        }

        [Fact]
        public void CompactCountsWidenAtTheirBoundaries()
        {
            int[] values = { 0x7F, 0x80, 0x3FFF, 0x4000, 0x1FFFFFFF, 0x20000000 };
            int[] widths = { 1, 2, 2, 4, 4, 5 };
            for (int i = 0; i < values.Length; i++)
            {
                OctetsStream os = new OctetsStream(0).compact_uint32(values[i]);
                Assert.Equal(widths[i], os.size());
                Assert.Equal(values[i], new OctetsStream(new Octets(os.getBytes())).uncompact_uint32());
            }
        }

        [Fact]
        public void StringsRoundTripInUtf16AndUtf8()
        {
            // A byte count, then UTF-16 low byte first, or UTF-8.
            Assert.Equal(new byte[] { 4, 0x18, 0x62, 0x41, 0, 3, 0xE6, 0x88, 0x98 }, new OctetsStream(0).marshal("战A", "utf-16").marshal("战").getBytes());

            string text = "战队 Ünïcode";
            OctetsStream os = new OctetsStream(0).marshal(text, "utf-16").marshal(text);

            OctetsStream read = new OctetsStream(new Octets(os.getBytes()));
            Assert.Equal(text, read.unmarshal_String("utf-16"));
            Assert.Equal(text, read.unmarshal_String(Encoding.UTF8));
            Assert.True(read.eos());
        }
    }
}
