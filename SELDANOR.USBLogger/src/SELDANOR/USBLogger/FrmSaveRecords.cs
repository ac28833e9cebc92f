/*
 * Saves a finished download as a record. The user names it as in FrmRename; OK writes one tbRecord
 * row (a new RecordID, the name, the device's name, model and MAC, its interval, start delay and
 * limits, the lowest and highest temperature and humidity, the first and last reading times, the
 * save time and the unit) and one tbHistory row per reading, all in one transaction, so either
 * everything is saved or nothing is. Dates are written as yyyy-MM-dd HH:mm:ss, the form FrmMain's
 * queries compare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELDANOR.USBLogger.DataAccess;
using SELDANOR.USBLogger.Model;

namespace SELDANOR.USBLogger
{
    public class FrmSaveRecords : FrmRename
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private DeviceInfo _DeviceInfo;
        private DeviceParameter _DeviceParam;
        private List<HistoryData> _DataList;

        public FrmSaveRecords(DeviceInfo deviceInfo, DeviceParameter deviceParam, List<HistoryData> dataList)
            : base(deviceInfo.DeviceName + DateTime.Now.ToString("yyyyMMddHHmmss"))
        {
            _DeviceInfo = deviceInfo;
            _DeviceParam = deviceParam;
            _DataList = dataList;
            btnOK.Text = "保存";
            Name = "FrmSaveRecords";
            Text = "保存记录";
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            Result = txtName.Text;
            if (SaveRecord(Result) > 0)
            {
                MessageBox.Show(Lan[Name, "Msg", "SaveSuccess"]);
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(Lan[Name, "Msg", "SaveFailed"]);
            }
        }

        /// <summary>
        /// 保存记录，返回写入的行数(失败为0)
        /// </summary>
        internal int SaveRecord(string recordName)
        {
            string recordId = Guid.NewGuid().ToString("N");
            var sqlList = new List<KeyValuePair<string, object[]>>();
            sqlList.Add(new KeyValuePair<string, object[]>(
                "insert into tbRecord (RecordID, RecordName, DeviceName, DeviceModel, MAC, RecordInterval, StartDelay, TemUpperLimit, TemLowerLimit, HumUpperLimit, HumLowerLimit, TemMin, TemMax, HumMin, HumMax, RecordDateBegin, RecordDateEnd, CreateDate, UseF) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                new object[] {
                    recordId, recordName, _DeviceInfo.DeviceName, _DeviceInfo.DeviceModel, _DeviceInfo.MAC,
                    _DeviceParam.NormalRecordInterval, _DeviceParam.StartDelay,
                    Real(_DeviceParam.TemUpperLimit), Real(_DeviceParam.TemLowerLimit), Real(_DeviceParam.HumUpperLimit), Real(_DeviceParam.HumLowerLimit),
                    Real(_DataList.Min(a => a.Tem)), Real(_DataList.Max(a => a.Tem)), Real(_DataList.Min(a => a.Hum)), Real(_DataList.Max(a => a.Hum)),
                    _DataList.Min(a => a.RecordTime).ToString(DateFormat), _DataList.Max(a => a.RecordTime).ToString(DateFormat),
                    DateTime.Now.ToString(DateFormat), _DeviceParam.UseF ? 1 : 0 }));
            foreach (HistoryData data in _DataList)
            {
                sqlList.Add(new KeyValuePair<string, object[]>("insert into tbHistory (RecordID, Tem, Hum, RecordTime) values (?, ?, ?, ?)",
                    new object[] { recordId, Real(data.Tem), Real(data.Hum), data.RecordTime.ToString(DateFormat) }));
            }
            return DataOpt.Instance.ExecuteSQLTran(sqlList);
        }

        /// <summary>
        /// Values come in tenths; rounding keeps 21.3f from being stored as 21.2999992370605.
        /// </summary>
        private static double Real(float value)
        {
            return Math.Round(value, 2);
        }
    }
}
