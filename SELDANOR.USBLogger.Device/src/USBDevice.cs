/*
 * Talks to one logger as a USB HID device through HidSharp, found by vendor and product ID.
 * Connected opens the device and starts a reader thread; DisConnect stops it and closes the
 * device. Each request is one command report. The reader thread takes each reply report by its
 * kind (byte 3): history reports go whole into GlobalData.htData under a new key, where FrmMain's
 * worker parses them; status, info, parameter and count replies are decoded with Resolver; the
 * other kinds are acks whose byte 4 is 1 on success. Each decoded reply is raised as the matching
 * event, through the SynchronizationContext that Connected found when there was one (the window's
 * thread), otherwise on the reader thread. Replies are plain: no cipher.
 */
using HidSharp;
using SELDANOR.USBLogger.Common;
using SELDANOR.USBLogger.Device.Protocol;
using SELDANOR.USBLogger.Model;
using System;
using System.Linq;
using System.Text;
using System.Threading;

namespace SELDANOR.USBLogger.Device
{
    /// <summary>
    /// USB温湿度记录仪设备
    /// </summary>
    public class USBDevice
    {
        #region 协议常量
        // Every report is ReportLength bytes, in both directions:
        //   byte 0     report ID, always 0
        //   byte 1     FrameHead
        //   byte 2     number of payload bytes, which start at byte 4
        //   byte 3     command (to the logger) or reply kind (from the logger)
        //   byte 4...  payload; multi-byte numbers are big-endian, times are seconds since
        //              1970-01-01 with no time-zone shift, limits and calibrations are signed tenths
        // A reply carries the number of the command it answers as its kind, so the two lists match.
        // Payloads of the commands:
        //   CmdReadStatus     4-5 challenge bytes b0, b1
        //   CmdTimming        4-7 PC time in seconds
        //   CmdWriteInfo      the layout of KindInfo (Resolver.ToDeviceInfo)
        //   CmdWriteParam     the layout of KindParam (Resolver.ToDeviceParameter)
        //   the others        none
        // Payloads of the replies:
        //   KindStatus        Resolver.ToDeviceStatus; 4-5 Encry_Act(b0 | b1 << 8) of the challenge
        //   KindInfo          Resolver.ToDeviceInfo: 4-12 model, 13-56 name, 58-61 MAC
        //   KindHistory       Resolver.ToHistoryList: 4 count, then 8 bytes a reading from byte 5
        //   KindParam         Resolver.ToDeviceParameter: 4-37
        //   KindCount         Resolver.ToDataCount: 4-7 count, 8-16 model, 17-60 name
        //   Kind...Ack        4 result, 1 = success
        public const int ReportLength = 64;
        public const byte FrameHead = 0xAA;

        public const byte CmdReadStatus = 0x01;
        public const byte CmdReadInfo = 0x02;
        public const byte CmdBatchReadStoreData = 0x03;
        public const byte CmdReadParam = 0x04;
        public const byte CmdReadDataCount = 0x05;
        public const byte CmdTimming = 0x06;
        public const byte CmdClearDeviceData = 0x07;
        public const byte CmdWriteInfo = 0x08;
        public const byte CmdWriteParam = 0x09;

        public const byte KindStatus = 0x01;
        public const byte KindInfo = 0x02;
        public const byte KindHistory = 0x03;
        public const byte KindParam = 0x04;
        public const byte KindCount = 0x05;
        public const byte KindTimmingAck = 0x06;
        public const byte KindClearAck = 0x07;
        public const byte KindWriteInfoAck = 0x08;
        public const byte KindWriteParamAck = 0x09;
        #endregion

        /// <summary>
        /// 读线程等待回包的超时(毫秒)，到时检查是否要停止
        /// </summary>
        private const int ReadTimeoutMs = 500;

        public event OnReceiveDeviceStatusHandler OnReceiveDeviceStatus;
        public event OnReceiveDeviceInfoHandler OnReceiveDeviceInfo;
        public event OnReceiveDeviceParameterHandler OnReceiveDeviceParam;
        public event OnReceiveDataCountHandler OnReceiveDataCount;
        public event OnReceiveTimmingAckHandler OnReceiveTimmingAck;
        public event OnReceiveClearDeviceDataAckHandler OnReceiveClearAck;
        public event OnReceiveSetDeviceInfoAck OnReceiveSetDeviceInfoAck;
        public event OnReceiveSetDeviceParamAck OnReceiveSetDeviceParamAck;

