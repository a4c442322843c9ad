/*
 * Reads and writes ints and length-prefixed UTF-8 strings in a byte array. A cursor passed by ref
 * advances with each call, so writes and reads must happen in the same order.
 */
using System;
using System.Text;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 字节缓冲读写：int 为小端4字节，string 为长度(int)加UTF8字节
    /// </summary>
    public static class CMemoryManager
    {
        public static int ReadInt(byte[] data, ref int pos)
        {
            // Byte order is the machine's, as with all BitConverter calls.
            int value = BitConverter.ToInt32(data, pos);
            pos += sizeof(int);
            return value;
        }

        public static void WriteInt(int value, byte[] data, ref int pos)
        {
            BitConverter.TryWriteBytes(new Span<byte>(data, pos, sizeof(int)), value);
            pos += sizeof(int);
        }

        public static string ReadString(byte[] data, ref int pos)
        {
            int length = ReadInt(data, ref pos);
            // The length counts bytes, not characters: "é" is stored as 2 bytes with a prefix of
            // 2.
            string value = Encoding.UTF8.GetString(data, pos, length);
            pos += length;
            return value;
        }

        public static void WriteString(string value, byte[] data, ref int pos)
        {
            // Null is written as an empty string, so it reads back as empty, not null.
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            WriteInt(bytes.Length, data, ref pos);
            // The array needs room for 4 bytes plus the encoded length, starting at pos.
            Buffer.BlockCopy(bytes, 0, data, pos, bytes.Length);
            pos += bytes.Length;
        }
    }
}
