using SELDANOR.USBLogger.Device.Protocol;
using SELDANOR.USBLogger.Model;
using System.Collections.Generic;

namespace SELDANOR.USBLogger.Device
{
    /// <summary>
    /// 收到设备记录数量事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="data"></param>
    public delegate void OnReceiveDataCountHandler(object sender, RecordInfo data);

    /// <summary>
    /// 收到设备信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="deviceInfo"></param>
    public delegate void OnReceiveDeviceInfoHandler(object sender, DeviceInfo deviceInfo);

    /// <summary>
    /// 收到设备参数信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="deviceParam"></param>
    public delegate void OnReceiveDeviceParameterHandler(object sender, DeviceParameter deviceParam);


    /// <summary>
    /// 收到设备状态参数信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="deviceStatus"></param>
    public delegate void OnReceiveDeviceStatusHandler(object sender, DeviceStatus deviceStatus);


    /// <summary>
    /// 收到历史数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="data"></param>
    public delegate void OnReceiveHistoryDataHandler(object sender, List<HistoryData> data);

    /// <summary>
    /// 历史数据接收完毕
    /// </summary>
    /// <param name="sender"></param>
    public delegate void OnComplateReceiveHistoryDataHandler(object sender);

    /// <summary>
    /// 收到设置设备参数回包
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="res"></param>
    public delegate void OnReceiveSetDeviceParamAck(object sender, bool res);

    /// <summary>
    /// 收到设置设备信息回包
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="res"></param>
    public delegate void OnReceiveSetDeviceInfoAck(object sender, bool res);

    /// <summary>
    /// 收到时间同步回包
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="res"></param>
    public delegate void OnReceiveTimmingAckHandler(object sender, bool res);

    /// <summary>
    /// 收到设备清除数据包
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="res"></param>
    public delegate void OnReceiveClearDeviceDataAckHandler(object sender, bool res);
}
