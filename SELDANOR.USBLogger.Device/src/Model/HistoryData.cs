/*
 * One stored reading of a logger: when it was taken, its temperature and its humidity (or second
 * temperature on TT models).
 */
using System;

namespace SELDANOR.USBLogger.Model
{
    /// <summary>
    /// 历史数据
    /// </summary>
    public class HistoryData
    {
        public DateTime RecordTime { get; set; }
        public float Tem { get; set; }
        public float Hum { get; set; }
    }
}
