/*
 * The record count reply: how many readings the logger holds, with its model and name.
 */
namespace SELDANOR.USBLogger.Model
{
    /// <summary>
    /// 记录数量信息
    /// </summary>
    public class RecordInfo
    {
        public int Count { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceName { get; set; }
    }
}
