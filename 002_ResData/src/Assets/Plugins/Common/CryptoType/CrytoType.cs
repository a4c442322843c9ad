/*
 * Keeps int, long, bool and float values in a scrambled form and detects edits to that stored
 * form. The Value setter of TCrypto<T> encodes the value through the subclass's Crypto_Set, mixing
 * in a per-instance Tick taken at construction, and stores a one-byte checksum of the result. The
 * getter first rechecks that checksum; on a mismatch it raises the shared CrackHandler and returns
 * default(T), and otherwise it decodes with Crypto_Get. FastBitConv supplies the raw byte copies
 * these steps rely on.
 */
using System;
using System.Security;
using System.Text;
using UnityEngine;

namespace Assets.Plugins.Common.CryptoType
{
    ///<summary>
    ///快速转换成byte[]
    ///</summary>
    public static class FastBitConv
    {
        public static void GetBytes(bool value, byte[] target)
        {
            target[0] = value ? (byte)1 : (byte)0;
        }
        public static unsafe void GetBytes(char value, byte[] target)
        {
            // Pins the array and writes the value's raw bytes at index 0 in machine byte order;
            // target must hold at least as many bytes as the value's size.
            fixed (byte* pbyte = target)
            {
                *(char*)pbyte = value;
            }
        }
        public static unsafe void GetBytes(Int16 value, byte[] target)
        {
            fixed (byte* pbyte = target)
            {
                *(Int16*)pbyte = value;
            }
        }
        public static unsafe void GetBytes(Int32 value, byte[] target)
        {
            fixed (byte* pbyte = target)
            {
                *(Int32*)pbyte = value;
            }
        }
        public static unsafe void GetBytes(Int64 value, byte[] target)
        {
            fixed (byte* pbyte = target)
            {
                *(Int64*)pbyte = value;
            }
        }
        public static unsafe void GetBytes(Single value, byte[] target)
        {
            fixed (byte* pbyte = target)
            {
                *(Single*)pbyte = value;
            }
        }
        public static unsafe void GetBytes(Double value, byte[] target)
        {
            fixed (byte* pbyte = target)
            {
                *(Double*)pbyte = value;
            }
        }
    }

    public class CryptoBase
    {
        /// <summary>
        /// The handler is static, so one handler serves every crypto instance.
        /// </summary>
        public static CrackHandler CrackHandler;     //当检测到目标被改写  扔送通知
        public CryptoBase() { }

        protected static void NotifyCrack()
        {
            if (CrackHandler != null)
            {
                CrackHandler();
            }
        }
    }
    /// <summary>
    /// 浮点防修改加密类
    /// </summary>
    public class FloatCrypto : TCrypto<float>
    {
        byte[] buff0 = new byte[8];     //加密后的值复制进这
        byte[] buff1 = new byte[8];     //参量的值复制进这
        /// <summary>
        /// The base constructor sets Tick before this body stores the value, so encoding always
        /// uses the final Tick.
        /// </summary>
        public FloatCrypto()
            : base()
        {
            Value = 0.0f;
        }
        public FloatCrypto(float n)
        {
            Value = n;
        }
        protected sealed override float Crypto_Get(long n)
        {
            // Only the low 4 bytes of the stored long are unscrambled and read back as the float;
            // the upper bytes are ignored.
            FastBitConv.GetBytes(n, buff0);
            FastBitConv.GetBytes(Tick,buff1);
            for (int i = 0;i<4;i++)
            {
                buff0[i] = (byte)(buff0[i]^0x0A^buff1[i]);
            }
            return BitConverter.ToSingle(buff0, 0);
        }
        protected sealed override long Crypto_Set(float n)
        {
            FastBitConv.GetBytes(n, buff0);
            FastBitConv.GetBytes(Tick, buff1);
            for (int i = 0; i < 4; i++)
            {
                buff0[i] = (byte)(buff0[i] ^ 0x0A ^ buff1[i]);
            }
            // The 4 scrambled bytes are read as an int and widened to long, so the low 32 bits of
            // the stored long match buff0.
            return BitConverter.ToInt32(buff0, 0);
        }
    }
    /// <summary>
    /// int型防修改加密类
    /// </summary>
    public class IntCrypto : TCrypto<int>
    {   
        public IntCrypto()
            : base()
        {
            Value = 0;
        }


