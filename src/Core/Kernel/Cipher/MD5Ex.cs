using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Core.Kernel.Cipher
{
    /// <summary>
    /// MD5 摘要 (32 位小写十六进制), 数据类用它校验内存中的值是否被改过.
    /// 值先转成文本 (UTF-8) 再取摘要; null 按空文本处理.
    /// </summary>
    public static class MD5Ex
    {
        public static string encrypt(string value)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(value ?? string.Empty));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        public static string encrypt(int value)
        {
            return encrypt(value.ToString(CultureInfo.InvariantCulture));
        }

        public static string encrypt(float value)
        {
            // "R": 能还原的最短写法, 不同的 float 文本不同
            return encrypt(value.ToString("R", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// 枚举按名字
        /// </summary>
        public static string encrypt(Enum value)
        {
            return encrypt(value.ToString());
        }

        /// <summary>
        /// 列表按内容: 各项以换行连接, 所以就地修改列表后摘要也会变
        /// </summary>
        public static string encrypt(List<string> value)
        {
            return encrypt(value == null ? string.Empty : string.Join("\n", value));
        }
    }
}
