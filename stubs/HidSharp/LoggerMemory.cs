/*
 * Stand-in for the USB logger device: its memory and its answers. The memory is the XML file that
 * the environment variable USBLOGGER_DEVICE names (see stubs/logger.xml): IDs, model, name, MAC,
 * clock offset from the PC clock, parameters, status fields and stored readings. Answer reads the
 * file at each command, builds the replies in the layouts Resolver reads and writes the file back
 * when the command changes something (info, parameters, clock, clear). Reports are 64 bytes:
 * byte 0 report ID 0, byte 1 frame head 0xAA, byte 2 payload length, byte 3 command or reply
 * kind, payload from byte 4, numbers big-endian, times in seconds since 1970-01-01 with no
 * time-zone shift, temperatures, humidities, limits and calibrations in signed tenths.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace HidSharp
{
    /// <summary>
    /// The stand-in logger's memory and its answers to commands.
    /// </summary>
    internal static class LoggerMemory
    {
        internal const string Variable = "USBLOGGER_DEVICE";
        internal const int ReportLength = 64;
        private const byte FrameHead = 0xAA;

        // The command numbers are USBDevice's; a reply's kind is the number of its command.
        private const byte ReadStatus = 0x01;
        private const byte ReadInfo = 0x02;
        private const byte ReadHistory = 0x03;
        private const byte ReadParam = 0x04;
        private const byte ReadCount = 0x05;
        private const byte SetClock = 0x06;
        private const byte Clear = 0x07;
        private const byte WriteInfo = 0x08;
        private const byte WriteParam = 0x09;

        /// <summary>
        /// Readings in one history report: byte 4 counts them, 8 bytes each from byte 5.
        /// </summary>
        private const int ReadingsPerReport = (ReportLength - 5) / 8;

        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly DateTime Origin = new DateTime(1970, 1, 1);
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly object FileLock = new object();

        /// <summary>
        /// The challenge key table, as FrmMain has it.
        /// </summary>
        private static ushort[] EncodeList = new ushort[] { 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000 };

        /// <summary>
        /// The parameters kept in the two flag bytes (24 and 25), bit 0 first, as Resolver reads them.
        /// </summary>
        private static readonly string[] Flags1 = { "TemUpperAlarm", "TemLowerAlarm", "HumUpperAlarm", "HumLowerAlarm", "UseF", "KeyToStopRecord", "WholeTimeRecord", "BeepOnKey" };
        private static readonly string[] Flags2 = { "DisplayRecordCount", "DisplayMaxValue", "DisplayMinValue", "DisplayUpperLimit", "DisplayLowerLimit", "KeyToStopAlarm", "KeyToRestartAndSave", "TimingStartStore" };

        internal static string FilePath
        {
            get { return Environment.GetEnvironmentVariable(Variable); }
        }

        /// <summary>
        /// Vendor and product ID of the logger in the file; false when there is none.
        /// </summary>
        internal static bool TryReadIds(string path, out int vid, out int pid)
        {
            vid = pid = 0;
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return false;
                XElement root;
                lock (FileLock)
                {
                    root = XDocument.Load(path).Root;
                }
                vid = (int)Number(Text(root, "VendorID"));
                pid = (int)Number(Text(root, "ProductID"));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Answers one command report with the reply reports; writes the file back when the
        /// command changes the memory. Throws IOException when the file is gone (unplugged).
        /// </summary>
        internal static List<byte[]> Answer(string path, byte[] command)
        {
            List<byte[]> replies = new List<byte[]>();
            if (command.Length < 4 || command[1] != FrameHead)
                return replies;
            byte[] c = new byte[ReportLength];
            Array.Copy(command, c, Math.Min(command.Length, ReportLength));

            lock (FileLock)
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    throw new IOException("The logger is not plugged in.");
                XDocument doc = XDocument.Load(path);
                XElement root = doc.Root;
                bool changed = false;

                switch (c[3])
                {
                    case ReadStatus:
                        replies.Add(StatusReply(root, (ushort)(c[4] | c[5] << 8)));
                        break;
                    case ReadInfo:
                        {
                            byte[] r = Reply(ReadInfo, 58);
                            PutText(r, 4, 9, Encoding.ASCII, Text(root, "Model"));
                            PutText(r, 13, 44, Encoding.UTF8, Text(root, "Name"));
                            Array.Copy(Mac(Text(root, "MAC")), 0, r, 58, 4);
                            replies.Add(r);
                        }
                        break;
                    case ReadParam:
                        replies.Add(ParamReply(root));
                        break;
                    case ReadCount:
                        {
                            byte[] r = Reply(ReadCount, 57);
                            PutUInt32(r, 4, (uint)Readings(root).Count());
                            PutText(r, 8, 9, Encoding.ASCII, Text(root, "Model"));
                            PutText(r, 17, 44, Encoding.UTF8, Text(root, "Name"));
                            replies.Add(r);
                        }
                        break;
                    case ReadHistory:
                        replies.AddRange(HistoryReplies(root));
                        break;
                    case SetClock:
                        root.SetElementValue("ClockOffset", (GetUInt32(c, 4) - PcSeconds()).ToString(Inv));
                        changed = true;
                        replies.Add(Ack(SetClock));
                        break;
                    case Clear:
                        Element(root, "Readings").RemoveNodes();
                        changed = true;
                        replies.Add(Ack(Clear));
                        break;
                    case WriteInfo:
                        root.SetElementValue("Model", GetText(c, 4, 9, Encoding.ASCII));
                        root.SetElementValue("Name", GetText(c, 13, 44, Encoding.UTF8));
                        root.SetElementValue("MAC", string.Concat(c.Skip(58).Take(4).Select(b => b.ToString("X2"))));
                        changed = true;
                        replies.Add(Ack(WriteInfo));
                        break;
                    case WriteParam:
                        StoreParams(root, c);
                        changed = true;
                        replies.Add(Ack(WriteParam));
                        break;
                }

                if (changed)
                    doc.Save(path);
            }
            return replies;
        }

        #region 回包

        private static byte[] StatusReply(XElement root, ushort challenge)
        {
            XElement s = Element(root, "Status");
            byte[] r = Reply(ReadStatus, 41);
            PutUInt16(r, 4, EncryAct(challenge));
            Array.Copy(Mac(Text(root, "MAC")), 0, r, 6, 4);
            PutUInt16(r, 10, (ushort)Hex(Text(s, "SoftwareVersion")));
            PutUInt16(r, 12, (ushort)Hex(Text(s, "HardwareVersion")));
            long offset = (long)Number(Text(root, "ClockOffset"));
            PutUInt32(r, 14, (uint)(PcSeconds() + offset));
            r[18] = (byte)Number(Text(s, "Status"));
            PutUInt32(r, 19, Seconds(Text(s, "LastConnectTime")));
            PutUInt32(r, 23, Seconds(Text(s, "BeginRecordTime")));
            PutUInt32(r, 27, Seconds(Text(s, "EstimateStopTime")));
            PutUInt32(r, 31, Seconds(Text(s, "ActualStopTime")));
            r[35] = (byte)Number(Text(s, "MemoryChipStatus"));
            PutTenths(r, 36, Text(s, "Tem"));
            PutTenths(r, 38, Text(s, "Hum"));
            r[40] = (byte)Number(Text(s, "Unit"));
            PutUInt32(r, 41, Seconds(Text(s, "ManufactureTime")));
            return r;
        }

        private static byte[] ParamReply(XElement root)
        {
            XElement p = Element(root, "Parameters");
            byte[] r = Reply(ReadParam, 34);
            PutUInt16(r, 4, (ushort)Number(Text(p, "NormalRecordInterval")));
            PutUInt16(r, 6, (ushort)Number(Text(p, "AlarmRecordInterval")));
            PutTenths(r, 8, Text(p, "TemUpperLimit"));
            PutTenths(r, 10, Text(p, "TemLowerLimit"));
            PutTenths(r, 12, Text(p, "HumUpperLimit"));
            PutTenths(r, 14, Text(p, "HumLowerLimit"));
            PutUInt16(r, 16, (ushort)Number(Text(p, "AlarmDelay")));
            PutUInt16(r, 18, (ushort)Number(Text(p, "StartDelay")));
            PutUInt16(r, 20, (ushort)Number(Text(p, "ShutScreenTime")));
            r[22] = (byte)Number(Text(p, "ReadSensorInterval"));
            r[23] = (byte)Number(Text(p, "SensorType"));
            for (int i = 0; i < 8; i++)
            {
                if (Bool(Text(p, Flags1[i])))
                    r[24] |= (byte)(1 << i);
                if (Bool(Text(p, Flags2[i])))
                    r[25] |= (byte)(1 << i);
            }
            PutTenths(r, 26, Text(p, "TemCalibration"));
            PutTenths(r, 28, Text(p, "HumCalibration"));
            PutUInt32(r, 30, (uint)(int)Number(Text(p, "TimerStartSecond")));
            PutUInt32(r, 34, (uint)(int)Number(Text(p, "TimerStopSecond")));
            return r;
        }

        private static IEnumerable<byte[]> HistoryReplies(XElement root)
        {
            List<XElement> readings = Readings(root).ToList();
            for (int start = 0; start < readings.Count; start += ReadingsPerReport)
            {
                int n = Math.Min(ReadingsPerReport, readings.Count - start);
                byte[] r = Reply(ReadHistory, 1 + n * 8);
                r[4] = (byte)n;
                for (int i = 0; i < n; i++)
                {
                    XElement x = readings[start + i];
                    int index = 5 + i * 8;
                    PutUInt32(r, index, Seconds((string)x.Attribute("Time")));
                    PutTenths(r, index + 4, (string)x.Attribute("Tem"));
                    PutTenths(r, index + 6, (string)x.Attribute("Hum"));
                }
                yield return r;
            }
        }

        /// <summary>
        /// Stores a parameter write, laid out as the parameter reply.
        /// </summary>
        private static void StoreParams(XElement root, byte[] c)
        {
            XElement p = Element(root, "Parameters");
            p.SetElementValue("NormalRecordInterval", GetUInt16(c, 4));
            p.SetElementValue("AlarmRecordInterval", GetUInt16(c, 6));
            p.SetElementValue("TemUpperLimit", Tenths(c, 8));
            p.SetElementValue("TemLowerLimit", Tenths(c, 10));
            p.SetElementValue("HumUpperLimit", Tenths(c, 12));
            p.SetElementValue("HumLowerLimit", Tenths(c, 14));
            p.SetElementValue("AlarmDelay", GetUInt16(c, 16));
            p.SetElementValue("StartDelay", GetUInt16(c, 18));
            p.SetElementValue("ShutScreenTime", GetUInt16(c, 20));
            p.SetElementValue("ReadSensorInterval", c[22]);
            p.SetElementValue("SensorType", c[23]);
            for (int i = 0; i < 8; i++)
            {
                p.SetElementValue(Flags1[i], (c[24] & (1 << i)) != 0 ? "true" : "false");
                p.SetElementValue(Flags2[i], (c[25] & (1 << i)) != 0 ? "true" : "false");
            }
            p.SetElementValue("TemCalibration", Tenths(c, 26));
            p.SetElementValue("HumCalibration", Tenths(c, 28));
            p.SetElementValue("TimerStartSecond", (int)GetUInt32(c, 30));
            p.SetElementValue("TimerStopSecond", (int)GetUInt32(c, 34));
            // The status reply's unit follows the parameter.
            Element(root, "Status").SetElementValue("Unit", (c[24] & 0x10) != 0 ? 1 : 0);
        }

        private static byte[] Reply(byte kind, int payloadLength)
        {
            byte[] r = new byte[ReportLength];
            r[1] = FrameHead;
            r[2] = (byte)payloadLength;
            r[3] = kind;
            return r;
        }

        private static byte[] Ack(byte kind)
        {
            byte[] r = Reply(kind, 1);
            r[4] = 1;
            return r;
        }

        /// <summary>
        /// The challenge's answer, FrmMain's Encry_Act as it is.
        /// </summary>
        private static ushort EncryAct(ushort wInput)
        {
            ushort act = (ushort)(wInput >> 8);
            act = (ushort)(act & 0x0f);
            wInput = (ushort)(wInput + EncodeList[act]);
            wInput = (ushort)~wInput;

            return wInput;
        }

        #endregion

        #region 文件值

        private static XElement Element(XElement parent, string name)
        {
            XElement e = parent.Element(name);
            if (e == null)
            {
                e = new XElement(name);
                parent.Add(e);
            }
            return e;
        }

        private static string Text(XElement parent, string name)
        {
            XElement e = parent == null ? null : parent.Element(name);
            return e == null ? "" : e.Value.Trim();
        }

        private static IEnumerable<XElement> Readings(XElement root)
        {
            XElement readings = root.Element("Readings");
            return readings == null ? Enumerable.Empty<XElement>() : readings.Elements("Reading");
        }

        /// <summary>
        /// A decimal or 0x-hex number; empty gives 0.
        /// </summary>
        private static double Number(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return Convert.ToInt64(text.Substring(2), 16);
            return double.Parse(text, Inv);
        }

        private static int Hex(string text)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(2);
            return string.IsNullOrEmpty(text) ? 0 : Convert.ToInt32(text, 16);
        }

        private static bool Bool(string text)
        {
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A time as "yyyy-MM-dd HH:mm:ss" or as a count of seconds; empty gives 0.
        /// </summary>
        private static uint Seconds(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            long seconds;
            if (long.TryParse(text, NumberStyles.Integer, Inv, out seconds))
                return (uint)seconds;
            return (uint)(DateTime.ParseExact(text, TimeFormat, Inv) - Origin).TotalSeconds;
        }

        /// <summary>
        /// The PC clock in the logger's count, with no time-zone shift.
        /// </summary>
        private static long PcSeconds()
        {
            return (long)(DateTime.Now - Origin).TotalSeconds;
        }

        /// <summary>
        /// Eight hex digits into 4 bytes; anything else gives zeros.
        /// </summary>
        private static byte[] Mac(string text)
        {
            byte[] mac = new byte[4];
            if (text.Length == 8 && text.All(Uri.IsHexDigit))
            {
                for (int i = 0; i < 4; i++)
                    mac[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
            return mac;
        }

        /// <summary>
        /// Signed tenths from the command as the file's decimal text: FF 38 gives "-20.0".
        /// </summary>
        private static string Tenths(byte[] data, int index)
        {
            return ((short)GetUInt16(data, index) / 10.0).ToString("0.0", Inv);
        }

        #endregion

        #region 字节

        private static void PutUInt16(byte[] data, int index, ushort value)
        {
            data[index] = (byte)(value >> 8);
            data[index + 1] = (byte)value;
        }

        private static void PutUInt32(byte[] data, int index, uint value)
        {
            data[index] = (byte)(value >> 24);
            data[index + 1] = (byte)(value >> 16);
            data[index + 2] = (byte)(value >> 8);
            data[index + 3] = (byte)value;
        }

        /// <summary>
        /// A decimal text as signed tenths: "-20.0" gives FF 38.
        /// </summary>
        private static void PutTenths(byte[] data, int index, string text)
        {
            PutUInt16(data, index, (ushort)(short)Math.Round(Number(text) * 10, MidpointRounding.AwayFromZero));
        }

        private static ushort GetUInt16(byte[] data, int index)
        {
            return (ushort)(data[index] << 8 | data[index + 1]);
        }

        private static uint GetUInt32(byte[] data, int index)
        {
            return (uint)(data[index] << 24 | data[index + 1] << 16 | data[index + 2] << 8 | data[index + 3]);
        }

        /// <summary>
        /// Text into a NUL-padded field, cut at a whole character when too long.
        /// </summary>
        private static void PutText(byte[] data, int index, int size, Encoding encoding, string text)
        {
            byte[] bytes = encoding.GetBytes(text);
            int chars = text.Length;
            while (bytes.Length > size && chars > 0)
            {
                chars--;
                if (chars > 0 && char.IsHighSurrogate(text[chars - 1]))
                    chars--;
                bytes = encoding.GetBytes(text.Substring(0, chars));
            }
            Array.Copy(bytes, 0, data, index, Math.Min(bytes.Length, size));
        }

        /// <summary>
        /// A NUL-padded field as text, up to its first NUL.
        /// </summary>
        private static string GetText(byte[] data, int index, int size, Encoding encoding)
        {
            int length = 0;
            while (length < size && data[index + length] != 0)
                length++;
            return encoding.GetString(data, index, length);
        }

        #endregion
    }
}
