// Stand-in for the tsf4g TDR runtime (tsf4g_tdr_csharp): a read buffer that unpacks values in network byte order.
namespace tsf4g_tdr_csharp
{
    public class TdrReadBuf
    {
        private readonly byte[] beginPtr;
        private readonly int length;
        private int position;

        public TdrReadBuf(byte[] buffer, int size)
        {
            beginPtr = buffer;
            length = size;
        }

        public TdrError.ErrorType readUInt8(ref byte dest)
        {
            ulong value;
            TdrError.ErrorType ret = read(1, out value);
            dest = (byte)value;
            return ret;
        }

        public TdrError.ErrorType readUInt16(ref ushort dest)
        {
            ulong value;
            TdrError.ErrorType ret = read(2, out value);
            dest = (ushort)value;
            return ret;
        }

        public TdrError.ErrorType readUInt32(ref uint dest)
        {
            ulong value;
            TdrError.ErrorType ret = read(4, out value);
            dest = (uint)value;
            return ret;
        }

        public TdrError.ErrorType readInt64(ref long dest)
        {
            ulong value;
            TdrError.ErrorType ret = read(8, out value);
            dest = (long)value;
            return ret;
        }

        private TdrError.ErrorType read(int size, out ulong value)
        {
            value = 0;
            if (length - position < size)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            for (int i = 0; i < size; i++)
            {
                value = (value << 8) | beginPtr[position++];
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }
}
