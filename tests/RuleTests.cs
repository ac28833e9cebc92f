/*
 * The rules the jobs rest on: the "hh:mm:ss" text twins of the logger's intervals, the node address
 * kept in the MAC, Resolver's decoding of the logger's replies, and the common helpers (the UTF-8
 * check, the delayed task).
 */
using System;
using System.Text;
using System.Threading;
using SELDANOR.USBLogger.Common;
using SELDANOR.USBLogger.Device.Protocol;
using SELDANOR.USBLogger.Model;
using Xunit;

namespace SELDANOR.USBLogger.Tests
{
    public class RuleTests
    {
        [Fact]
        public void IntervalTextsShowAndStoreSeconds()
        {
            // 3725 s is 1 h, 2 min and 5 s, which gives "01:02:05".
            var p = new DeviceParameter { NormalRecordInterval = 3725, ReadSensorInterval = 10 };
            Assert.Equal("01:02:05", p.NormalRecordIntervalText);
            Assert.Equal("00:00:10", p.ReadSensorIntervalText);

            p.AlarmRecordIntervalText = "00:05:00";
            // Texts are read back into seconds: "01:00:30" is 3600 + 30 = 3630.
            p.AlarmDelayText = "01:00:30";
            // The underscores of an unfilled seconds field count as zero, so this gives 60.
            p.ShutScreenTimeText = "00:01:__";
            Assert.Equal(300, p.AlarmRecordInterval);
            Assert.Equal(3630, p.AlarmDelay);
            Assert.Equal(60, p.ShutScreenTime);
        }

        [Fact]
        public void NodeAddressRoundTripsThroughTheMac()
        {
            // GetMac's two parts are placed around four arbitrary characters, and GetNodeId must
            // read the node back out of the whole string.
            foreach (int node in new[] { 1, 300, 65536 })
            {
                string[] head = MacOpt.GetMac(node);
                Assert.Equal(node, MacOpt.GetNodeId(head[0] + "ABCD" + head[1]));
            }
            // Pins the exact strings for one node, which the round trip alone would not catch.
            Assert.Equal(new[] { "01", "2B" }, MacOpt.GetMac(300));
        }

        private static byte[] Packet(int length, byte kind)
        {
            // The packet is zero-filled, with the reply kind at index 3.
            var data = new byte[length];
            data[3] = kind;
            return data;
        }

        [Fact]
        public void HistoryRepliesDecodeBigEndianReadingsAndSkipATruncatedOne()
        {
            // The packet is a 5-byte head, one 8-byte reading and 4 stray bytes, while data[4]
            // claims 2 readings. The stray 4 bytes are too short for a reading, so only one is
            // decoded.
            byte[] data = Packet(5 + 8 + 4, 0x03);
            data[4] = 2;
            // 3600 s after 1970-01-01, -20.0 and 55.5
            new byte[] { 0x00, 0x00, 0x0E, 0x10, 0xFF, 0x38, 0x02, 0x2B }.CopyTo(data, 5);
            // Traced big-endian: 0x00000E10 is 3600. 0xFF38 as a signed 16-bit value is -200, so
            // -20.0 in tenths. 0x022B is 555, so 55.5.
            var list = data.ToHistoryList();
            Assert.Single(list);
            Assert.Equal(new DateTime(1970, 1, 1, 1, 0, 0), list[0].RecordTime);
            Assert.Equal(-20.0f, list[0].Tem);
            Assert.Equal(55.5f, list[0].Hum);
        }

