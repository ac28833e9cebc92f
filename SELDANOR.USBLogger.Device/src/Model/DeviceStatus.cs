/*
 * The status reply. Times are seconds since 1970-01-01 as the logger counts them; EncryptValue
 * holds the answer to the challenge of the status request.
 */
namespace SELDANOR.USBLogger.Model
{
    /// <summary>
    /// 设备状态
    /// </summary>
    public class DeviceStatus
    {
        public byte[] EncryptValue { get; set; }
        public string MAC { get; set; }
        public string SoftWareVersion { get; set; }
        public string HardWareVersion { get; set; }
        public uint DeviceTime { get; set; }
        public byte Status { get; set; }
        public uint LastConnectTime { get; set; }
        public uint BeginRecordTime { get; set; }
        public uint EstimateStopTime { get; set; }
        public uint ActualStopTime { get; set; }
        public byte MemoryChipStatus { get; set; }
        public float Tem { get; set; }
        public float Hum { get; set; }
        public byte UseF { get; set; }
        public uint ManufactureTime { get; set; }
    }
}
