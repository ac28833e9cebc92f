/*
 * Turns decrypted device packets into model objects through byte-array extension methods, one per
 * packet kind: history records, record count with identity, device identity, settings and live
 * status. Every decoder reads fields at fixed offsets from byte 4 onward and never reads bytes 0
 * to 3. Multi-byte numbers arrive big-endian, and each decoder reverses them before BitConverter
 * reads them in little-endian host order. Only the history decoder checks for null or short input;
 * the others need a packet long enough for their last offset. ToHexStr is a separate helper that
 * renders any byte array as hex text.
 */
using SELDANOR.USBLogger.Common;
using SELDANOR.USBLogger.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SELDANOR.USBLogger.Device.Protocol
{
    /// <summary>
    /// 数据包解析类
    /// </summary>
    public static class Resolver
    {
        /// <summary>
        /// 从byte[]转换成历史数据列表
        /// 解密之后的历史数据包
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<HistoryData> ToHistoryList(this byte[] data) {
            List<HistoryData> rt = new List<HistoryData>();
            if (data == null)
                return rt;
            try
            {
                // Byte 4 holds the record count (0 to 255). Records follow from byte 5, 8 bytes
                // each: 4-byte seconds, 2-byte temperature, 2-byte humidity. So a count of 3 reads
                // bytes 5 through 28.
                int count = data[4];
                int index = 5;
                for (int i = 0; i < count; i++)
                {
                    // A record whose bytes fail to decode, such as one running past the array end,
                    // is left out of the list. Index still advances by 8, so the records after it
                    // stay aligned.
                    try
                    {
                        HistoryData d = new HistoryData();
                        byte[] seconds = new byte[4];
                        Array.Copy(data, index, seconds, 0, seconds.Length);
                        // Reversing puts the big-endian seconds into host order, so bytes 00 00 0E
                        // 10 read as 3600.
                        Array.Reverse(seconds);
                        UInt32 result = BitConverter.ToUInt32(seconds, 0);

                        DateTime start = new DateTime(1970, 1, 1);
                        // The value counts seconds since 1970-01-01. Multiplying by 10,000,000
                        // converts it to 100-nanosecond ticks; the long factor keeps the product
                        // from overflowing a uint. 3600 gives 01:00 on that date, with an
                        // unspecified DateTimeKind.
                        DateTime time = new DateTime(start.Ticks + result * 10000000L);

                        d.RecordTime = time;
                        // Filling temBytes in reverse order does the same byte swap by hand:
                        // temperature bytes FF 38 give Int16 -200, which becomes -20.0 after scaling.
                        byte[] temBytes = new byte[2];
                        temBytes[0] = data[index + 5];
                        temBytes[1] = data[index + 4];
                        // Rounding to two places trims float noise from the 0.1 scale. Humidity
                        // below uses the same signed tenths.
                        d.Tem = (float)Math.Round(BitConverter.ToInt16(temBytes, 0) * 0.1f, 2);
                        byte[] humBytes = new byte[2];
                        humBytes[0] = data[index + 7];
                        humBytes[1] = data[index + 6];
                        d.Hum = (float)Math.Round(BitConverter.ToInt16(humBytes, 0) * 0.1f, 2);

                        rt.Add(d);
                    }
                    catch { }

                    index += 8;
                }

                return rt;
            }
            catch
            {
                // Returns the records decoded before the failure. When the count byte itself is
                // missing, the list comes back empty instead of throwing.
                return rt;
            }
        }

        /// <summary>
        /// 从byte[]转换成Count
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static RecordInfo  ToDataCount(this byte[] data) {
            RecordInfo rt = new RecordInfo();
            byte[] countBytes = new byte[4];
            // Bytes 4 to 7 carry the big-endian stored record count. Data must hold at least 61
            // bytes, since the name ends at byte 60.
            Array.Copy(data, 4, countBytes, 0, 4);
            Array.Reverse(countBytes);

            rt.Count = BitConverter.ToInt32(countBytes, 0);
            byte[] b_model = new byte[9];
            Array.Copy(data, 8, b_model, 0, 9);
            // The 9-byte model is ASCII padded with NULs, and Replace strips them wherever they
            // occur.
            rt.DeviceModel = Encoding.ASCII.GetString(b_model).Replace("\0", "");

            byte[] b_name = new byte[44];
            Array.Copy(data, 17, b_name, 0, 44);
            // The 44-byte name is decoded as UTF-8 when GlobalData.IsValidUtf8 accepts it,
            // otherwise as GB2312. NUL padding is removed afterwards.
            rt.DeviceName = (GlobalData.IsValidUtf8(b_name) ? Encoding.UTF8.GetString(b_name) : Encoding.GetEncoding("gb2312").GetString(b_name)).Replace("\0", "");

            return rt;
        }

        /// <summary>
        /// 从byte数组转换成DeviceInfo设备信息
        /// 解密之后设备信息包
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DeviceInfo ToDeviceInfo(this byte[] data) {
            DeviceInfo rt = new DeviceInfo();
            byte[] b_model = new byte[9];
            // These are the same model and name fields as in the count packet, but they start at
            // bytes 4 and 13 because this packet has no count field.
            Array.Copy(data, 4, b_model, 0, 9);
            rt.DeviceModel = Encoding.ASCII.GetString(b_model).Replace("\0","");

            byte[] b_name = new byte[44];
            Array.Copy(data, 13, b_name, 0, 44);
            rt.DeviceName = (GlobalData.IsValidUtf8(b_name) ? Encoding.UTF8.GetString(b_name) : Encoding.GetEncoding("gb2312").GetString(b_name)).Replace("\0","");

            string mac = "";
            // Byte 57 is not read. The MAC is bytes 58 to 61 as eight uppercase hex digits, so 1A
            // 2B 3C 4D becomes 1A2B3C4D, and the packet needs at least 62 bytes.
            mac += data[58].ToString("X2");
            mac += data[59].ToString("X2");
            mac += data[60].ToString("X2");
            mac += data[61].ToString("X2");

            rt.MAC = mac;

            return rt;
        }

        /// <summary>
        /// 从byte数组转换成DeviceParameter设备参数
        /// 解密之后的设备参数包
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DeviceParameter ToDeviceParameter(this byte[] data) {
            DeviceParameter rt = new DeviceParameter();
            // Settings sit in consecutive big-endian fields from byte 4 through 37, so the packet
            // needs at least 38 bytes. Intervals and delays stay as raw unsigned counts.
            byte[] normalIntervalBytes = new byte[2];
            Array.Copy(data, 4, normalIntervalBytes, 0, 2);
            Array.Reverse(normalIntervalBytes);
            rt.NormalRecordInterval = BitConverter.ToUInt16(normalIntervalBytes, 0);

            byte[] alarmIntervalBytes = new byte[2];
            Array.Copy(data, 6, alarmIntervalBytes, 0, 2);
            Array.Reverse(alarmIntervalBytes);
            rt.AlarmRecordInterval = BitConverter.ToUInt16(alarmIntervalBytes, 0);

            byte[] temUpperBytes = new byte[2];
            Array.Copy(data, 8, temUpperBytes, 0, 2);
            Array.Reverse(temUpperBytes);
            // Limits are signed tenths scaled by a double 0.1 and cast to float without rounding,
            // so 0x0159 = 345 gives about 34.5.
            rt.TemUpperLimit = (float)(BitConverter.ToInt16(temUpperBytes, 0) * 0.1);

            byte[] temLowerBytes = new byte[2];
            Array.Copy(data, 10, temLowerBytes, 0, 2);
            Array.Reverse(temLowerBytes);
            rt.TemLowerLimit = (float)(BitConverter.ToInt16(temLowerBytes, 0) * 0.1);

            byte[] humUpperBytes = new byte[2];
            Array.Copy(data, 12, humUpperBytes, 0, 2);
            Array.Reverse(humUpperBytes);
            rt.HumUpperLimit = (float)(BitConverter.ToInt16(humUpperBytes, 0) * 0.1);

            byte[] humLowerBytes = new byte[2];
            Array.Copy(data, 14, humLowerBytes, 0, 2);
            Array.Reverse(humLowerBytes);
            rt.HumLowerLimit = (float)(BitConverter.ToInt16(humLowerBytes, 0) * 0.1);

            byte[] alarmDelayBytes = new byte[2];
            Array.Copy(data, 16, alarmDelayBytes, 0, 2);
            Array.Reverse(alarmDelayBytes);
            rt.AlarmDelay = BitConverter.ToUInt16(alarmDelayBytes, 0);

            byte[] startDelayBytes = new byte[2];
            Array.Copy(data, 18, startDelayBytes, 0, 2);
            Array.Reverse(startDelayBytes);
            rt.StartDelay = BitConverter.ToUInt16(startDelayBytes, 0);

            byte[] shutScreenTimeBytes = new byte[2];
            Array.Copy(data, 20, shutScreenTimeBytes, 0, 2);
            Array.Reverse(shutScreenTimeBytes);
            rt.ShutScreenTime = BitConverter.ToUInt16(shutScreenTimeBytes, 0);
            rt.ReadSensorInterval = data[22];
            rt.SensorType = data[23];

            // The binary string lists the most significant bit first, so r[7] is bit 0. Flag byte
            // 0x05 gives 00000101, which sets TemUpperAlarm and HumUpperAlarm.
            string r = Convert.ToString(data[24], 2).PadLeft(8, '0');
            rt.TemUpperAlarm = r[7] == '1';
            rt.TemLowerAlarm = r[6] == '1';
            rt.HumUpperAlarm = r[5] == '1';
            rt.HumLowerAlarm = r[4] == '1';
            rt.UseF = r[3] == '1';
            rt.KeyToStopRecord = r[2] == '1';
            rt.WholeTimeRecord = r[1] == '1';
            rt.BeepOnKey = r[0] == '1';

            // The second flag byte uses the same bit order, with bit 0 being DisplayRecordCount.
            string r2 = Convert.ToString(data[25], 2).PadLeft(8, '0');
            rt.DisplayRecordCount = r2[7] == '1';
            rt.DisplayMaxValue = r2[6] == '1';
            rt.DisplayMinValue = r2[5] == '1';
            rt.DisplayUpperLimit = r2[4] == '1';
            rt.DisplayLowerLimit = r2[3] == '1';
            rt.KeyToStopAlarm = r2[2] == '1';
            rt.KeyToRestartAndSave = r2[1] == '1';
            rt.TimingStartStore = r2[0] == '1';

            byte[] temCalibrationBytes = new byte[2];
            Array.Copy(data, 26, temCalibrationBytes, 0, 2);
            Array.Reverse(temCalibrationBytes);
            rt.TemCalibration = (float)(BitConverter.ToInt16(temCalibrationBytes, 0) * 0.1);

            byte[] humCalibrationBytes = new byte[2];
            Array.Copy(data, 28, humCalibrationBytes, 0, 2);
            Array.Reverse(humCalibrationBytes);
            rt.HumCalibration = (float)(BitConverter.ToInt16(humCalibrationBytes, 0) * 0.1);

            byte[] timerStartBytes = new byte[4];
            Array.Copy(data, 30, timerStartBytes, 0, 4);
            Array.Reverse(timerStartBytes);
            // Timer start and stop are big-endian signed 32-bit values, kept as they are.
            rt.TimerStartSecond = BitConverter.ToInt32(timerStartBytes, 0);

            byte[] timerStopBytes = new byte[4];
            Array.Copy(data, 34, timerStopBytes, 0, 4);
            Array.Reverse(timerStopBytes);
            rt.TimerStopSecond = BitConverter.ToInt32(timerStopBytes, 0);

            return rt;
        }
        
        /// <summary>
        /// 从byte数组转换成DeviceStatus设备状态
        /// 解密之后的设备状态包
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DeviceStatus ToDeviceStatus(this byte[] data) {
            DeviceStatus rt = new DeviceStatus();
            rt.EncryptValue = new byte[2];
            // EncryptValue stores bytes 4 and 5 swapped into little-endian order as raw bytes,
            // while the multi-byte fields below are parsed into numbers.
            rt.EncryptValue[0] = data[5];
            rt.EncryptValue[1] = data[4];
            string mac = "";
            mac += data[6].ToString("X2");
            mac += data[7].ToString("X2");
            mac += data[8].ToString("X2");
            mac += data[9].ToString("X2");
            rt.MAC = mac;

            // Versions are big-endian Int16 values shown as hex with at least two digits: bytes 01
            // 02 give 0x0102, printed as 102.
            rt.SoftWareVersion = BitConverter.ToInt16(new byte[] { data[11], data[10] }, 0).ToString("X2");
            rt.HardWareVersion = BitConverter.ToInt16(new byte[] { data[13], data[12] }, 0).ToString("X2");
            byte[] deviceTimeBytes = new byte[4];
            Array.Copy(data, 14, deviceTimeBytes, 0, 4);
            Array.Reverse(deviceTimeBytes);
            // DeviceTime and the other time fields stay as raw uint seconds and are not converted
            // to DateTime the way history records are.
            rt.DeviceTime = BitConverter.ToUInt32(deviceTimeBytes, 0);

            rt.Status = data[18];
            byte[] lastConnectBytes = new byte[4];
            Array.Copy(data, 19, lastConnectBytes, 0, 4);
            Array.Reverse(lastConnectBytes);
            rt.LastConnectTime = BitConverter.ToUInt32(lastConnectBytes, 0);

            byte[] beginRecordBytes = new byte[4];
            Array.Copy(data, 23, beginRecordBytes, 0, 4);
            Array.Reverse(beginRecordBytes);
            rt.BeginRecordTime = BitConverter.ToUInt32(beginRecordBytes, 0);

            byte[] estimateStopBytes = new byte[4];
            Array.Copy(data, 27, estimateStopBytes, 0, 4);
            Array.Reverse(estimateStopBytes);
            rt.EstimateStopTime = BitConverter.ToUInt32(estimateStopBytes, 0);

            byte[] actualStopBytes = new byte[4];
            Array.Copy(data, 31, actualStopBytes, 0, 4);
            Array.Reverse(actualStopBytes);
            rt.ActualStopTime = BitConverter.ToUInt32(actualStopBytes, 0);

            rt.MemoryChipStatus = data[35];

            byte[] temBytes = new byte[2];
            temBytes[0] = data[37];
            temBytes[1] = data[36];
            // Current readings use the same signed tenths as history but are not rounded. The
            // packet needs at least 45 bytes, since ManufactureTime sits at bytes 41 to 44.
            rt.Tem = BitConverter.ToInt16(temBytes, 0) * 0.1f;

            byte[] humBytes = new byte[2];
            humBytes[0] = data[39];
            humBytes[1] = data[38];
            rt.Hum = BitConverter.ToInt16(humBytes, 0) * 0.1f;

            rt.UseF = data[40];

            byte[] manufactureTimeBytes = new byte[4];
            Array.Copy(data, 41, manufactureTimeBytes, 0, 4);
            Array.Reverse(manufactureTimeBytes);
            rt.ManufactureTime = BitConverter.ToUInt32(manufactureTimeBytes, 0);

            return rt;
        }

        /// <summary>
        /// Appends two uppercase hex digits per byte. With space set, a space follows every byte
        /// including the last, so {0x0A, 0xFF} gives "0A FF ". A null array yields an empty string.
        /// </summary>
        public static string ToHexStr(this byte[] bytes, bool space = false) {
            string rt = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    rt += bytes[i].ToString("X2");
                    if (space)
                    {
                        rt += " ";
                    }
                }
            }            
            return rt;
        }

    }
}