        [Fact]
        public void ParameterRepliesDecodeTenthsAndFlagBits()
        {
            byte[] data = Packet(64, 0x02);
            // Traced: 0x012C is 300, 0x0159 is 345 (34.5 in tenths), and 0xFF9C as a signed value
            // is -100 (-10.0).
            data[4] = 0x01; data[5] = 0x2C;        // record interval 300 s
            data[8] = 0x01; data[9] = 0x59;        // upper limit 34.5
            data[10] = 0xFF; data[11] = 0x9C;      // lower limit -10.0
            // 0x11 sets bits 0 and 4. Every other flag byte is zero, so the flags checked as false
            // stay clear.
            data[24] = 0x11;                       // TemUpperAlarm and UseF
            data[25] = 0x80;                       // TimingStartStore
            // 0x00015180 is 86400.
            data[30] = 0x00; data[31] = 0x01; data[32] = 0x51; data[33] = 0x80; // timer start 86400
            DeviceParameter p = data.ToDeviceParameter();
            Assert.Equal(300, p.NormalRecordInterval);
            // Floats are compared to three decimal places, since tenths are not exact in binary.
            Assert.Equal(34.5f, p.TemUpperLimit, 3);
            Assert.Equal(-10.0f, p.TemLowerLimit, 3);
            Assert.True(p.TemUpperAlarm && p.UseF && p.TimingStartStore);
            Assert.False(p.TemLowerAlarm || p.BeepOnKey || p.DisplayRecordCount);
            Assert.Equal(86400, p.TimerStartSecond);
        }

        [Fact]
        public void StatusInfoAndCountRepliesDecodeTheirFields()
        {
            byte[] status = Packet(64, 0x01);
            status[4] = 0x12; status[5] = 0x34;
            new byte[] { 0x1A, 0x2B, 0x3C, 0x4D }.CopyTo(status, 6);
            status[14] = 0x00; status[15] = 0x01; status[16] = 0x51; status[17] = 0x80;
            // 0x00D7 is 215, which is 21.5 in tenths.
            status[36] = 0x00; status[37] = 0xD7;  // 21.5
            DeviceStatus s = status.ToDeviceStatus();
            Assert.Equal(0x1234, BitConverter.ToUInt16(s.EncryptValue, 0));
            Assert.Equal("1A2B3C4D", s.MAC);
            Assert.Equal(86400u, s.DeviceTime);
            Assert.Equal(21.5f, s.Tem, 3);

            byte[] info = Packet(64, 0x04);
            Encoding.ASCII.GetBytes("TH20").CopyTo(info, 4);
            Encoding.UTF8.GetBytes("冷库1").CopyTo(info, 13);
            // The MAC bytes are read back as uppercase hex text.
            new byte[] { 0x00, 0x01, 0xAB, 0xFF }.CopyTo(info, 58);
            DeviceInfo i = info.ToDeviceInfo();
            Assert.Equal("TH20", i.DeviceModel);
            Assert.Equal("冷库1", i.DeviceName);
            Assert.Equal("0001ABFF", i.MAC);

            byte[] count = Packet(64, 0x05);
            // The count is big-endian: 0x0102 is 258.
            count[6] = 0x01; count[7] = 0x02;
            Encoding.ASCII.GetBytes("TH20").CopyTo(count, 8);
            RecordInfo c = count.ToDataCount();
            Assert.Equal(258, c.Count);
            Assert.Equal("TH20", c.DeviceModel);
        }

        [Fact]
        public void IsUtf8TellsUtf8FromGbk()
        {
            Assert.True(GlobalData.IsUtf8(Encoding.UTF8.GetBytes("中国")));
            // These bytes do not form valid UTF-8 sequences, so the check must reject them.
            Assert.False(GlobalData.IsUtf8(new byte[] { 0xD6, 0xD0, 0xB9, 0xFA }));   // 中国 in GBK
        }

        [Fact]
        public void AnAbortedDelayNeverRunsItsCallback()
        {
            int runs = 0;
            var task = new DelayTask();
            // The abort comes 100 ms after scheduling, and runs is read only after a further 1500
            // ms; a non-zero count means the callback ran despite Abort.
            task.Delay(1, () => runs++);
            Thread.Sleep(100);
            task.Abort();
            Thread.Sleep(1500);
            Assert.Equal(0, runs);
        }
    }
}
