/*
 * Pins down the wire-level behaviour of protocol helpers: the CRC checksum, the tamper-detecting
 * crypto value wrappers, TDR packing and unpacking of heartbeat messages at different cut
 * versions, and message pooling on Release. Pack and Unpack wrap a message's pack and unpack
 * calls, assert that they return no error, and hand back the bytes or the filled message, so each
 * round-trip test reads as bytes in and fields out. Test parallelisation is disabled for the whole
 * assembly, which keeps tests that swap static state such as CryptoBase.CrackHandler or the
 * message pool from overlapping.
 */
using System.Reflection;
using System.Text;
using Assets.Plugins.Common;
using Assets.Plugins.Common.CryptoType;
using CSProtocol;
using tsf4g_tdr_csharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void Crc32OfCheckString()
        {
            // 0xCBF43926 is the published CRC-32 check value for the ASCII digits 1 to 9, so this
            // pins the standard CRC-32 variant; a null input is expected to give 0 rather than
            // throw.
            Assert.Equal(0xCBF43926u, CrcOperator.ComputeChecksum(Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal(0u, CrcOperator.ComputeChecksum(null));
        }

        private static void Tamper(object crypto)
        {
            // The field is looked up on the base type because that is where the wrappers' stored
            // value is declared; flipping bit 0x40 of it changes the stored value without going
            // through the wrapper's setter.
            FieldInfo field = crypto.GetType().BaseType.GetField("InternalValue", BindingFlags.NonPublic | BindingFlags.Instance);
            field.SetValue(crypto, (long)field.GetValue(crypto) ^ 0x40);
        }

        [Fact]
        public void CryptoValuesReadBackAndReportTampering()
        {
            int cracks = 0;
            // Counts each tamper report; the finally block clears the handler so later tests see
            // none.
            CryptoBase.CrackHandler = () => cracks++;
            try
            {
                var i = new IntCrypto(-123456);
                var l = new LongCrypto(1L << 40);
                var f = new FloatCrypto(3.25f);
                var b = new BoolCrypto(true);
                Assert.Equal(-123456, i.Value);
                Assert.Equal(1L << 40, l.Value);
                Assert.Equal(3.25f, f.Value);
                Assert.True(b.Value);
                Assert.Equal(0, cracks);

                // After tampering, each wrapper is expected to read back its type's default value
                // (0, 0L, 0f, false) and report once, giving four reports in total.
                Tamper(i); Tamper(l); Tamper(f); Tamper(b);
                Assert.Equal(0, i.Value);
                Assert.Equal(0L, l.Value);
                Assert.Equal(0f, f.Value);
                Assert.False(b.Value);
                Assert.Equal(4, cracks);
            }
            finally
            {
                CryptoBase.CrackHandler = null;
            }
        }

        private static byte[] Pack(ProtocolObject msg, uint cutVer)
        {
            // Sixteen bytes covers the largest message here, which is 9 bytes; trimming to the
            // used size lets assertions compare exact wire bytes.
            var bytes = new byte[16];
            var buf = new TdrWriteBuf(bytes);
            Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, msg.pack(ref buf, cutVer));
            return bytes[..buf.getUsedSize()];
        }

        private static T Unpack<T>(byte[] bytes, uint cutVer, T msg) where T : ProtocolObject
        {
            var buf = new TdrReadBuf(bytes, bytes.Length);
            Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, msg.unpack(ref buf, cutVer));
            return msg;
        }

        [Fact]
        public void HeartbeatRequestRoundTripsAndCutsOldFields()
        {
            var req = new CSPKG_HEART_BEAT_REQ { bHeart = 7, llLastMsgIndex = 0x0102030405060708 };
            byte[] full = Pack(req, 0);
            // At cut version 0 nothing is dropped: bHeart is one byte, then llLastMsgIndex follows
            // as 8 big-endian bytes, so 0x0102030405060708 becomes 1 to 8.
            Assert.Equal(new byte[] { 7, 1, 2, 3, 4, 5, 6, 7, 8 }, full);
            var back = Unpack(full, 0, new CSPKG_HEART_BEAT_REQ());
            Assert.Equal(7, back.bHeart);
            Assert.Equal(0x0102030405060708, back.llLastMsgIndex);

            // Cut version 144 drops llLastMsgIndex and leaves only bHeart; unpacking at the same
            // version is expected to reset the dropped field, so the 99 set beforehand comes back
            // as 0.
            byte[] old = Pack(req, 144);
            Assert.Equal(new byte[] { 7 }, old);
            back.llLastMsgIndex = 99;
            Assert.Equal(0, Unpack(old, 144, back).llLastMsgIndex);

            // Reading the 1-byte payload as a full version-0 message must fail with a short-buffer
            // error rather than make up the missing 8 bytes.
            var shortBuf = new TdrReadBuf(old, old.Length);
            Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ, new CSPKG_HEART_BEAT_REQ().unpack(ref shortBuf, 0));
        }

        [Fact]
        public void HeartbeatReplyRoundTripsAndCutsOldFields()
        {
            var rsp = new SCPKG_HEART_BEAT_RSP { dwSvrTime = 0xA0B0C0D0, wRet = 0x0102, bNone = 9 };
            byte[] full = Pack(rsp, 400);
            // At version 400 all three fields are present: dwSvrTime as 4 big-endian bytes, wRet
            // as 2, then bNone as 1.
            Assert.Equal(new byte[] { 0xA0, 0xB0, 0xC0, 0xD0, 1, 2, 9 }, full);
            var back = Unpack(full, 400, new SCPKG_HEART_BEAT_RSP());
            Assert.Equal((0xA0B0C0D0u, (ushort)0x0102, (byte)9), (back.dwSvrTime, back.wRet, back.bNone));

            // Version 314 drops bNone, giving 4 + 2 = 6 bytes, and unpacking then zeroes bNone on
            // the reused object.
            byte[] old = Pack(rsp, 314);
            Assert.Equal(6, old.Length);
            Assert.Equal(0, Unpack(old, 314, back).bNone);
        }

        [Fact]
        public void ReleaseClearsFieldsAndPoolsTheMessage()
        {
            var rsp = new SCPKG_HEART_BEAT_RSP { dwSvrTime = 5, wRet = 6, bNone = 7 };
            // Release is expected to zero every field and put the object in the pool; the first
            // Get returns that same object and the next Get returns a different one.
            rsp.Release();
            Assert.Equal((0u, (ushort)0, (byte)0), (rsp.dwSvrTime, rsp.wRet, rsp.bNone));
            Assert.Same(rsp, ProtocolObjectPool.Get<SCPKG_HEART_BEAT_RSP>());
            Assert.NotSame(rsp, ProtocolObjectPool.Get<SCPKG_HEART_BEAT_RSP>());
        }
    }
}
