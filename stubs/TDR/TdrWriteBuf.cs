// Stand-in for the tsf4g TDR runtime (tsf4g_tdr_csharp): a write buffer that packs values in network byte order.
namespace tsf4g_tdr_csharp
{
    public class TdrWriteBuf
    {
        private readonly byte[] beginPtr;
        private int position;

        public TdrWriteBuf(byte[] buffer)
        {
            beginPtr = buffer;
        }

        public int getUsedSize()
        {
            return position;
        }

        public TdrError.ErrorType writeUInt8(byte src)
        {
            return write(src, 1);
        }

        public TdrError.ErrorType writeUInt16(ushort src)
        {
            return write(src, 2);
        }

        public TdrError.ErrorType writeUInt32(uint src)
        {
            return write(src, 4);
        }

        public TdrError.ErrorType writeInt64(long src)
        {
            return write((ulong)src, 8);
        }

        private TdrError.ErrorType write(ulong src, int size)
        {
            if (beginPtr.Length - position < size)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            }
            for (int i = size - 1; i >= 0; i--)
            {
                beginPtr[position++] = (byte)(src >> (8 * i));
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }
}