        public IntCrypto(int n)
        {
            Value = n;
        }
        protected sealed override int Crypto_Get(long n)
        {
            // Masking to the low 32 bits undoes the sign extension from Crypto_Set: with t = 5 the
            // stored value is 5^10^lowTick, and XORing with 10 and Tick again leaves 5 in the low
            // half.
            long k = (n ^ 10 ^ Tick) & 0xFFFFFFFF;
            return (int)(k);
        }
        protected sealed override long Crypto_Set(int t)
        {
            long n = t ^ 10 ^ (int)(Tick & 0xFFFFFFFF);
            return n;
        }
    }
    /// <summary>
    /// long型防修改加密类
    /// </summary>
    public class LongCrypto : TCrypto<long>
    {  
        public LongCrypto()
            : base()
        {
            Value = 0;
        }        

        public LongCrypto(long n)
        {
            Value = n;
        }
        protected sealed override long Crypto_Get(long n)
        {
            // The same XOR is used in both directions, so get and set undo each other.
            return (n ^0x12345678 ^ Tick);
        }
        protected sealed override long Crypto_Set(long t)
        {
            return (t ^ 0x12345678 ^ Tick);
        }
    }
    /// <summary>
    /// bool值防修改加密类
    /// </summary>
    public class BoolCrypto : TCrypto<bool>
    {
        public BoolCrypto()
            : base()
        {
            Value = false;
        }

        public BoolCrypto(bool b)
        {
            Value = b;
        }

        protected sealed override bool Crypto_Get(long n)
        {
            // Any decoded value other than 1 reads as false.
            return ((n ^ 10 ^ Tick)==1);
        }
        protected sealed override long Crypto_Set(bool n)
        {
            return ((n? 1:0) ^ 10 ^ Tick);
        }
    }

    /// <summary>
    /// 加密类模版 
    /// </summary>
    public class TCrypto<T> : CryptoBase
    {
        /// <summary>
        /// This is a scratch buffer for GetChecksum, reused on every call.
        /// </summary>
        protected byte[] Bytes = new byte[sizeof(long)];

        protected byte CheckCode;       //加密结果验证码

        protected long InternalValue;   //加密后的值

        protected long Tick;            //初始化时的Ticks值
        /// <summary>
        /// 初始化
        /// </summary>
        public TCrypto()
        {
            // Tick differs between instances created at different moments, so equal values are
            // stored in different forms.
            Tick = DateTime.Now.Ticks;
        }
        /// <summary>
        /// 原始值(未加密,取出时判断是否被改写过，若是则触发CrackHandler通知
        /// </summary>
        public T Value
        {
            get
            {
                // Any change to InternalValue that alters its byte sum is caught here before
                // decoding.
                if (GetChecksum(InternalValue)!=CheckCode)
                {
                    NotifyCrack();
                    return default(T);
                }
                return Crypto_Get(InternalValue);
            }
            set
            {
                InternalValue = Crypto_Set(value);
                CheckCode = GetChecksum(InternalValue);
            }
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        protected virtual T Crypto_Get(long n) { return default(T);}
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        protected virtual long Crypto_Set(T t)  { return 0; }

        private byte GetChecksum(long n)
        {
            byte checksum = 0;
            FastBitConv.GetBytes(n, Bytes);
            for (int i = 0, ii = Bytes.Length; i < ii; ++i)
                checksum = (byte)((checksum + Bytes[i]) & 0xFF);
            // This is the two's complement of the byte sum: bytes summing to 0x05 give 0xFB, so
            // the sum plus the checksum is 0 mod 256.
            return (byte)(((checksum ^ 0xFF) + 1) & 0xFF);
        }
    }
}
