/*
 * Finds a logger by USB vendor and product ID, checks it with a challenge and response, reads its
 * info, parameters and record count, then downloads the stored readings and shows them as a curve
 * and a report. It also searches, renames and deletes saved records in the local database. Device
 * work is a chain of one-shot event handlers: an insert sends a random challenge, a matching
 * status reply requests device info, the info reply requests parameters, and the parameter reply
 * may offer clock setting and then requests the record count. Downloaded packets land in the
 * shared GlobalData.htData table, where a background worker parses them into _DataList. A download
 * finishes either when the record count is reached or when the timer sees ten quiet seconds, and
 * ReceiveDataCompleate runs once under a lock to draw the data and offer saving.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

using SELDANOR.USBLogger.Model;
using SELDANOR.USBLogger.Device;
using SELDANOR.USBLogger.Device.Protocol;
using SELDANOR.USBLogger.DataAccess;
using SELDANOR.USBLogger.Common;

namespace SELDANOR.USBLogger
{
    public partial class FrmMain : BaseForm
    {
        /// <summary>
        /// USB设备变化的类
        /// </summary>
        private USBMonitor _UsbMonitor;

        /// <summary>
        /// Current logger connection, replaced on every accepted insert and set to null on removal;
        /// the config, status and clear commands try to connect first while it is null.
        /// </summary>
        private USBDevice _Device = null;
        private RecordInfo _RecordInfo;
        private DeviceInfo _DeviceInfo;
        private DeviceParameter _DeviceParam;
        private Export export;
        private DateTime _DeviceTime;
        /// <summary>
        /// Readings of the current download. It is set to null when authentication succeeds or a
        /// download starts, and the save command refuses while it is null. It is filled by the
        /// worker and sorted by RecordTime on completion.
        /// </summary>
        private List<HistoryData> _DataList = new List<HistoryData>();
        /// <summary>
        /// When false, the next parameter reply skips the record-count read and then sets this back
        /// to true. The config, status and clear commands set it false and wait on it, so they can
        /// connect without starting a download.
        /// </summary>
        private bool loadData = true;
        private CancellationTokenSource cancelTokenSrc;
        /// <summary>
        /// Running total of parsed history readings, used only for the splash progress against
        /// _RecordInfo.Count.
        /// </summary>
        private int iCount = 0;
        /// <summary>
        /// Challenge sent with the last status request; Device_OnReceiveDeviceStatus compares the
        /// device's reply with Encry_Act of this value.
        /// </summary>
        ushort randNum = 0;
        /// <summary>
        /// Set at the end of ReceiveDataCompleate so the worker and the timer cannot both finish
        /// the same download; cleared when a new transfer begins.
        /// </summary>
        private bool isReceiveDataCompleated = false;
        private object locker = new object();
        private string factor1Unit = string.Empty;
        private string factor2Unit = string.Empty;

        /// <summary>
        /// Arrival time of the last history packet. MaxValue makes the timer's elapsed time
        /// negative, so no completion fires while no transfer is running.
        /// </summary>
        private DateTime lastReceiveHistory = DateTime.MaxValue;

        /// <summary>
        /// 设备认证密钥表
        /// </summary>
        private static ushort[] EncodeList = new ushort[] { 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000 };

        public FrmMain()
        {
            InitializeComponent();

            // Loads the Gecko runtime from the Firefox folder beside the executable; this has to
            // happen before any Gecko browser control is used.
            Gecko.Xpcom.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Firefox"));

            // The monitor raises these events only after initClass receives the window handle in
            // FormMain_Load and WndProc forwards messages to it.
            _UsbMonitor = new USBMonitor();
            this._UsbMonitor.OnUSBDeviceInsert += new USBMonitor.OnUSBChangedHandler(UsbMonitor_OnUSBDeviceInsert);
            this._UsbMonitor.OnUSBDeviceRemove += new USBMonitor.OnUSBChangedHandler(UsbMonitor_OnUSBDeviceRemove);
            dgvData.AutoGenerateColumns = false;
            // A single Export instance is shared with the report control, whose Export method the
            // four export buttons call.
            export = new Export();
            ctrlReport.export = export;
        }

        private void StartThread()
        {
            // Any earlier worker is cancelled before a new token is made, so the old loop stops
            // polling the shared table.
            Stop();
            cancelTokenSrc = new CancellationTokenSource();
            StartOperateData();

        }

        private void Stop()
        {
            if (cancelTokenSrc != null)
                cancelTokenSrc.Cancel();
        }

        private void StartOperateData()
        {
            // Polls htData every millisecond until cancelled. For each entry, the byte at index 3
            // selects the packet kind; only KindHistory is parsed as history readings and other
            // kinds are removed unread. An exception in one pass is swallowed and polling continues.
            // The loop keeps the token it started with, so a later StartThread, which replaces
            // cancelTokenSrc, still ends it.
            CancellationToken token = cancelTokenSrc.Token;
            Task.Factory.StartNew(() =>
            {
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        if (GlobalData.htData.Count > 0)
                        {
                            var etor = GlobalData.htData.GetEnumerator();
                            while (etor.MoveNext())
                            {
                                var type = ((byte[])etor.Value)[3];
                                switch (type)
                                {
                                    case USBDevice.KindHistory:
                                        List<HistoryData> hisList = Resolver.ToHistoryList((byte[])etor.Value);
                                        if (hisList != null && hisList.Count > 0)
                                        {
                                            // Example: if 120 of 500 readings are parsed, the
                                            // splash shows 120 of 500.
                                            iCount += hisList.Count;
                                            DlgSplash2.Instance.SetProgress(iCount, _RecordInfo.Count);
                                            // The first history packet turns on the quiet-period
                                            // timer. The change goes through Invoke because the
                                            // timer belongs to the UI thread.
                                            if (!timerCheckComplete.Enabled)
                                            {
                                                Invoke(new Action(() =>
                                                 {
                                                     timerCheckComplete.Enabled = true;
                                                 }));
                                            }
                                            // Each packet pushes back the ten-second completion
                                            // deadline checked in timerCheckComplete_Tick.
                                            lastReceiveHistory = DateTime.Now;
                                            if (_DataList == null) _DataList = new List<HistoryData>();
                                            _DataList.AddRange(hisList);
                                            // Example: with _RecordInfo.Count at 500 and packets
                                            // of 10 readings, the fiftieth packet completes the
                                            // download. The token is cancelled first, so the loop
                                            // exits after this pass.
                                            if (_DataList.Count >= _RecordInfo.Count && !isReceiveDataCompleated)
                                            {
                                                cancelTokenSrc.Cancel();
                                                ReceiveDataCompleate();
                                            }

                                        }
                                        break;
                                    default:
                                        break;
                                }

                                GlobalData.htData.Remove(etor.Key);
                                Thread.Sleep(1);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    Thread.Sleep(1);
                }

                // Runs when the loop ends, so packets left from this transfer cannot be parsed
                // into the next one.
                GlobalData.htData.Clear();
            }, token);

        }

        void UsbMonitor_OnUSBDeviceRemove(string usb_VID, string usb_PID, string usb_Description)
        {
            // IDs arrive as hex strings: "0009" parses to 9 and is accepted, while "000a" parses
            // to 10 and is ignored by the range check below.
            int vid = int.Parse(usb_VID, System.Globalization.NumberStyles.HexNumber);
            int pid = int.Parse(usb_PID, System.Globalization.NumberStyles.HexNumber);
            if (vid != 0x483)
                return;
            if (pid < 3 || pid > 9)
                return;
            tsLabelDeviceStatus.Image = Properties.Resources.usb_disconnected;
            tsLabelDeviceStatus.ToolTipText = Lan[Name, "Msg", "DeviceDisconnected"];
            tsslbInfo.Text = "";
            // The old connection is closed before the reference is dropped.
            if (_Device != null)
                _Device.DisConnect();
            _Device = null;

        }

        void UsbMonitor_OnUSBDeviceInsert(string usb_VID, string usb_PID, string usb_Description)
        {
            int vid = int.Parse(usb_VID, System.Globalization.NumberStyles.HexNumber);
            int pid = int.Parse(usb_PID, System.Globalization.NumberStyles.HexNumber);
            if (vid != 0x483)
                return;
            if (pid < 3 || pid > 9)
                return;
            tsLabelDeviceStatus.Image = Properties.Resources.usb_connected;
            tsLabelDeviceStatus.ToolTipText = Lan[Name, "Msg", "DeviceConnected"] + "\r\nVIP:" + usb_VID + "\r\nPID:" + usb_PID;
            // Every accepted insert closes the old connection and starts the authentication chain
            // on a new one.
            if (_Device != null)
                _Device.DisConnect();
            _Device = new USBDevice(vid, pid);
            // Removing the handler before adding it keeps it from being attached twice to the same
            // device.
            _Device.OnReceiveDeviceStatus -= Device_OnReceiveDeviceStatus;
            _Device.OnReceiveDeviceStatus += Device_OnReceiveDeviceStatus;
            _Device.Connected();
            Thread.Sleep(100);
            byte[] rand = new byte[2];
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(rand);
            }
            // The two random bytes form randNum in BitConverter's byte order: on little-endian
            // Windows, bytes {0x34, 0x12} give 0x1234. Both bytes are sent as the challenge.
            randNum = BitConverter.ToUInt16(rand, 0);
            _Device.ReadDeviceStatus(rand[0], rand[1]);
        }



        void Device_OnReceiveDeviceStatus(object sender, DeviceStatus deviceStatus)
        {
            //加密值
            ushort x = Encry_Act(randNum);

            // The reply's first two bytes are read in the same byte order as the challenge, so the
            // two values compare like for like.
            ushort y = BitConverter.ToUInt16(deviceStatus.EncryptValue, 0);

            // A wrong reply ends the chain here and nothing more is requested from the device.
            if (y == x)
            {
                //清空当前列表
                _DataList = null;
                isReceiveDataCompleated = false;
                _DeviceInfo = null;
                _DeviceParam = null;
                // The device time is a count of seconds from 1970-01-01 with no time-zone
                // adjustment; Device_OnReceiveDeviceParam compares it with DateTime.Now.
                _DeviceTime = new DateTime(1970, 1, 1).AddSeconds(deviceStatus.DeviceTime);
                _Device.OnReceiveDeviceInfo -= Device_OnReceiveDeviceInfo;
                _Device.OnReceiveDeviceInfo += new OnReceiveDeviceInfoHandler(Device_OnReceiveDeviceInfo);
                _Device.ReadDeviceInfo();
            }
        }

        void Device_OnReceiveDeviceInfo(object sender, DeviceInfo deviceInfo)
        {
            ctrlReport.DeviceInfo = _DeviceInfo = deviceInfo;
            // Unsubscribes itself, so each info request is answered once.
            _Device.OnReceiveDeviceInfo -= Device_OnReceiveDeviceInfo;

            _Device.OnReceiveDeviceParam -= Device_OnReceiveDeviceParam;
            _Device.OnReceiveDeviceParam += Device_OnReceiveDeviceParam;
            _Device.ReadDeviceParam();

            // For models ending in "TT", "_TT" is added to the language name. The EndsWith check
            // stops repeated devices from turning "en_US" into "en_US_TT_TT".
            if (_DeviceInfo.DeviceModel.ToUpper().EndsWith("TT"))
            {
                if (!Multilanguage.MultilanManager.Instance.Language.EndsWith("_TT"))
                {
                    Multilanguage.MultilanManager.Instance.Language += "_TT";
                }
            }


        }
        void Device_OnReceiveDeviceParam(object sender, DeviceParameter deviceParam)
        {
            ctrlReport.DeviceParam = _DeviceParam = deviceParam;
            _Device.OnReceiveDeviceParam -= Device_OnReceiveDeviceParam;

            // Clock setting is offered when the device is off by 30 seconds or more in either
            // direction; a drift of 29.9 seconds passes silently.
            if (Math.Abs((_DeviceTime - DateTime.Now).TotalSeconds) >= 30)
            {
                if (MessageBox.Show(Lan["Global", "Msg", "NeedTimingConfirm"], Lan["Global", "Msg", "NeedTimingConfirmTitle"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _Device.OnReceiveTimmingAck -= new OnReceiveTimmingAckHandler(_Device_OnReceiveTimmingAck);
                    _Device.OnReceiveTimmingAck += new OnReceiveTimmingAckHandler(_Device_OnReceiveTimmingAck);
                    _Device.Timming();
                }
            }

            // The record-count read is skipped once when a command set loadData to false, and the
            // flag is reset below, which ends that command's wait loop.
            if (loadData)
            {
                _Device.OnReceiveDataCount -= Device_OnReceiveDataCount;
                _Device.OnReceiveDataCount += Device_OnReceiveDataCount;
                _Device.ReadDataCount();
            }
            loadData = true;
        }

        void _Device_OnReceiveTimmingAck(object sender, bool res)
        {
            // One-shot handler: it unsubscribes before showing the result text.
            _Device.OnReceiveTimmingAck -= new OnReceiveTimmingAckHandler(_Device_OnReceiveTimmingAck);
            MessageBox.Show(Lan["Global", "Timming", res ? "Sucess" : "Failed"]);
        }

        /// <summary>
        /// 加密算法
        /// </summary>
        /// <param name="wInput"></param>
        /// <returns></returns>
        ushort Encry_Act(ushort wInput)
        {
            // Bits 8 to 11 of the input pick one of the 16 EncodeList entries. That entry is added
            // with 16-bit wraparound and the sum is bitwise inverted. For 0x1234, shifting gives
            // 0x12 and its low nibble 0x2 selects entry 2. The 0x0f mask keeps the index inside
            // the 16-entry table.
            ushort act = (ushort)(wInput >> 8);
            act = (ushort)(act & 0x0f);
            wInput = (ushort)(wInput + EncodeList[act]);
            wInput = (ushort)~wInput;

            return wInput;
        }

        void Device_OnReceiveDataCount(object sender, RecordInfo data)
        {
            System.Diagnostics.Debug.WriteLine(data.Count.ToString());
            // With a count of zero, the handler stays subscribed and no prompt is shown.
            if (data.Count > 0)
            {
                this._Device.OnReceiveDataCount -= Device_OnReceiveDataCount;
                iCount = 0;
                _RecordInfo = data;

                // The prompt and the download start run on the UI thread; this handler is not
                // assumed to be on it.
                Invoke(new Action(() =>
                {
                    var notice = new DlgNotice(data.Count);
                    DialogResult answer = notice.ShowDialog();
                    notice.Dispose();
                    if (answer == DialogResult.OK)
                    {
                        _DataList = null;
                        isReceiveDataCompleated = false;
                        DlgSplash2.Instance.ShowSplash();
                        // The worker is started before the batch request so that arriving packets
                        // are consumed at once; the 100 ms sleep gives it a head start.
                        StartThread();
                        Thread.Sleep(100);
                        _Device.BatchReadStoreData();
                        DlgSplash2.Instance.ShowSplash();
                    }
                }));
            }
        }




        private void ReceiveDataCompleate()
        {
            try
            {
                // Both the worker and the timer tick call this method. The lock plus
                // isReceiveDataCompleated make whichever arrives second return without doing
                // anything.
                lock (locker)
                {
                    if (isReceiveDataCompleated)
                        return;

                    if (timerCheckComplete.Enabled)
                    {
                        Invoke(new Action(() =>
                        {
                            timerCheckComplete.Enabled = false;
                        }));

                    }
                    try
                    {
                        // Readings are ordered by RecordTime before drawing; if sorting throws,
                        // the unsorted list is drawn.
                        this._DataList.Sort((a,b)=>a.RecordTime.CompareTo(b.RecordTime));
                    }
                    catch { }

                    // Resetting the deadline keeps the timer from firing completion again.
                    lastReceiveHistory = DateTime.MaxValue;

                    // Invoke blocks until the save prompt is answered, so the completed flag is
                    // set, and the lock released, only after the user decides.
                    Invoke(new Action(() =>
                    {
                        ctrlCurve.MainTitle = "";

                        string unit = _DeviceParam.UseF ? "℉" : "℃";
                        factor1Unit = unit;
                        // Models ending in "TT" plot their second series in the temperature unit
                        // as well; other models plot it in "%".
                        factor2Unit = _DeviceInfo.DeviceModel.ToUpper().EndsWith("TT")? unit: "%";
                        Application.DoEvents();
                        ctrlCurve.LoadCurve(_DataList,
                             _DeviceParam.UseF,
                            factor1Unit,
                            factor2Unit,
                             _DeviceParam.TemUpperLimit,
                             _DeviceParam.TemLowerLimit,
                             _DeviceParam.HumUpperLimit,
                             _DeviceParam.HumLowerLimit);
                        tbcMain.SelectedTab = tbpCurve;
                        ctrlReport.UseF = _DeviceParam.UseF;
                        ctrlReport.DataList = _DataList;
                        Application.DoEvents();
                        ctrlReport.DrawReportCauve();
                        //清除已接收到的缓存数据
                        GlobalData.htData.Clear();
                        DlgSplash2.Instance.HideSplash();

                        Application.DoEvents();
                        if (MessageBox.Show(Lan["Global", "Msg", "SaveDataNotice"], Lan[this.Name, "Msg", "SystemNotice"], MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        {
                            // Calls the save button's handler directly, with null sender and args.
                            tsbtnSaveToDB_Click(null, null);
                        }
                    }));

                    isReceiveDataCompleated = true;
                }


            }
            catch (Exception ex)//如果接收数据过多，程序容易崩溃，做一次补救
            {
                // If the code above throws before the flag is set, the download stays marked
                // incomplete and a later call may run it again.
                AppLog.Write("ReceiveDataCompleate发生异常，" + ex.ToString());
            }
        }

        /// <summary>
        /// Does the same accumulation as the worker, for readings delivered as a list that is
        /// already parsed. Progress goes through ProgressLayerManager. Completion here is triggered
        /// by the count alone, without cancelling the token.
        /// </summary>
        void Device_OnReceiveHistory(object sender, List<HistoryData> data)
        {
            if (!timerCheckComplete.Enabled)
            {
                Invoke(new Action(() =>
                {
                    timerCheckComplete.Enabled = true;
                }));

            }
            lastReceiveHistory = DateTime.Now;

            if (_DataList == null)
                _DataList = new List<HistoryData>();
            _DataList.AddRange(data);
            if (_DataList.Count >= _RecordInfo.Count && !isReceiveDataCompleated)
            {
                ReceiveDataCompleate();
            }

            Invoke(new Action(() =>
            {
                ProgressLayerManager.Instance.SetProgress(data.Count,
                      string.Format(Lan[this.Name, "Msg", "DownLoadInfo"], _DataList.Count, _RecordInfo.Count));
            }));
        }
        #region 菜单事件处理

        /// <summary>
        /// 切换语言为中文
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 中文简体ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Lan.Language = "zh_CN";
        }

        /// <summary>
        /// 切换语言为英文
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 英文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Lan.Language = "en_US";
        }

        #endregion

        private void FormMain_Load(object sender, EventArgs e)
        {
            DlgSplash2.Instance.Holder = this;
            FormClosed += (s, a) => DlgSplash2.Instance.Dispose();
            System.Diagnostics.Debug.Listeners.Add(new ConsoleTraceListener());

            // If the monitor cannot register for device messages, loading stops and no startup
            // scan is made.
            if (!_UsbMonitor.initClass(this.Handle))
            {
                MessageBox.Show(Lan[Name, "Msg", "USBInitFailed"]);
                return;
            }
            //检查是否自动插上USB
            for (int pid = 0x03; pid <= 0x09; pid++)
            {
                if (USBDevice.Test(0x483, pid))
                {
                    // "000" + pid builds "0003" to "0009", which parse back to 3 to 9 as hex. The
                    // loop does not stop at a match, so with several loggers attached the last one
                    // found stays connected.
                    UsbMonitor_OnUSBDeviceInsert("0483", "000" + pid.ToString(), "");
                }
            }
        }
        protected override void WndProc(ref Message m)
        {
            // The monitor sees every message before the base form handles it, which is how insert
            // and remove events are raised.
            if (_UsbMonitor != null)
                _UsbMonitor.WndProc(ref m);
            base.WndProc(ref m);
        }
        /// <summary>
        /// Pumps messages so the device replies can be handled on this thread, until the parameter
        /// reply sets loadData back to true. A logger that gives no reply within 5 seconds, or fails
        /// the challenge, is dropped; the flag is reset either way.
        /// </summary>
        private void WaitForParameterReply()
        {
            DateTime waitStart = DateTime.Now;
            while (!loadData && (DateTime.Now - waitStart).TotalSeconds < 5)
            {
                Application.DoEvents();
            }
            if (!loadData)
            {
                _Device.DisConnect();
                _Device = null;
            }
            loadData = true;
        }

        /// <summary>
        /// USB设备配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCmdDeviceConfig_Click(object sender, EventArgs e)
        {
            if (_Device == null)
            {
                // The next parameter reply will not start a download; this handler only needs a
                // connection.
                loadData = false;
                bool insert = false;
                for (int pid = 0x03; pid <= 0x09; pid++)
                {
                    if (USBDevice.Test(0x483, pid))
                    {
                        // Convert.ToString(pid, 16) gives "3" to "9", which the insert handler
                        // parses as hex.
                        _UsbMonitor.RaiseDeviceInsert("0483", Convert.ToString(pid, 16), "");
                        insert = true;
                        break;
                    }
                }
                if (insert)
                {
                    WaitForParameterReply();
                }
                else
                {
                    loadData = true;
                }
            }
            if (_Device != null)
            {
                var frm = new FrmDeviceConfig(_Device);
                frm.ShowDialog();
                // Disposed here, on the window's thread: left to the finalizer at exit, Mono fails
                // on the window's already finalized fonts and the process ends with an error.
                frm.Dispose();
            }
        }

        /// <summary>
        /// 保存记录到数据库中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnSaveToDB_Click(object sender, EventArgs e)
        {
            // Saving needs the device info, the parameters and a downloaded list; all three come
            // from a live download.
            if (_DeviceInfo == null || _DeviceParam == null || _DataList == null)
            {
                MessageBox.Show(Lan[Name, "Msg", "NoDataRecord"]);
                return;
            }

            var frm = new FrmSaveRecords(_DeviceInfo, _DeviceParam, _DataList);
            frm.ShowDialog();
            frm.Dispose();
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the text fits inside a quoted SQL literal: O'Neil becomes
            // O''Neil, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            double number;
            // Parses with the current culture and falls back to 0, then writes the number in
            // invariant form: "abc" becomes "0" and "-5" stays "-5".
            if (!double.TryParse(value, out number))
                number = 0;
            return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            lstRecName.Items.Clear();

            string sql = "";
            // The checked option decides the query. Later checks overwrite earlier ones, and with
            // no option checked sql stays empty.
            if (optName.Checked)
            {
                // With chkLike, % on both sides matches the text anywhere: "ab" finds "xaby".
                // Without it, the name must match exactly.
                sql = chkLike.Checked ? "select * from tbRecord where RecordName like '%" + SqlText(txtRecordName.Text) + "%'" : "select * from tbRecord where RecordName ='" + SqlText(txtRecordName.Text) + "'";
            }
            if (optSaveDate.Checked)
            {
                sql = "select * from tbRecord where CreateDate between '" + dtpStart.Value.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + dtpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            }

            if (optRecDate.Checked)
            {
                // Finds records whose whole recorded span lies inside the chosen range.
                sql = "select * from tbRecord where RecordDateBegin>='" + dtpStart2.Value.ToString("yyyy-MM-dd HH:mm:ss") + "' and RecordDateEnd<='" + dtpEnd2.Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            }

            if (optValue.Checked)
            {
                // The prefix selects the column pair: "Tem" gives TemMin and TemMax, and "Hum"
                // gives HumMin and HumMax.
                string itemName = optTem.Checked ? "Tem" : "Hum";
                sql = "select * from tbRecord where " + itemName + "Min>=" + SqlNumber(txtMinValue.Text) + " and " + itemName + "Max<=" + SqlNumber(txtMaxValue.Text);
            }
            DataSet ds = DataOpt.Instance.QueryData(sql);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Anonymous items are listed by RecordName through DisplayMember and read back
                    // through dynamic. UseF stays an int, with 1 meaning Fahrenheit, as
                    // btnShowCurve reads it.
                    lstRecName.Items.Add(new
                    {
                        RecordName = row["RecordName"].ToString(),
                        RecordID = row["RecordID"].ToString(),
                        DeviceName = row["DeviceName"].ToString(),
                        DeviceModel = row["DeviceModel"].ToString(),
                        MAC = row["MAC"].ToString(),
                        RecordInterval = Convert.ToUInt16(row["RecordInterval"]),//间隔
                        StartDelay = Convert.ToUInt16(row["StartDelay"]),//延时
                        TemUpperLimit = Convert.ToSingle(row["TemUpperLimit"]),
                        TemLowerLimit = Convert.ToSingle(row["TemLowerLimit"]),
                        HumUpperLimit = Convert.ToSingle(row["HumUpperLimit"]),
                        HumLowerLimit = Convert.ToSingle(row["HumLowerLimit"]),
                        TemMin = Convert.ToSingle(row["TemMin"]),
                        TemMax = Convert.ToSingle(row["TemMax"]),
                        HumMin = Convert.ToSingle(row["HumMin"]),
                        HumMax = Convert.ToSingle(row["HumMax"]),
                        RecordDateBegin = Convert.ToDateTime(row["RecordDateBegin"]),
                        RecordDateEnd = Convert.ToDateTime(row["RecordDateEnd"]),
                        CreateDate = Convert.ToDateTime(row["CreateDate"]),
                        UseF = Convert.ToInt32(row["UseF"])
                    });
                }
            }
            ClsInfo();
        }

        private void lstRecName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstRecName.SelectedItems.Count > 0)
            {
                dynamic item = lstRecName.SelectedItems[0];
                labRecordName.Text = item.RecordName;
                labDeviceName.Text = item.DeviceName;
                labDeviceModel.Text = item.DeviceModel;
                labCreateTime.Text = item.CreateDate.ToString("yyyy-MM-dd HH:mm:ss");

                // The RecordID kept in Tag is the key used by show data, show curve and delete.
                gbDetail.Tag = item.RecordID;

                dgvData.Columns["ColumnTem"].HeaderText = Multilanguage.MultilanManager.Instance["FrmMain", "ColumnTem", "HeaderText"];
                dgvData.Columns["ColumnHum"].HeaderText = Multilanguage.MultilanManager.Instance["FrmMain", "ColumnHum", "HeaderText"];
                // The grid is emptied so that btnShowCurve queries the newly selected record
                // instead of reusing old rows.
                dgvData.DataSource = null;
            }
        }

        private void ClsInfo()
        {
            labRecordName.Text = "";
            labDeviceModel.Text = "";
            labDeviceName.Text = "";
            labCreateTime.Text = "";

            dgvData.DataSource = null;
        }

        private void btnShowData_Click(object sender, EventArgs e)
        {
            if (gbDetail.Tag != null)
            {
                // Loads every reading of the selected record into the grid.
                string sql = "select * from tbHistory where RecordID='" + SqlText(gbDetail.Tag.ToString()) + "'";
                DataSet ds = DataOpt.Instance.QueryData(sql);
                if (ds.Tables.Count > 0)
                {

                    dgvData.DataSource = ds.Tables[0];
                }
            }
        }

        private void btnShowCurve_Click(object sender, EventArgs e)
        {

            // Reuses the rows already shown in the grid; the database is queried only when the
            // grid is empty.
            DataTable dt = dgvData.DataSource as DataTable;
            if (dt == null)
            {
                if (gbDetail.Tag != null)
                {
                    string sql = "select * from tbHistory where RecordID='" + SqlText(gbDetail.Tag.ToString()) + "'";
                    DataSet ds = DataOpt.Instance.QueryData(sql);
                    if (ds.Tables.Count > 0)
                    {

                        dt = ds.Tables[0];
                    }
                }

            }
            if (dt == null)
                return;
            var hisList = dt.ToHistoryDataList();

            float temUpLimit =0;
            float temLowLimit =0;
            float humUpLimit =0;
            float humLowLimit =0;
            // The limits of the connected device are used only when no saved record is selected;
            // otherwise they are replaced below.
            if (_DeviceParam!=null)
                {
                    temUpLimit = _DeviceParam.TemUpperLimit;
                    temLowLimit = _DeviceParam.TemLowerLimit;
                    humUpLimit = _DeviceParam.HumUpperLimit;
                    humLowLimit=_DeviceParam.HumLowerLimit;
                }
            bool useF = false;
            // A selected record supplies its own saved limits and unit. Without a selection, useF
            // stays false and the curve is drawn in Celsius.
            if (lstRecName.SelectedItems.Count > 0)
            {
                dynamic item = lstRecName.SelectedItems[0];
                
                DeviceInfo devInfo = new DeviceInfo()
                {
                    DeviceModel = item.DeviceModel,
                    DeviceName = item.DeviceName,
                    MAC = item.MAC
                };
                DeviceParameter devParam = new DeviceParameter()
                {
                    NormalRecordInterval = (ushort)item.RecordInterval,
                    StartDelay = (ushort)item.StartDelay,
                    TemUpperLimit = (float)item.TemUpperLimit,
                    TemLowerLimit = (float)item.TemLowerLimit,
                    HumUpperLimit = (float)item.HumUpperLimit,
                    HumLowerLimit = (float)item.HumLowerLimit,
                    UseF = (item.UseF == 1)
                };
                temUpLimit = devParam.TemUpperLimit;
                temLowLimit = devParam.TemLowerLimit;
                humUpLimit = devParam.HumUpperLimit;
                humLowLimit = devParam.HumLowerLimit;
                useF=devParam.UseF;

                ctrlReport.UseF = useF;
                ctrlReport.DeviceInfo = devInfo;
                ctrlReport.DeviceParam = devParam;
            }

            ctrlReport.DataList = hisList;
            ctrlReport.DrawReportCauve();

            string unit = useF? "℉" : "℃";
            factor1Unit = unit;
            // The model is taken from the detail label, so the unit follows the record shown
            // there.
            factor2Unit = labDeviceModel.Text.ToUpper().EndsWith("TT")? unit: "%";
            //绘制曲线
            ctrlCurve.MainTitle = "";
            ctrlCurve.LoadCurve(hisList,
                useF,
                factor1Unit,
                factor2Unit,
                temUpLimit,
                temLowLimit,
                humUpLimit,
                humLowLimit);

            
            tbcMain.SelectedTab = tbpCurve;
        }

        private void tsbtnExportTXT_Click(object sender, EventArgs e)
        {
            // Each export returns a message to show; an empty result shows nothing.
            string res = ctrlReport.Export(ExportType.Text);
            if (!string.IsNullOrEmpty(res))
                MessageBox.Show(res);
        }

        private void tsbtnExportXLS_Click(object sender, EventArgs e)
        {
            string res = ctrlReport.Export(ExportType.Excel);
            if (!string.IsNullOrEmpty(res))
                MessageBox.Show(res);
        }

        private void tsbtnExportDOC_Click(object sender, EventArgs e)
        {
            string res = ctrlReport.Export(ExportType.Doc);
            if (!string.IsNullOrEmpty(res))
                MessageBox.Show(res);
        }

        private void tsbtnExportPDF_Click(object sender, EventArgs e)
        {
            string res = ctrlReport.Export(ExportType.Pdf);
            if (!string.IsNullOrEmpty(res))
                MessageBox.Show(res);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the process at once, without running the form's closing
            // events. The windows this one owns are disposed first: left to the finalizer, Mono fails
            // on them at exit. They are the progress window and, under Mono, each message box shown
            // so far, which Mono gives this window as owner and never disposes.
            foreach (Form owned in OwnedForms) owned.Dispose();
            System.Environment.Exit(0);
        }

        private void tsbtnLoadData_Click(object sender, EventArgs e)
        {
            iCount = 0;
            // The button is disabled during the scan. Raising an insert for the first logger found
            // starts the authentication chain that ends in the download prompt.
            tsbtnLoadData.Enabled = false;
            for (int pid = 0x03; pid <= 0x09; pid++)
            {
                if (USBDevice.Test(0x483, pid))
                {
                    _UsbMonitor.RaiseDeviceInsert("0483", Convert.ToString(pid, 16), "");
                    break;
                }
            }
            tsbtnLoadData.Enabled = true;
        }

        private void tsbtnQuery_Click(object sender, EventArgs e)
        {
            tbcMain.SelectedTab = tbpQuery;
            // Runs the query with whatever criteria are currently set.
            btnQuery_Click(sender, e);
        }

        private void mnuLoadData_Click(object sender, EventArgs e)
        {
            tsbtnLoadData_Click(sender, e);
        }

        private void mnuDeviceConfig_Click(object sender, EventArgs e)
        {
            tsCmdDeviceConfig_Click(sender, e);
        }

        private void mnuQuery_Click(object sender, EventArgs e)
        {
            tsbtnQuery_Click(sender, e);
        }

        private void tsbtnCleanData_Click(object sender, EventArgs e)
        {
            if (_Device == null)
            {
                loadData = false;
                bool insert = false;
                for (int pid = 0x03; pid <= 0x09; pid++)
                {
                    if (USBDevice.Test(0x483, pid))
                    {
                        _UsbMonitor.RaiseDeviceInsert("0483", Convert.ToString(pid, 16), "");
                        insert = true;
                        break;
                    }
                }
                if (insert)
                {
                    WaitForParameterReply();
                }
                else
                {
                    loadData = true;
                }             
            }
            if (_Device != null)
            {
                if (MessageBox.Show(Lan[Name, "ClearDeviceData", "Confirm"], Lan[Name, "ClearDeviceData", "ConfirmTitle"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The handler removes itself when the acknowledgement arrives, and is removed
                    // before it is added, so a second Yes before then does not subscribe it twice.
                    _Device.OnReceiveClearAck -= new OnReceiveClearDeviceDataAckHandler(_Device_OnReceiveClearAck);
                    _Device.OnReceiveClearAck += new OnReceiveClearDeviceDataAckHandler(_Device_OnReceiveClearAck);
                    _Device.ClearDeviceData();
                }
            }
        }

        void _Device_OnReceiveClearAck(object sender, bool res)
        {
            _Device.OnReceiveClearAck -= new OnReceiveClearDeviceDataAckHandler(_Device_OnReceiveClearAck);
            MessageBox.Show(Lan[Name, "ClearDeviceData", res ? "Sucess" : "Failed"]);
        }

        private void btnDelRec_Click(object sender, EventArgs e)
        {
            if (gbDetail.Tag != null)
            {
                List<string> listSql = new List<string>();
                //删除历史记录表里面的记录
                listSql.Add("delete from tbHistory where RecordID='" + SqlText(gbDetail.Tag.ToString()) + "'");
                // Both deletes run in one transaction, history rows before the record row. The
                // list is refreshed only when res is greater than 0.
                listSql.Add("delete from tbRecord where RecordID='" + SqlText(gbDetail.Tag.ToString()) + "'");
                int res = DataOpt.Instance.ExecuteSQLTran(listSql);
                if (res > 0)
                {
                    //执行查询
                    btnQuery_Click(sender, e);
                }
            }
        }

        private void btnRenameRec_Click(object sender, EventArgs e)
        {
            if (lstRecName.SelectedItems.Count > 0)
            {
                dynamic item = lstRecName.SelectedItems[0];
                // The RecordID is captured before the rename dialog opens and is used in the
                // update's WHERE clause.
                string recId = item.RecordID;
                FrmRename frm = new FrmRename(item.RecordName);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string sql = "update tbRecord set RecordName='" + SqlText(frm.Result) + "' where RecordID='" + SqlText(recId) + "'";
                    int res = DataOpt.Instance.ExecuteSQL(sql);
                    if (res > 0)
                    {
                        //执行查询
                        btnQuery_Click(sender, e);
                    }
                }
                frm.Dispose();
            }
        }

        private void ctrlReport_OnDataRefreshed(List<HistoryData> dataList)
        {
            ctrlCurve.MainTitle = "";
            // The unit is the report's, as the curve below is drawn with ctrlReport.UseF.
            string unit = ctrlReport.UseF ? "℉" : "℃";
            factor1Unit = unit;
            factor2Unit = labDeviceModel.Text.ToUpper().EndsWith("TT")? unit: "%";
            // The curve is redrawn from the report's refreshed data with all four limits set to 0.
            ctrlCurve.LoadCurve(dataList,
               ctrlReport.UseF,
                factor1Unit, 
                factor2Unit,
                0,
                0,
                0,
                0);
        }

        private void tsbtnDeviceStatus_Click(object sender, EventArgs e)
        {
            // Uses the same connect-and-wait steps as the config command before opening the status
            // dialog.
            if (_Device == null)
            {
                loadData = false;
                bool insert = false;
                for (int pid = 0x03; pid <= 0x09; pid++)
                {
                    if (USBDevice.Test(0x483, pid))
                    {
                        _UsbMonitor.RaiseDeviceInsert("0483", Convert.ToString(pid, 16), "");
                        insert = true;
                        break;
                    }
                }
                if (insert)
                {
                    WaitForParameterReply();
                }
                else
                {
                    loadData = true;
                }
            }
            if (_Device!=null)
            {
                FrmDeviceStatus frm = new FrmDeviceStatus(_Device);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void mnuDeviceStatus_Click(object sender, EventArgs e)
        {
            tsbtnDeviceStatus_Click(sender, e);
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            FrmAbout frm = new FrmAbout();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens help.pdf through its file association, relative to the current directory;
                // any failure is ignored.
                System.Diagnostics.Process.Start("help.pdf");
            }
            catch { }
        }

        private void mnuCleanDeviceData_Click(object sender, EventArgs e)
        {
            tsbtnCleanData_Click(sender, e);
        }

        private void timerCheckComplete_Tick(object sender, EventArgs e)
        {
            // The timer interval is 5000 ms, so completion fires between 10 and 15 seconds after
            // the last packet. Example: with the last packet at 0 s, a tick at 12 s sees 12
            // seconds and finishes the download.
            if ((DateTime.Now - lastReceiveHistory).TotalSeconds >= 10)
            {
                cancelTokenSrc.Cancel();
                ReceiveDataCompleate();
            }
        }


    }
}
