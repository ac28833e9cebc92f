// SKELETON: signatures only, to be written for real.
using SELDANOR.USBLogger.Model;

namespace SELDANOR.USBLogger.Device
{
    public class USBDevice
    {
        public event OnReceiveDeviceStatusHandler OnReceiveDeviceStatus;
        public event OnReceiveDeviceInfoHandler OnReceiveDeviceInfo;
        public event OnReceiveDeviceParameterHandler OnReceiveDeviceParam;
        public event OnReceiveDataCountHandler OnReceiveDataCount;
        public event OnReceiveTimmingAckHandler OnReceiveTimmingAck;
        public event OnReceiveClearDeviceDataAckHandler OnReceiveClearAck;
        public event OnReceiveSetDeviceInfoAck OnReceiveSetDeviceInfoAck;
        public event OnReceiveSetDeviceParamAck OnReceiveSetDeviceParamAck;

        public USBDevice(int vid, int pid) { }
        public static bool Test(int vid, int pid) { return false; }
        public void Connected() { }
        public void DisConnect() { }
        public void ReadDeviceStatus(byte b0, byte b1) { }
        public void ReadDeviceInfo() { }
        public void ReadDeviceParam() { }
        public void ReadDataCount() { }
        public void BatchReadStoreData() { }
        public void Timming() { }
        public void ClearDeviceData() { }
        public void WriteDeviceInfo(DeviceInfo info) { }
        public void WriteDeviceParam(DeviceParameter param) { }
    }
}
