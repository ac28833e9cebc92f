/*
 * Holds a static hashtable for shared data and two checks that judge whether a byte buffer is
 * UTF-8. IsUtf8 accepts a UTF-8 byte order mark at once; otherwise it scans every byte and rejects
 * only lead bytes whose expected followers are missing or not 10xxxxxx. IsValidUtf8 walks
 * sequence by sequence, sizing each one from its lead byte and requiring every follower to be
 * 10xxxxxx.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
namespace SELDANOR.USBLogger.Common
{
    public class GlobalData
    { 
        #region 用于存储全局数据的哈希表
        /// <summary>
        /// 用于存储全局数据的哈希表，这是线程安全的
        /// </summary>
        public static volatile Hashtable htData = Hashtable.Synchronized(new Hashtable());
        /// <summary> 
        /// 通过Buff字节流检查编码(utf8还是GBK)
        /// </summary> 
        /// <param name="buff">字节流</param> 
        /// <returns>是否为utf8编码</returns> 
        public static Boolean IsUtf8(Byte[] buff)
        {
            // EF BB BF is the UTF-8 byte order mark.
            if (buff.Length >= 3 && buff[0] 
== 0xEF && buff[1] == 0xBB && buff[2] == 0xBF)
                return true;
            // The index advances one byte at a time, so follower bytes are also tested as possible
            // leads, and a byte matching none of the three masks passes. Example: {0xC3, 0xA9}
            // gives 0xC3 & 0xE0 = 0xC0, and 0xA9 is 10xxxxxx, so the result is true; GBK's
            // {0xD6, 0xD0, 0xB9, 0xFA} fails at once, since 0xD0 is 110xxxxx.
            for (int i = 0; i < buff.Length; i++)
            {
                if ((buff[i] & 0xE0) == 0xC0)
                {
                    // A two-byte lead in the last position has no follower and returns false; the
                    // three- and four-byte checks below bound the index the same way.
                    if (i + 1 >= buff.Length || (buff[i + 1] & 0xC0) != 0x80)
                    {
                        return false;
                    }
                }
                if ((buff[i] & 0xF0) == 0xE0)
                {
                    if (i + 2 >= buff.Length
                    || (buff[i + 1] & 0xC0) != 0x80
                    || (buff[i + 2] & 0xC0) != 0x80)
                    {
                        return false;
                    }
                }
                if ((buff[i] & 0xF8) == 0xF0)
                {
                    if (i + 3 >= buff.Length
                    || (buff[i + 1] & 0xC0) != 0x80
                    || (buff[i + 2] & 0xC0) != 0x80
                    || (buff[i + 3] & 0xC0) != 0x80)
                    {
                        return false;
                    }

                }

            }
            return true;
        }


        public static bool IsValidUtf8(byte[] data)
        {
            int i = 0;
            while (i < data.Length)
            {
                // 确定当前字符的字节数
                int byteCount = 0;
                // Example: 0xE4 & 0xF0 = 0xE0 gives byteCount 3, so data[i+1] and data[i+2] must
                // each match 10xxxxxx. A lone follower byte such as 0x80 falls through to the else
                // branch and returns false.
                if ((data[i] & 0b10000000) == 0)
                {
                    byteCount = 1;
                }
                else if ((data[i] & 0b11100000) == 0b11000000)
                {
                    byteCount = 2;
                }
                else if ((data[i] & 0b11110000) == 0b11100000)
                {
                    byteCount = 3;
                }
                else if ((data[i] & 0b11111000) == 0b11110000)
                {
                    byteCount = 4;
                }
                else
                {
                    return false;
                }

                // 检查当前字符的所有添加字节是否与UTF-8编码的规定一致
                for (int j = 1; j < byteCount; j++)
                {
                    if (i + j >= data.Length || (data[i + j] & 0b11000000) != 0b10000000)
                    {
                        return false;
                    }
                }

                // Skipping the whole sequence keeps follower bytes from being read as leads. An
                // empty array never enters the loop and returns true.
                i += byteCount;
            }

            return true;
        }
        #endregion

    }
}
