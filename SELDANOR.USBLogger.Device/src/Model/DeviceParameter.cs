/*
 * The logger's settings as the parameter reply carries them. Intervals and delays are seconds;
 * each has a text twin in "hh:mm:ss" form, which FrmDeviceConfig's masked boxes (99:99:99) bind by
 * Tag and which stores the seconds back into the plain property when set.
 */
namespace SELDANOR.USBLogger.Model
{
    /// <summary>
    /// 设备参数
    /// </summary>
    public class DeviceParameter
    {
        public ushort NormalRecordInterval { get; set; }
        public ushort AlarmRecordInterval { get; set; }
        public float TemUpperLimit { get; set; }
        public float TemLowerLimit { get; set; }
        public float HumUpperLimit { get; set; }
        public float HumLowerLimit { get; set; }
        public ushort AlarmDelay { get; set; }
        public ushort StartDelay { get; set; }
        public ushort ShutScreenTime { get; set; }
        public byte ReadSensorInterval { get; set; }
        public byte SensorType { get; set; }
        public bool TemUpperAlarm { get; set; }
        public bool TemLowerAlarm { get; set; }
        public bool HumUpperAlarm { get; set; }
        public bool HumLowerAlarm { get; set; }
        public bool UseF { get; set; }
        public bool KeyToStopRecord { get; set; }
        public bool WholeTimeRecord { get; set; }
        public bool BeepOnKey { get; set; }
        public bool DisplayRecordCount { get; set; }
        public bool DisplayMaxValue { get; set; }
        public bool DisplayMinValue { get; set; }
        public bool DisplayUpperLimit { get; set; }
        public bool DisplayLowerLimit { get; set; }
        public bool KeyToStopAlarm { get; set; }
        public bool KeyToRestartAndSave { get; set; }
        public bool TimingStartStore { get; set; }
        public float TemCalibration { get; set; }
        public float HumCalibration { get; set; }
        public int TimerStartSecond { get; set; }
        public int TimerStopSecond { get; set; }

        public string NormalRecordIntervalText
        {
            get { return ToTimeText(NormalRecordInterval); }
            set { NormalRecordInterval = (ushort)ToSeconds(value); }
        }
        public string AlarmRecordIntervalText
        {
            get { return ToTimeText(AlarmRecordInterval); }
            set { AlarmRecordInterval = (ushort)ToSeconds(value); }
        }
        public string AlarmDelayText
        {
            get { return ToTimeText(AlarmDelay); }
            set { AlarmDelay = (ushort)ToSeconds(value); }
        }
        public string ShutScreenTimeText
        {
            get { return ToTimeText(ShutScreenTime); }
            set { ShutScreenTime = (ushort)ToSeconds(value); }
        }
        public string ReadSensorIntervalText
        {
            get { return ToTimeText(ReadSensorInterval); }
            set { ReadSensorInterval = (byte)ToSeconds(value); }
        }

        /// <summary>
        /// 3725 seconds give "01:02:05".
        /// </summary>
        private static string ToTimeText(int seconds)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        /// <summary>
        /// Reads "hh:mm:ss" as a masked box gives it; a part left blank (spaces or the prompt
        /// character) counts as 0, so "00:05:__" gives 300.
        /// </summary>
        private static int ToSeconds(string text)
        {
            int seconds = 0;
            foreach (string part in (text ?? "").Split(':'))
            {
                string digits = part.Replace("_", "").Trim();
                seconds = seconds * 60 + (digits == "" ? 0 : int.Parse(digits));
            }
            return seconds;
        }
    }
}
