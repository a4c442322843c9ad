/*
 * Computes a CRC-32 checksum of a byte array using a 256-entry lookup table, built on first use
 * and kept in a static field.
 */
namespace Assets.Plugins.Common
{
    /// <summary>
    /// CRC校验值操作
    /// </summary>
    public static class CrcOperator
    {
        /// <summary>
        /// 8位字节无符号CRC检验表
        /// </summary>
        private static uint[] _crcTable;

        /// <summary>
        /// 计算数组的CRC检验值
        /// </summary>
        public static uint ComputeChecksum(byte[] bytes)
        {
            // Null input returns 0, which is the same result an empty array gives, since
            // ~0xffffffff is 0.
            if (bytes == null)
                return 0;
            GenerateCrcTable();
            uint crc = 0xffffffff;
            for (int i = 0; i < bytes.Length; ++i)
            {
                // Each step combines one input byte with the low 8 bits of the running value to
                // pick the table entry.
                byte index = (byte)((crc & 0xff) ^ bytes[i]);
                crc = (crc >> 8) ^ _crcTable[index];
            }
            return ~crc;
        }

        /// <summary>
        /// 生成CRC32表
        /// </summary>
        private static void GenerateCrcTable()
        {
            // The table is built once; every later call returns here immediately.
            if (_crcTable != null)
                return;
            _crcTable = new uint[256];
            for (uint i = 0; i < _crcTable.Length; ++i)
            {
                uint crc = i;
                for (uint j = 8; j > 0; --j)
                {
                    // Each entry is its index shifted right eight times, XORed with the polynomial
                    // whenever a 1 bit falls off.
                    if ((crc & 0x01) == 1)
                        crc = (crc >> 1) ^ 0xEDB88320;
                    else
                        crc >>= 1;
                }
                _crcTable[i] = crc;
            }
        }
    }
}
