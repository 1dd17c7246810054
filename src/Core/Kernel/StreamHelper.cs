/*
 * Reads and writes raw bytes, big-endian 32-bit integers and encrypted text on streams. WriteInt
 * writes an integer most significant byte first, and ReadInt rebuilds it in the same order.
 * Encrypted text goes through one shared AESCode instance whose Key is set just before each
 * Encrypt or Decrypt call. WriteByAES encrypts the text and writes it as UTF-8 bytes. ReadByAES
 * reads the stream to its end, decodes the bytes as UTF-8 and decrypts them.
 */
using System.IO;
using System.Text;
using Core.Kernel.Cipher;

namespace Core.Kernel
{
    public static class StreamHelper
    {

        /// <summary>
        /// One instance serves every call, so the key from the latest Encrypt or Decrypt call stays
        /// on it until the next call replaces it.
        /// </summary>
        private static AESCode m_objAES = new AESCode();

        private static Encoding utf_8
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        #region 流操作方法
        /// <summary>
        /// 从流里读取一个字节
        /// </summary>
        /// <param name="src">字节流</param>
        /// <returns>字节</returns> 
        public static int ReadByte(Stream src)
        {
            try
            {
                return src.ReadByte();
            }
            catch
            {
                // An exception yields 0, but end of stream still yields -1 from Stream.ReadByte,
                // which ReadInt relies on.
                return 0;
            }
        }

        /// <summary>
        /// 从流里读取整型
        /// </summary>
        /// <param name="src">字节流</param>
        /// <returns>整型</returns>
        public static int ReadInt(Stream src)
        {
            try
            {
                int arg1 = ReadByte(src);
                int arg2 = ReadByte(src);
                int arg3 = ReadByte(src);
                int arg4 = ReadByte(src);
                // A -1 from any byte makes the OR negative, and the catch below turns that into 0,
                // so a missing value reads the same as a real zero.
                if ((arg1 | arg2 | arg3 | arg4) < 0) throw new IOException("End Of Stream.");
                // Bytes 00 00 01 02 give 258; a first byte of 0x80 or more sets the sign bit, so
                // FF FF FF FE gives -2.
                return (arg1 << 24) + (arg2 << 16) + (arg3 << 8) + (arg4 << 0);
            }
            catch
            {
                return 0;
            }
        }

        public static byte[] ReadBytesFully(Stream src)
        {
            byte[] bt = new byte[0];
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] buffer = new byte[1024];
                int len = 0; ;
                while (true)
                {
                    // Reads in 1024-byte chunks and only stops when Read returns 0 or less.
                    len = src.Read(buffer, 0, buffer.Length);
                    if (len <= 0)
                    {
                        bt = ms.ToArray();
                        break;
                    }
                    ms.Write(buffer, 0, len);
                }
            }
            return bt;
        }

        public static byte[] ReadBytes(Stream ns, byte[] bts, int off, int len)
        {
            // A negative length returns the buffer unchanged.
            if (len < 0) return bts;
            int i = 0;
            // The limit counts Read calls, not time, so at most 1000 reads are tried.
            int timeout = 1000;
            while (i < len)
            {
                if (timeout-- <= 0)
                {
                    break;
                }
                var result = ns.Read(bts, off + i, len - i);
                // On an early stop, the rest of the buffer keeps its old contents, and the caller
                // is not told how many bytes arrived.
                if (result <= 0) break;
                i += result;
            }
            return bts;
        }
        public static byte[] ReadBytes(Stream ns, byte[] bts)
        {
            return ReadBytes(ns, bts, 0, bts.Length);
        }
        public static byte[] ReadBytes(Stream ns, int len)
        {
            byte[] bts = new byte[len];
            return ReadBytes(ns, bts, 0, len);
        }

        public static string ReadByAES(Stream ns, string signKey)
        {
            var bts = ReadBytesFully(ns);
            var str = utf_8.GetString(bts);
            return Decrypt(str, signKey);
        }

        public static string Decrypt(string vStr, string signKey)
        {
            m_objAES.Key = signKey;
            return m_objAES.Decrypt(vStr);
        }

        public static void WriteBytes(Stream ns, byte[] bts)
        {
            ns.Write(bts, 0, bts.Length);
        }
        public static void WriteByte(Stream ns, byte bte)
        {
            ns.WriteByte(bte);
        }
        public static void WriteInt(Stream ns, int v)
        {
            // Mirrors ReadInt, so 258 is written as 00 00 01 02.
            WriteByte(ns, (byte)((v >> 24) & 0xFF));
            WriteByte(ns, (byte)((v >> 16) & 0xFF));
            WriteByte(ns, (byte)((v >> 8) & 0xFF));
            WriteByte(ns, (byte)((v >> 0) & 0xFF));
        }

        public static void WriteByAES(Stream ns, byte[] v, string signKey)
        {
            // Bytes that are not valid UTF-8 are replaced during decoding, before encryption.
            var str = utf_8.GetString(v);
            WriteByAES(ns, str, signKey);
        }

        public static void WriteByAES(Stream ns, string v, string signKey)
        {
            var str = Encrypt(v, signKey);
            byte[] bts = utf_8.GetBytes(str);
            WriteBytes(ns, bts);
        }

        public static string Encrypt(string valStr, string signKey)
        {
            m_objAES.Key = signKey;
            return m_objAES.Encrypt(valStr);
        }
        #endregion
    }

}