        private readonly int _Vid;
        private readonly int _Pid;
        private HidStream _Stream;
        private Thread _Reader;
        private volatile bool _Running;
        private int _OutputLength = ReportLength;
        private int _InputLength = ReportLength;
        private readonly object _WriteLock = new object();

        /// <summary>
        /// Context found by Connected; null raises the events on the reader thread.
        /// </summary>
        private SynchronizationContext _Context;

        /// <summary>
        /// 1970-01-01, the origin of the logger's times.
        /// </summary>
        private static readonly DateTime Origin = new DateTime(1970, 1, 1);

        /// <summary>
        /// 构造函数，只记下厂商和产品ID，Connected时才打开设备
        /// </summary>
        /// <param name="vid">厂商ID</param>
        /// <param name="pid">产品ID</param>
        public USBDevice(int vid, int pid)
        {
            _Vid = vid;
            _Pid = pid;
        }

        /// <summary>
        /// 检查是否插着该厂商和产品ID的设备
        /// </summary>
        public static bool Test(int vid, int pid)
        {
            try
            {
                return DeviceList.Local.GetHidDevices(vid, pid).Any();
            }
            catch (Exception ex)
            {
                AppLog.Write("USBDevice.Test: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 打开设备并启动读线程。已连接时不做任何事；打不开时记日志，之后的命令不发送。
        /// </summary>
        public void Connected()
        {
            if (_Running)
                return;
            try
            {
                HidDevice device = DeviceList.Local.GetHidDevices(_Vid, _Pid).FirstOrDefault();
                HidStream stream;
                if (device == null || !device.TryOpen(out stream))
                {
                    AppLog.Write(string.Format("USBDevice: cannot open {0:X4}:{1:X4}", _Vid, _Pid));
                    return;
                }
                _OutputLength = Math.Max(ReportLength, device.GetMaxOutputReportLength());
                _InputLength = Math.Max(ReportLength, device.GetMaxInputReportLength());
                stream.ReadTimeout = ReadTimeoutMs;
                _Stream = stream;
            }
            catch (Exception ex)
            {
                AppLog.Write("USBDevice.Connected: " + ex.ToString());
                return;
            }

            _Context = SynchronizationContext.Current;
            _Running = true;
            _Reader = new Thread(ReadLoop);
            _Reader.IsBackground = true;
            _Reader.Name = "USBDevice reader";
            _Reader.Start();
        }

        /// <summary>
        /// 停止读线程并关闭设备
        /// </summary>
        public void DisConnect()
        {
            _Running = false;
            HidStream stream = _Stream;
            _Stream = null;
            if (stream != null)
            {
                try
                {
                    stream.Close();
                }
                catch { }
            }
            Thread reader = _Reader;
            _Reader = null;
            // A handler on the reader thread may disconnect; it cannot wait for itself.
            if (reader != null && reader != Thread.CurrentThread)
                reader.Join(ReadTimeoutMs * 2);
        }

        /// <summary>
        /// 读设备状态。b0、b1为认证随机数，设备以Encry_Act(b0 | b1 &lt;&lt; 8)应答；0、0只读状态。
        /// </summary>
        public void ReadDeviceStatus(byte b0, byte b1)
        {
            Send(CmdReadStatus, new byte[] { b0, b1 });
        }

        /// <summary>
        /// 读设备信息
        /// </summary>
        public void ReadDeviceInfo()
        {
            Send(CmdReadInfo, null);
        }

        /// <summary>
        /// 读设备参数
        /// </summary>
        public void ReadDeviceParam()
        {
            Send(CmdReadParam, null);
        }

        /// <summary>
        /// 读记录数量
        /// </summary>
        public void ReadDataCount()
        {
            Send(CmdReadDataCount, null);
        }

        /// <summary>
        /// 读取全部存储数据，历史数据包放入GlobalData.htData
        /// </summary>
        public void BatchReadStoreData()
        {
            Send(CmdBatchReadStoreData, null);
        }

        /// <summary>
        /// 用电脑当前时间校时
        /// </summary>
        public void Timming()
        {
            byte[] payload = new byte[4];
            PutUInt32(payload, 0, (uint)(DateTime.Now - Origin).TotalSeconds);
            if (!Send(CmdTimming, payload))
                Raise(() => OnReceiveTimmingAck?.Invoke(this, false));
        }

        /// <summary>
        /// 清除设备数据
        /// </summary>
        public void ClearDeviceData()
        {
            if (!Send(CmdClearDeviceData, null))
                Raise(() => OnReceiveClearAck?.Invoke(this, false));
        }

        /// <summary>
        /// 写设备信息：型号9字节ASCII，名称44字节UTF-8，MAC为8位十六进制的4字节
        /// </summary>
        public void WriteDeviceInfo(DeviceInfo info)
        {
            // Offsets are those of the info reply less the 4 header bytes.
            byte[] payload = new byte[58];
            PutText(payload, 0, 9, Encoding.ASCII, info.DeviceModel);
            PutText(payload, 9, 44, Encoding.UTF8, info.DeviceName);
            string mac = new string((info.MAC ?? "").Where(Uri.IsHexDigit).ToArray()).PadLeft(8, '0');
            mac = mac.Substring(mac.Length - 8);
            for (int i = 0; i < 4; i++)
                payload[54 + i] = Convert.ToByte(mac.Substring(i * 2, 2), 16);
            if (!Send(CmdWriteInfo, payload))
                Raise(() => OnReceiveSetDeviceInfoAck?.Invoke(this, false));
        }

        /// <summary>
        /// 写设备参数。温湿度上下限和校准值已是十分之一单位(调用方乘过10)，原样写入。
        /// </summary>
        public void WriteDeviceParam(DeviceParameter param)
        {
            // Offsets are those of the parameter reply less the 4 header bytes.
            byte[] payload = new byte[34];
            PutUInt16(payload, 0, param.NormalRecordInterval);
            PutUInt16(payload, 2, param.AlarmRecordInterval);
            PutTenths(payload, 4, param.TemUpperLimit);
            PutTenths(payload, 6, param.TemLowerLimit);
            PutTenths(payload, 8, param.HumUpperLimit);
            PutTenths(payload, 10, param.HumLowerLimit);
            PutUInt16(payload, 12, param.AlarmDelay);
            PutUInt16(payload, 14, param.StartDelay);
            PutUInt16(payload, 16, param.ShutScreenTime);
            payload[18] = param.ReadSensorInterval;
            payload[19] = param.SensorType;
            // Bit 0 first, as Resolver reads the flag bytes.
            payload[20] = Flags(param.TemUpperAlarm, param.TemLowerAlarm, param.HumUpperAlarm, param.HumLowerAlarm,
                param.UseF, param.KeyToStopRecord, param.WholeTimeRecord, param.BeepOnKey);
            payload[21] = Flags(param.DisplayRecordCount, param.DisplayMaxValue, param.DisplayMinValue, param.DisplayUpperLimit,
                param.DisplayLowerLimit, param.KeyToStopAlarm, param.KeyToRestartAndSave, param.TimingStartStore);
            PutTenths(payload, 22, param.TemCalibration);
            PutTenths(payload, 24, param.HumCalibration);
            PutUInt32(payload, 26, (uint)param.TimerStartSecond);
            PutUInt32(payload, 30, (uint)param.TimerStopSecond);
            if (!Send(CmdWriteParam, payload))
                Raise(() => OnReceiveSetDeviceParamAck?.Invoke(this, false));
        }

        #region 收发

        /// <summary>
        /// Writes one command report; false when the device is not open or the write fails.
        /// </summary>
        private bool Send(byte command, byte[] payload)
        {
            HidStream stream = _Stream;
            if (stream == null)
                return false;
            byte[] report = new byte[_OutputLength];
            int length = payload == null ? 0 : payload.Length;
            report[0] = 0;
            report[1] = FrameHead;
            report[2] = (byte)length;
            report[3] = command;
            if (length > 0)
                Array.Copy(payload, 0, report, 4, length);
            try
            {
                lock (_WriteLock)
                {
                    stream.Write(report);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLog.Write(string.Format("USBDevice: command {0:X2} failed: {1}", command, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// The reader thread: reads reports until DisConnect or until the device goes away.
        /// </summary>
        private void ReadLoop()
        {
            byte[] buffer = new byte[_InputLength];
            while (_Running)
            {
                HidStream stream = _Stream;
                if (stream == null)
                    break;
                int count;
                try
                {
                    count = stream.Read(buffer);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    // Closed by DisConnect, or unplugged.
                    if (_Running)
                        AppLog.Write("USBDevice: read stopped: " + ex.Message);
                    break;
                }
                if (count < 4)
                    continue;
                // A short report is padded with zeros, so Resolver's offsets stay inside it.
                byte[] report = new byte[Math.Max(count, ReportLength)];
                Array.Copy(buffer, report, count);
                try
                {
                    Dispatch(report);
                }
                catch (Exception ex)
                {
                    AppLog.Write("USBDevice: reply " + report.ToHexStr(true) + " failed: " + ex.ToString());
                }
            }
            _Running = false;
        }

        /// <summary>
        /// Hands one reply on by its kind.
        /// </summary>
        private void Dispatch(byte[] report)
        {
            switch (report[3])
            {
                case KindHistory:
                    // FrmMain's worker parses and removes it.
                    lock (GlobalData.htData.SyncRoot)
                    {
                        GlobalData.htData[Guid.NewGuid()] = report;
                    }
                    break;
                case KindStatus:
                    DeviceStatus status = report.ToDeviceStatus();
                    Raise(() => OnReceiveDeviceStatus?.Invoke(this, status));
                    break;
                case KindInfo:
                    DeviceInfo info = report.ToDeviceInfo();
                    Raise(() => OnReceiveDeviceInfo?.Invoke(this, info));
                    break;
                case KindParam:
                    DeviceParameter param = report.ToDeviceParameter();
                    Raise(() => OnReceiveDeviceParam?.Invoke(this, param));
                    break;
                case KindCount:
                    RecordInfo recordInfo = report.ToDataCount();
                    Raise(() => OnReceiveDataCount?.Invoke(this, recordInfo));
                    break;
                case KindTimmingAck:
                    bool timming = report[4] == 1;
                    Raise(() => OnReceiveTimmingAck?.Invoke(this, timming));
                    break;
                case KindClearAck:
                    bool clear = report[4] == 1;
                    Raise(() => OnReceiveClearAck?.Invoke(this, clear));
                    break;
                case KindWriteInfoAck:
                    bool setInfo = report[4] == 1;
                    Raise(() => OnReceiveSetDeviceInfoAck?.Invoke(this, setInfo));
                    break;
                case KindWriteParamAck:
                    bool setParam = report[4] == 1;
                    Raise(() => OnReceiveSetDeviceParamAck?.Invoke(this, setParam));
                    break;
                default:
                    AppLog.Write("USBDevice: unknown reply " + report.ToHexStr(true));
                    break;
            }
        }

        /// <summary>
        /// Raises an event on the context Connected found (the window's thread) and waits for the
        /// handler to return, as a handler run on the reader thread would: a reply whose handler
        /// opens a dialog holds the next reply back until the dialog closes. Without a context it
        /// runs on the reader thread. A handler's exception is logged and does not stop the reader.
        /// </summary>
        private void Raise(Action raise)
        {
            SynchronizationContext context = _Context;
            if (context == null)
            {
                RunHandler(raise);
                return;
            }
            try
            {
                context.Send(_ => RunHandler(raise), null);
            }
            catch (Exception ex)
            {
                // The window is gone (the program is closing).
                AppLog.Write("USBDevice: event not raised: " + ex.Message);
            }
        }

        private static void RunHandler(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception ex)
            {
                AppLog.Write("USBDevice: event handler failed: " + ex.ToString());
            }
        }

        #endregion

        #region 字节处理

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
        /// A value already in tenths, rounded to Int16 (clamped to its range): 255.0 gives 00 FF.
        /// </summary>
        private static void PutTenths(byte[] data, int index, float tenths)
        {
            double v = Math.Round((double)tenths, MidpointRounding.AwayFromZero);
            if (double.IsNaN(v))
                v = 0;
            v = Math.Max(short.MinValue, Math.Min(short.MaxValue, v));
            PutUInt16(data, index, (ushort)(short)v);
        }

        /// <summary>
        /// Eight flags into one byte, the first in bit 0.
        /// </summary>
        private static byte Flags(params bool[] bits)
        {
            int b = 0;
            for (int i = 0; i < bits.Length; i++)
            {
                if (bits[i])
                    b |= 1 << i;
            }
            return (byte)b;
        }

        /// <summary>
        /// Text into a field of fixed size, NUL padded; too long a text is cut at a whole
        /// character, so a UTF-8 name stays valid.
        /// </summary>
        private static void PutText(byte[] data, int index, int size, Encoding encoding, string text)
        {
            text = text ?? "";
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

        #endregion
    }
}
