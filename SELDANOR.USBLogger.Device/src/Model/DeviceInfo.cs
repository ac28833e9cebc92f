/*
 * The logger's identity: model, name and MAC as eight hex digits. FrmDeviceConfig binds the
 * properties to its text boxes by Tag.
 */
namespace SELDANOR.USBLogger.Model
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class DeviceInfo
    {
        public string DeviceModel { get; set; }
        public string DeviceName { get; set; }
        public string MAC { get; set; }
    }
}
