/*
 * Drives a settings window for one USBDevice through a chain of one-shot device requests. Reading
 * starts on load. A status request fills the clock label, its handler asks for device info, and
 * the info handler asks for parameters. Each handler unsubscribes itself before the next call.
 * Writing starts with a confirmation and a clear of the device data, and only a successful clear
 * ack leads to writing the info and then the parameters. The clock label's text and Tag hold the
 * device time used by the ticking timer and the drift check, and export and import move
 * DeviceParameter objects through XML files.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SELDANOR.USBLogger  
{
    /// <summary>
    /// Handlers are subscribed per request rather than once, so the -= then += pairs keep a
    /// repeated click from attaching a handler twice.
    /// </summary>
    public class FrmDeviceConfig : BaseForm
    {
        /// <summary>
        /// Device that every request goes to, set once by the constructor; only the clock sync
        /// checks it for null.
        /// </summary>
        private SELDANOR.USBLogger.Device.USBDevice _Device;
        /// <summary>
        /// Masked hh:mm:ss box bound by its Tag to AlarmRecordIntervalText, which turns its text
        /// into the seconds of AlarmRecordInterval and back.
        /// </summary>
        private MaskedTextBox txtRecIntervalWaring;
        private Label lbAlarmRecordInterval;
        private Label lbAlarmRecordIntervalUnit;
        private GroupBox groupBox1;
        private CheckBox chkWholeTimeRecord;
        private CheckBox chkKeyToStopAlarm;
        private CheckBox chkDisplayLowerLimit;
        private CheckBox chkDisplayUpperLimit;
        private CheckBox chkBeepOnKey;
        private CheckBox chkDisplayMinValue;
        private CheckBox chkDisplayMaxValue;
        private CheckBox chkDisplayRecordCount;
        private Label lbUpdateTime;
        private MaskedTextBox txtRecInterval;
        private Label lbMAC;
        private GroupBox gbTimming;
        private Button btnSetToCurrentDateTime;
        /// <summary>
        /// Shows the device clock. The timer advances its text and the timing ack overwrites it,
        /// while its Tag holds the DateTime of the last status reply, which the drift check reads.
        /// </summary>
        private Label labDeviceDateTime;
        private TextBox txtDeviceMAC;
        private Label lvDevName;
        private TextBox txtDeviceName;
        private TextBox txtHumCalibration;
        private Label lbDevModelnumber;
        private Label lbResultData;
        private TextBox txtDeviceModel;
        private TextBox txtTemCalibration;
        private Label lbHumCorrect;
        private Label lbShutScreenTime;
        private Label lbTemCorrect;
        private Button btnWrite;
        private Button btnRead;
        private Button btnClose;
        private Label lbDelayStart;
        private CheckBox chkKeyToShutdown;
        private Label lbRecordInterval;
        private CheckBox chkHumLowerAlarm;
        private Label lbRecordIntervalUnit;
        private CheckBox chkTemUpperAlarm;
        /// <summary>
        /// The four limit boxes and the two calibration boxes have an empty Tag, so the handlers
        /// here fill and read them, and the tenths conversion happens only on write.
        /// </summary>
        private TextBox txtTemUpperLimit;
        private Label lbHumLowerLimit;
        private Label lbTemUpperLimit;
        private TextBox txtHumLowerLimit;
        private TextBox txtTemLowerLimit;
        private Label lbHumUpperLimit;
        private Label lbTemLowerLimit;
        private TextBox txtHumUpperLimit;
        private Label lbAlarmDelay;
        private CheckBox chkTemLowerAlarm;
        private CheckBox chkHumUpperAlarm;
        private CheckBox chkKeyToStopRecord;
        private MaskedTextBox mtbAlarmDelay;
        private Label label1;
        private Label lbMinute;
        private MaskedTextBox mtbShutScreenTime;
        private Label label3;
        private MaskedTextBox mtbReadSensorInterval;
        private CheckBox chkTimingStartStore;
        private Label label4;
        private Label lbTimerStartSecond;
        private Label lbTimerStopSecond;
        /// <summary>
        /// When CustomFormat is a single space the picker shows nothing, and the write and export
        /// paths read that blank Text as a timer value of 0.
        /// </summary>
        private DateTimePicker dtpTimerStartSecond;
        private DateTimePicker dtpTimerStopSecond;
        private PictureBox pictureBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// Bound through its Tag to StartDelay, a plain seconds count with no hh:mm:ss twin, unlike
        /// the masked boxes.
        /// </summary>
        private NumericUpDown nudStartDelay;
        private GroupBox gbTemUnit;
        private RadioButton rbTemUnitFahrenheit;
        private RadioButton rbTemUnitCelsius;
        /// <summary>
        /// Advances the shown device time by one second per tick, with an interval of 1000 ms. It
        /// is started once the status reply has set the label.
        /// </summary>
        private Timer timerDeviceTime;
        /// <summary>
        /// Loading picture, centered in Load. It is visible from btnRead_Click until the parameter
        /// reply hides it, so it stays up if a reply of the chain never comes.
        /// </summary>
        private PictureBox pbLoading;
        private CheckBox chkKeyToRestartAndSave;
        private Label lbNodeId;
        /// <summary>
        /// Node address box with no Tag. The info handler fills it, and its TextChanged handler,
        /// hooked only after an info reply, rewrites the MAC from it.
        /// </summary>
        private TextBox txtNodeId;
        /// <summary>
        /// Container that owns timerDeviceTime and is released in Dispose.
        /// </summary>
        private IContainer components = null;
        private Button btnImportConfig;
        private Button btnExportConfig;

        /// <summary>
        /// Takes the device that every request goes to. The form only subscribes to its events and
        /// detaches them, and never connects or disconnects it.
        /// </summary>
        public FrmDeviceConfig(SELDANOR.USBLogger.Device.USBDevice device)
        {
            InitializeComponent();
            // Only stored here; the first read is started by the Load handler.
            _Device = device;
        }

        /// <summary>
        /// Final step of a write. res is false both when the logger acks a failure and when
        /// USBDevice could not send the parameter command at all.
        /// </summary>
        private void _Device_OnReceiveSetDeviceParamAck(object sender, bool res)
        {
            // Removes itself first, so each write shows at most one message even if more acks
            // arrive.
            _Device.OnReceiveSetDeviceParamAck -= _Device_OnReceiveSetDeviceParamAck;

            MessageBox.Show(Lan[Name, "SetDeviceParam", res ? "Sucess" : "Failed"]);
        }

        /// <summary>
        /// 接收设置设备信息
        /// </summary>
        /// <param name="sender">_Device</param>
        /// <param name="res">是否成功</param>
        private void _Device_OnReceiveSetDeviceInfoAck(object sender, bool res)
        {
            // Same one-shot pattern as the parameter ack. The info and parameter acks each show
            // their own message, so a full write shows two.
            _Device.OnReceiveSetDeviceInfoAck -= _Device_OnReceiveSetDeviceInfoAck;

            MessageBox.Show(Lan[this.Name, "SetDeviceInfo", res ? "Sucess" : "Failed"]);
        }

        /// <summary>
        /// 接收定时回应
        /// </summary>
        /// <param name="sender">_Device</param>
        /// <param name="res">定时回应数据</param>
        private void _Device_OnReceiveTimmingAck(object sender, bool res)
        {
            // One-shot: a later ack reaches this handler only after another sync request
            // re-subscribes it.
            _Device.OnReceiveTimmingAck -= _Device_OnReceiveTimmingAck;
            // On failure the label is left as it was, and the timer keeps advancing it.
            if (res)
            {
                // On success the label shows the PC's current time; Invoke runs the update on the
                // label's UI thread.
                labDeviceDateTime.Invoke(new Action(() =>
                {
                    // Only the text is reset. The timer carries on from it, while Tag still holds
                    // the time of the last status reply.
                    labDeviceDateTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }));
            }

            // When the event is raised through USBDevice's context this runs on the window thread,
            // and the reader waits for the box to close before it handles another reply.
            MessageBox.Show(Lan["Global", "Timming", res ? "Sucess" : "Failed"]);
        }

        /// <summary>
        /// 接收设备状态
        /// </summary>
        /// <param name="sender">_Device</param>
        /// <param name="deviceStatus">设备状态</param>
        private void _Device_OnReceiveDeviceStatus(object sender, Model.DeviceStatus deviceStatus)
        {
            // All work goes through Invoke, so controls are touched on the form's thread whatever
            // thread raised the event.
            this.Invoke(new Action(() =>
                {
                    // DeviceTime counts seconds from 1970-01-01 with no time-zone shift, e.g.
                    // 86400 shows as 1970-01-02 00:00:00.
                    var time = new DateTime(1970, 1, 1).AddSeconds(deviceStatus.DeviceTime);

                    // Same format that the tick handler parses and writes back.
                    labDeviceDateTime.Text = time.ToString("yyyy-MM-dd HH:mm:ss");
                    // Tag keeps the DateTime from the status reply for the 30-second drift check
                    // in the parameter handler, while the timer advances only the text.
                    labDeviceDateTime.Tag = time;

                    // On a repeated read the timer is already running and simply carries on from
                    // the new text.
                    timerDeviceTime.Start();

                    // Next step of the read chain: device info is requested only after the status
                    // has arrived.
                    _Device.OnReceiveDeviceStatus -= _Device_OnReceiveDeviceStatus;

                    // The -= before += keeps a single subscription if an earlier read left the
                    // handler attached.
                    _Device.OnReceiveDeviceInfo -= _Device_OnReceiveDeviceInfo;
                    _Device.OnReceiveDeviceInfo += _Device_OnReceiveDeviceInfo;
                    // Sent from inside the status handler. Because USBDevice waits for each
                    // handler, the info reply is handled only after this body returns.
                    _Device.ReadDeviceInfo();

                }));
        }

        /// <summary>
        /// 接收设备信息
        /// </summary>
        /// <param name="sender">_Device</param>
        /// <param name="deviceInfo">设备信息</param>
        private void _Device_OnReceiveDeviceInfo(object sender, Model.DeviceInfo deviceInfo)
        {
            // When USBDevice already raises the event on the window thread through its context,
            // Invoke runs the body directly.
            this.Invoke(new Action(() =>
            {
                // SetTo receives the form; the MAC and node address boxes are then set here
                // directly.
                deviceInfo.SetTo(this);
                // GetNodeId of the read MAC picks the GetMac parts, which wrap characters 2 to 5
                // of the MAC. The node box then shows GetNodeId of that rebuilt string, while the
                // MAC box keeps the value as read, which needs at least six characters.
                int NodeId = MacOpt.GetNodeId(deviceInfo.MAC);
                // Only the first two entries of the array that GetMac returns are used.
                string[] macParts = MacOpt.GetMac(NodeId);
                // For a read MAC 0A1B2C3D, Substring(2, 4) keeps 1B2C, and the GetMac parts take
                // the place of the first two and last two characters.
                string rebuiltMac = macParts[0] + deviceInfo.MAC.Substring(2, 4) + macParts[1];
                // The MAC box shows the value as read, not rebuiltMac.
                txtDeviceMAC.Text = deviceInfo.MAC;
                txtNodeId.Text = MacOpt.GetNodeId(rebuiltMac).ToString();
                // Removed inside the Invoke body, after the boxes are filled.
                _Device.OnReceiveDeviceInfo -= _Device_OnReceiveDeviceInfo;

                _Device.OnReceiveDeviceParam -= _Device_OnReceiveDeviceParam;
                // Attached before ReadDeviceParam is sent, so the reply cannot arrive while no
                // handler is attached.
                _Device.OnReceiveDeviceParam += _Device_OnReceiveDeviceParam;
                // On the first read the node box was filled before this hook, so that assignment
                // does not rewrite the MAC.
                txtNodeId.TextChanged -= new EventHandler(txtNodeId_TextChanged);
                txtNodeId.TextChanged += new EventHandler(txtNodeId_TextChanged);
                // Last request of the chain; its reply hides the loading picture.
                _Device.ReadDeviceParam();
                
            }));
        }

        /// <summary>
        /// End of the read chain. The reply is applied first to the Tag-bound controls, then to the
        /// pickers, radio buttons and boxes that have no Tag.
        /// </summary>
        private void _Device_OnReceiveDeviceParam(object sender, Model.DeviceParameter deviceParam)
        {
            this.Invoke(new Action(() =>
            {
                // Fills the controls whose Tag names a property, such as the masked boxes and the
                // check boxes. The rest are set below.
                deviceParam.SetTo(this);
                // A zero count means no timer. The format becomes a single space so the picker
                // looks empty, and the value is parked at FromOADate(0), 1899-12-30.
                if (deviceParam.TimerStartSecond == 0)
                {
                    dtpTimerStartSecond.CustomFormat = " ";
                    dtpTimerStartSecond.Value = DateTime.FromOADate(0);
                    dtpTimerStartSecond.Text = string.Empty;
                }
                else
                {
                    // Non-zero counts use the same 1970 base as DeviceTime, e.g. 3600 gives
                    // 1970-01-01 01:00:00.
                    dtpTimerStartSecond.Value = new DateTime(1970, 1, 1).AddSeconds(deviceParam.TimerStartSecond);
                }
                // Same zero-means-blank rule for the stop time.
                if (deviceParam.TimerStopSecond == 0)
                {
                    dtpTimerStopSecond.CustomFormat = " ";
                    dtpTimerStopSecond.Value = DateTime.FromOADate(0);
                    dtpTimerStopSecond.Text = string.Empty;
                }
                else
                {
                    dtpTimerStopSecond.Value = new DateTime(1970, 1, 1).AddSeconds(deviceParam.TimerStopSecond);
                }

                // Unsubscribing here does not stop this body, which is already running.
                _Device.OnReceiveDeviceParam -= _Device_OnReceiveDeviceParam;

                // Both radio buttons are set explicitly, so the pair always matches UseF.
                rbTemUnitFahrenheit.Checked = deviceParam.UseF;
                rbTemUnitCelsius.Checked = !deviceParam.UseF;
                // Limits and calibrations are shown with one decimal, e.g. 255 shows as 255.0.
                txtTemUpperLimit.Text = deviceParam.TemUpperLimit.ToString("f1");
                txtTemLowerLimit.Text = deviceParam.TemLowerLimit.ToString("f1");
                txtHumUpperLimit.Text = deviceParam.HumUpperLimit.ToString("f1");
                txtHumLowerLimit.Text = deviceParam.HumLowerLimit.ToString("f1");
                txtTemCalibration.Text = deviceParam.TemCalibration.ToString("f1");
                txtHumCalibration.Text = deviceParam.HumCalibration.ToString("f1");
                // Hides the loading picture that btnRead_Click showed, since the chain ends here.
                pbLoading.Visible = false;
                // Stamped with the PC's time, in the same format as the device clock label.
                lbResultData.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ":" + Lan[Name, "ReadConfig", "Sucess"];

                // Compares the device time kept in Tag with the PC clock. A gap of 30 seconds or
                // more either way, e.g. device 10:00:00 against PC 10:00:45, offers a clock sync.
                var devicedt = System.Convert.ToDateTime(labDeviceDateTime.Tag);
                // The status handler set Tag earlier in the same chain, so this compares the
                // device time from this read rather than the ticking text.
                if (Math.Abs((devicedt - DateTime.Now).TotalSeconds) >= 30)
                {
                    // The question is asked inside the parameter handler, so with USBDevice's
                    // context the reader waits until it is answered.
                    if (MessageBox.Show(Lan["Global", "Msg", "NeedTimingConfirm"], Lan["Global", "Msg", "NeedTimingConfirmTitle"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Reuses the button handler with null arguments, which it never reads.
                        btnSetToCurrentDateTime_Click(null, null);
                    }
                }
            }));
        }

        private void FrmDeviceConfig_Load(object sender, EventArgs e)
        {
            // Holding Ctrl while the form opens unlocks the model box and shows the calibration
            // fields for this session.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                txtDeviceModel.ReadOnly = false;
                txtDeviceModel.BackColor = System.Drawing.SystemColors.Window;
                // Hidden or not, both calibration boxes are still parsed and written. While they
                // are hidden, the last value read or the designer default 0 goes to the device.
                lbTemCorrect.Visible = lbHumCorrect.Visible = txtTemCalibration.Visible = txtHumCalibration.Visible = true;
            }

            // Centers the loading picture on the form's outer size, e.g. form width 980 and
            // picture width 60 give Left 460.
            pbLoading.Left = (Width - pbLoading.Width) / 2;
            // Uses the outer height. For example, a form height of 458 and a picture height of 60
            // give Top 199.
            pbLoading.Top = (Height - pbLoading.Height) / 2;

            // Starts the read chain as soon as the form loads.
            btnRead_Click(sender, e);
        }
        /// <summary>
        /// The checks run in order and stop at the first failure, so only one message shows.
        /// Nothing is sent until the confirmation is answered Yes.
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            // The MAC box must hold exactly eight hex digits before anything is sent.
            if (!IsHexadecimal(txtDeviceMAC.Text))
            {
                // Refused when the MAC box does not hold exactly eight hex digits.
                MessageBox.Show(Lan[this.Name, "Msg", "MACError"]);
            }
            // The limits and calibrations are converted only after the clear, so text that is not
            // a number is refused here, before the device data is cleared.
            else if (new[] { txtTemUpperLimit, txtTemLowerLimit, txtHumUpperLimit, txtHumLowerLimit, txtTemCalibration, txtHumCalibration }.Any(t => !float.TryParse(t.Text, out _)))
            {
                // float.TryParse uses the current culture, as Convert.ToSingle does later, so the
                // check and the conversion accept the same text.
                MessageBox.Show(Lan[this.Name, "Msg", "NumberError"]);
            }
            else
            {
                // No is the default answer; Yes leads to ClearDeviceData, so the device data is
                // cleared before any setting is written.
                if (MessageBox.Show(Lan[this.Name, "Msg", "WriteParamConfirm"], Lan[this.Name, "Msg", "WriteParamConfirmTitle"], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                
                    // Removed before it is added, so a second Yes before the ack arrives does not
                    // subscribe it twice; the ack handler also removes itself on arrival.
                    _Device.OnReceiveClearAck -= new SELDANOR.USBLogger.Device.OnReceiveClearDeviceDataAckHandler(_Device_OnReceiveClearAck);
                    _Device.OnReceiveClearAck += new SELDANOR.USBLogger.Device.OnReceiveClearDeviceDataAckHandler(_Device_OnReceiveClearAck);
                    // If the command cannot be sent, USBDevice raises a false clear ack itself, so
                    // the failure message still shows.
                    _Device.ClearDeviceData();
                }
                
            }
            
        }
        /// <summary>
        /// Second step of a write. It runs once per clear ack, and the info and parameter writes go
        /// out only when the ack reports success.
        /// </summary>
        private void _Device_OnReceiveClearAck(object sender, bool res)
        {
            // Removing a new delegate for the same method and target detaches the one added in
            // btnWrite_Click.
            _Device.OnReceiveClearAck -= new SELDANOR.USBLogger.Device.OnReceiveClearDeviceDataAckHandler(_Device_OnReceiveClearAck);
            // Nothing is written unless the clear succeeded.
            if (res == true)
            {
                //设备参数更改
                _Device.OnReceiveSetDeviceParamAck -= _Device_OnReceiveSetDeviceParamAck;
                // Both ack handlers are attached before either write is sent, so neither ack can
                // arrive unhandled.
                _Device.OnReceiveSetDeviceParamAck += _Device_OnReceiveSetDeviceParamAck;
                _Device.OnReceiveSetDeviceInfoAck -= _Device_OnReceiveSetDeviceInfoAck;
                _Device.OnReceiveSetDeviceInfoAck += _Device_OnReceiveSetDeviceInfoAck;

                Model.DeviceInfo deviceInfo = new SELDANOR.USBLogger.Model.DeviceInfo();
                // Reads the boxes whose Tag names a DeviceInfo property: model, name and MAC.
                deviceInfo.GetFrom(this);
                // The MAC is rebuilt as on read, with the GetMac parts wrapped around characters 2
                // to 5. The eight-character check in btnWrite_Click guarantees that Substring has
                // enough text.
                int NodeId = MacOpt.GetNodeId(deviceInfo.MAC);
                string[] macParts = MacOpt.GetMac(NodeId);
                // For a MAC of 0A1B2C3D the middle 1B2C is kept, and the GetMac parts of its node
                // address go around it.
                deviceInfo.MAC = macParts[0] + deviceInfo.MAC.Substring(2, 4) + macParts[1];
                // WriteDeviceInfo fits the model into 9 ASCII bytes and the name into 44 UTF-8
                // bytes, and uses the last eight hex digits of the MAC.
                _Device.WriteDeviceInfo(deviceInfo);

                var deviceParam = new Model.DeviceParameter();
                // Fills the Tag-bound settings. The timers, limits, calibrations and unit are
                // overwritten below.
                deviceParam.GetFrom(this);

                // A blank picker (format set to a space) writes 0, meaning no timer. Otherwise the
                // value is seconds since 1970-01-01, truncated to int, e.g. 1970-01-02 00:00:00
                // gives 86400.
                deviceParam.TimerStartSecond = string.IsNullOrEmpty(dtpTimerStartSecond.Text.Trim()) ? 0 : (int)(dtpTimerStartSecond.Value - new DateTime(1970, 1, 1)).TotalSeconds;
                // Same blank-means-0 rule for the stop time.
                deviceParam.TimerStopSecond = string.IsNullOrEmpty(dtpTimerStopSecond.Text.Trim()) ? 0 : (int)(dtpTimerStopSecond.Value - new DateTime(1970, 1, 1)).TotalSeconds;

                // Limits and calibrations go to the device in tenths, so 25.5 typed becomes 255.
                // btnWrite_Click has checked that each box holds a number.
                deviceParam.TemLowerLimit = Convert.ToSingle(txtTemLowerLimit.Text) * 10;
                deviceParam.TemUpperLimit = Convert.ToSingle(txtTemUpperLimit.Text) * 10;
                deviceParam.HumLowerLimit = Convert.ToSingle(txtHumLowerLimit.Text) * 10;
                deviceParam.HumUpperLimit = Convert.ToSingle(txtHumUpperLimit.Text) * 10;

                deviceParam.TemCalibration = Convert.ToSingle(txtTemCalibration.Text) * 10;
                deviceParam.HumCalibration = Convert.ToSingle(txtHumCalibration.Text) * 10;
                // Taken from the radio button, not from a Tag-bound control.
                deviceParam.UseF = rbTemUnitFahrenheit.Checked;
                // Blocks the thread running this ack for 100 ms between the info write and the
                // parameter write.
                System.Threading.Thread.Sleep(100);
                // WriteDeviceParam rounds the tenths to whole numbers, so 25.56 typed goes out as
                // 256.
                _Device.WriteDeviceParam(deviceParam);
            }
            else
            {
                // The clear failed, so nothing is written.
                MessageBox.Show(Lan[this.Name, "ClearDeviceData", "Failed"]);
            }
        }
        /// <summary>
        /// First step of the read chain, called by Load and by the read button.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // Shown here and hidden only when the parameter reply ends the chain.
            pbLoading.Visible = true;
            // The -= before += keeps one status handler when the button is clicked again before
            // the reply arrives.
            _Device.OnReceiveDeviceStatus -= _Device_OnReceiveDeviceStatus;
            _Device.OnReceiveDeviceStatus += _Device_OnReceiveDeviceStatus;

            // Only the status is requested here; info and parameters follow from its handler.
            _Device.ReadDeviceStatus(0, 0);
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender">窗口</param>
        /// <param name="e">关闭事件</param>
        private void FrmDeviceConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the chain and ack handlers, so replies arriving after closing no longer
            // reach this form.
            _Device.OnReceiveDeviceInfo -= _Device_OnReceiveDeviceInfo;
            // Removing a handler that is not attached has no effect, so each of these is removed
            // whatever step a read or write has reached.
            _Device.OnReceiveDeviceParam -= _Device_OnReceiveDeviceParam;
            _Device.OnReceiveDeviceStatus -= _Device_OnReceiveDeviceStatus;
            _Device.OnReceiveTimmingAck -= _Device_OnReceiveTimmingAck;
            _Device.OnReceiveClearAck -= _Device_OnReceiveClearAck;
            _Device.OnReceiveSetDeviceInfoAck -= _Device_OnReceiveSetDeviceInfoAck;
            _Device.OnReceiveSetDeviceParamAck -= _Device_OnReceiveSetDeviceParamAck;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 设为当前按钮按下
        /// </summary>
        /// <param name="sender">窗口</param>
        /// <param name="e">按钮按下事件数据参数</param>
        private void btnSetToCurrentDateTime_Click(object sender, EventArgs e)
        {
            // Reached both from the button and from the drift prompt in the parameter handler.
            if (_Device != null)
            {
                // The -=/+= pair keeps one subscription when the button or the drift prompt fires
                // more than once.
                _Device.OnReceiveTimmingAck -= _Device_OnReceiveTimmingAck;
                _Device.OnReceiveTimmingAck += _Device_OnReceiveTimmingAck;
                // Timming sends the PC's current time. If the send fails it raises a false ack,
                // and the handler then shows the failure message.
                _Device.Timming();
            }
        }

        /// <summary>
        /// A tick at 23:59:59 moves the text to 00:00:00 of the next day.
        /// </summary>
        private void timerDeviceTime_Tick(object sender, EventArgs e)
        {
            // Parses the label's own text on each tick, so the label must always hold a date
            // DateTime.Parse accepts.
            DateTime dtime = DateTime.Parse(labDeviceDateTime.Text);
            labDeviceDateTime.Text = dtime.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void chkTimingStartStore_CheckedChanged(object sender, EventArgs e)
        {
            // Checking gives both pickers a visible format and the PC's current time. Unchecking
            // blanks them the same way a zero timer does, which the write and export paths turn
            // into 0.
            if (chkTimingStartStore.Checked)
            {
                // Both pickers get the same visible format and the same starting value.
                dtpTimerStopSecond.CustomFormat = dtpTimerStartSecond.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                dtpTimerStopSecond.Value = dtpTimerStartSecond.Value = DateTime.Now;
            }
            else
            {
                dtpTimerStopSecond.CustomFormat = dtpTimerStartSecond.CustomFormat = " ";
                dtpTimerStopSecond.Value = dtpTimerStartSecond.Value = DateTime.FromOADate(0);
                dtpTimerStopSecond.Text = dtpTimerStartSecond.Text = string.Empty;
            }
        }

        /// <summary>
        /// 判断字符串是否是十六进制字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>十六进制或者非十六进制</returns>
        private bool IsHexadecimal(string str)
        {
            // Accepts exactly eight hex digits in either case, e.g. 0a1B2c3D passes while 0A1B2C3
            // and 0A1B2C3G fail.
            if (string.IsNullOrEmpty(str)) return false;
            if (str.Length != 8) return false;
            // Length is checked first, so the regex only has to confirm that every character is a
            // hex digit.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"^[A-Fa-f0-9]+$");
        }
        
        private void txtNodeId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (character 8) get through; any other key is swallowed by
            // setting Handled.
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 测点地址改变，同时改变MAC后4位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNodeId_TextChanged(object sender, EventArgs e)
        {
            // Node addresses run from 1 to 65536 inclusive, and out-of-range text is replaced by
            // the nearest bound, e.g. 70000 becomes 65536.
            int maxNodeId = 65536;
            // Text out of range is clamped by writing the bound back into the box.
            int minNodeId = 1;
            // An empty box is skipped, so clearing it leaves the MAC unchanged.
            if (txtNodeId.Text != null && txtNodeId.Text != "")
            {


                // Setting Text raises this handler again. The nested call sees an in-range value
                // and rebuilds the MAC, then the outer call goes on with the clamped text.
                if (int.Parse(txtNodeId.Text) > maxNodeId)
                {
                    txtNodeId.Text = maxNodeId.ToString();
                }
                if (int.Parse(txtNodeId.Text) < minNodeId)
                {
                    txtNodeId.Text = minNodeId.ToString();
                }
                // Keeps characters 2 to 5 of the current MAC and swaps the GetMac parts around
                // them, so the MAC box needs at least six characters.
                string[] macParts = MacOpt.GetMac(int.Parse(txtNodeId.Text));
                // Runs on every text change, so typing 123 rebuilds the MAC for 1, 12 and 123 in
                // turn.
                txtDeviceMAC.Text = macParts[0] + txtDeviceMAC.Text.Substring(2, 4) + macParts[1];
            }
        }
        private void txtDeviceMAC_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 导出配置文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportConfig_Click(object sender, EventArgs e)
        {
            // The dialog suggests a default file name and lists only .xml files.
            SaveFileDialog Sf = new SaveFileDialog();
            Sf.Filter = "*.xml|*.xml";
            Sf.FileName = "配置文件";
            // Cancel leaves the form and any file as they were.
            if (Sf.ShowDialog() == DialogResult.OK)
            {
                SELDANOR.USBLogger.Model.DeviceParameter deviceParam = new SELDANOR.USBLogger.Model.DeviceParameter();
                // Same fill as the write path; timers, limits, calibrations and unit are
                // overwritten below.
                deviceParam.GetFrom(this);

                // Same blank-means-0 timer rule as the write path.
                deviceParam.TimerStartSecond = string.IsNullOrEmpty(dtpTimerStartSecond.Text.Trim()) ? 0 : (int)(dtpTimerStartSecond.Value - new DateTime(1970, 1, 1)).TotalSeconds;
                deviceParam.TimerStopSecond = string.IsNullOrEmpty(dtpTimerStopSecond.Text.Trim()) ? 0 : (int)(dtpTimerStopSecond.Value - new DateTime(1970, 1, 1)).TotalSeconds;

                // Unlike the write path, values are stored as typed, e.g. 25.5 stays 25.5 rather
                // than 255.
                deviceParam.TemLowerLimit = Convert.ToSingle(txtTemLowerLimit.Text);
                deviceParam.TemUpperLimit = Convert.ToSingle(txtTemUpperLimit.Text);
                deviceParam.HumLowerLimit = Convert.ToSingle(txtHumLowerLimit.Text);
                deviceParam.HumUpperLimit = Convert.ToSingle(txtHumUpperLimit.Text);
                // The calibration boxes are exported even while they are hidden.
                deviceParam.TemCalibration = Convert.ToSingle(txtTemCalibration.Text);
                deviceParam.HumCalibration = Convert.ToSingle(txtHumCalibration.Text);
                // UseF comes from the radio button, as on write.
                deviceParam.UseF = rbTemUnitFahrenheit.Checked;
                
                // Serialized as DeviceParameter, the same type the import deserializes, so an
                // exported file can be imported again.
                SELDANOR.USBLogger.Common.XMLSerializeOpt<SELDANOR.USBLogger.Model.DeviceParameter> opt = new SELDANOR.USBLogger.Common.XMLSerializeOpt<SELDANOR.USBLogger.Model.DeviceParameter>();
                // The success message shows only after Serialize returns for the chosen path.
                opt.Serialize(deviceParam,Sf.FileName);
                // The message text comes from the FrmMain language section.
                MessageBox.Show(Lan["FrmMain", "export", "ExportSuccess"]);
                
            }
        }

        /// <summary>
        /// 导入配置文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportConfig_Click(object sender, EventArgs e)
        {
            OpenFileDialog Of = new OpenFileDialog();
            Of.Filter = "*.xml|*.xml";
            Of.FileName = "配置文件";
            if (Of.ShowDialog() == DialogResult.OK)
            {
                SELDANOR.USBLogger.Common.XMLSerializeOpt<SELDANOR.USBLogger.Model.DeviceParameter> opt = new SELDANOR.USBLogger.Common.XMLSerializeOpt<SELDANOR.USBLogger.Model.DeviceParameter>();
                // Reads the file chosen in the dialog.
                SELDANOR.USBLogger.Model.DeviceParameter deviceParam = opt.Deserialize(Of.FileName);
                // A null result leaves the form unchanged.
                if (deviceParam != null)
                {
                    // The imported values change only the form; nothing reaches the device until
                    // the write button is used.
                    LoadParaData(deviceParam);
                }
            }
        }

        /// <summary>
        /// 加载参数到页面
        /// </summary>
        /// <param name="Param"></param>
        private void LoadParaData(Model.DeviceParameter Param)
        {
            // Applies a DeviceParameter the same way the parameter reply does, but without the
            // status text or the drift check.
            Param.SetTo(this);
            // A zero timer count blanks the picker, as in the parameter handler.
            if (Param.TimerStartSecond == 0)
            {
                dtpTimerStartSecond.CustomFormat = " ";
                dtpTimerStartSecond.Value = DateTime.FromOADate(0);
                dtpTimerStartSecond.Text = string.Empty;
            }
            else
            {
                // A non-zero count uses the 1970 base, so 60 gives one minute past the origin.
                dtpTimerStartSecond.Value = new DateTime(1970, 1, 1).AddSeconds(Param.TimerStartSecond);
            }
            if (Param.TimerStopSecond == 0)
            {
                dtpTimerStopSecond.CustomFormat = " ";
                dtpTimerStopSecond.Value = DateTime.FromOADate(0);
                dtpTimerStopSecond.Text = string.Empty;
            }
            else
            {
                dtpTimerStopSecond.Value = new DateTime(1970, 1, 1).AddSeconds(Param.TimerStopSecond);
            }

            // Also drops the parameter reply handler, so a read still in progress cannot overwrite
            // the imported values.
            _Device.OnReceiveDeviceParam -= _Device_OnReceiveDeviceParam;

            // Both radio buttons are set, so the unit follows the file.
            rbTemUnitFahrenheit.Checked = Param.UseF;
            rbTemUnitCelsius.Checked =  !Param.UseF;
            // Values appear with one decimal, exactly as stored in the file.
            txtTemUpperLimit.Text = Param.TemUpperLimit.ToString("f1");
            txtTemLowerLimit.Text = Param.TemLowerLimit.ToString("f1");
            txtHumUpperLimit.Text = Param.HumUpperLimit.ToString("f1");
            txtHumLowerLimit.Text = Param.HumLowerLimit.ToString("f1");
            txtTemCalibration.Text = Param.TemCalibration.ToString("f1");
            txtHumCalibration.Text = Param.HumCalibration.ToString("f1");
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns timerDeviceTime.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDeviceConfig));
            timerDeviceTime = new System.Windows.Forms.Timer(components);
            pbLoading = new System.Windows.Forms.PictureBox();
            gbTemUnit = new System.Windows.Forms.GroupBox();
            rbTemUnitFahrenheit = new System.Windows.Forms.RadioButton();
            rbTemUnitCelsius = new System.Windows.Forms.RadioButton();
            nudStartDelay = new System.Windows.Forms.NumericUpDown();
            groupBox2 = new System.Windows.Forms.GroupBox();
            chkTemUpperAlarm = new System.Windows.Forms.CheckBox();
            txtHumUpperLimit = new System.Windows.Forms.TextBox();
            lbTemLowerLimit = new System.Windows.Forms.Label();
            lbHumUpperLimit = new System.Windows.Forms.Label();
            txtTemLowerLimit = new System.Windows.Forms.TextBox();
            txtHumLowerLimit = new System.Windows.Forms.TextBox();
            lbTemUpperLimit = new System.Windows.Forms.Label();
            lbHumLowerLimit = new System.Windows.Forms.Label();
            txtTemUpperLimit = new System.Windows.Forms.TextBox();
            chkTemLowerAlarm = new System.Windows.Forms.CheckBox();
            chkHumLowerAlarm = new System.Windows.Forms.CheckBox();
            chkHumUpperAlarm = new System.Windows.Forms.CheckBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            chkTimingStartStore = new System.Windows.Forms.CheckBox();
            dtpTimerStopSecond = new System.Windows.Forms.DateTimePicker();
            dtpTimerStartSecond = new System.Windows.Forms.DateTimePicker();
            mtbReadSensorInterval = new System.Windows.Forms.MaskedTextBox();
            mtbShutScreenTime = new System.Windows.Forms.MaskedTextBox();
            mtbAlarmDelay = new System.Windows.Forms.MaskedTextBox();
            txtRecIntervalWaring = new System.Windows.Forms.MaskedTextBox();
            lbAlarmRecordInterval = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            lbMinute = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lbAlarmRecordIntervalUnit = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            chkWholeTimeRecord = new System.Windows.Forms.CheckBox();
            chkKeyToStopAlarm = new System.Windows.Forms.CheckBox();
            chkDisplayLowerLimit = new System.Windows.Forms.CheckBox();
            chkDisplayUpperLimit = new System.Windows.Forms.CheckBox();
            chkKeyToRestartAndSave = new System.Windows.Forms.CheckBox();
            chkBeepOnKey = new System.Windows.Forms.CheckBox();
            chkDisplayMinValue = new System.Windows.Forms.CheckBox();
            chkDisplayMaxValue = new System.Windows.Forms.CheckBox();
            chkDisplayRecordCount = new System.Windows.Forms.CheckBox();
            chkKeyToStopRecord = new System.Windows.Forms.CheckBox();
            chkKeyToShutdown = new System.Windows.Forms.CheckBox();
            lbUpdateTime = new System.Windows.Forms.Label();
            txtRecInterval = new System.Windows.Forms.MaskedTextBox();
            lbMAC = new System.Windows.Forms.Label();
            gbTimming = new System.Windows.Forms.GroupBox();
            btnSetToCurrentDateTime = new System.Windows.Forms.Button();
            labDeviceDateTime = new System.Windows.Forms.Label();
            txtDeviceMAC = new System.Windows.Forms.TextBox();
            lvDevName = new System.Windows.Forms.Label();
            txtDeviceName = new System.Windows.Forms.TextBox();
            txtHumCalibration = new System.Windows.Forms.TextBox();
            lbDevModelnumber = new System.Windows.Forms.Label();
            lbResultData = new System.Windows.Forms.Label();
            txtDeviceModel = new System.Windows.Forms.TextBox();
            txtTemCalibration = new System.Windows.Forms.TextBox();
            lbHumCorrect = new System.Windows.Forms.Label();
            lbShutScreenTime = new System.Windows.Forms.Label();
            lbTemCorrect = new System.Windows.Forms.Label();
            btnWrite = new System.Windows.Forms.Button();
            btnRead = new System.Windows.Forms.Button();
            lbTimerStopSecond = new System.Windows.Forms.Label();
            btnClose = new System.Windows.Forms.Button();
            lbTimerStartSecond = new System.Windows.Forms.Label();
            lbAlarmDelay = new System.Windows.Forms.Label();
            lbDelayStart = new System.Windows.Forms.Label();
            lbRecordInterval = new System.Windows.Forms.Label();
            lbRecordIntervalUnit = new System.Windows.Forms.Label();
            lbNodeId = new System.Windows.Forms.Label();
            txtNodeId = new System.Windows.Forms.TextBox();
            btnImportConfig = new System.Windows.Forms.Button();
            btnExportConfig = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(pbLoading)).BeginInit();
            gbTemUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nudStartDelay)).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            groupBox1.SuspendLayout();
            gbTimming.SuspendLayout();
            SuspendLayout();
            // 
            // timerDeviceTime
            // 
            timerDeviceTime.Interval = 1000;
            timerDeviceTime.Tick += new System.EventHandler(timerDeviceTime_Tick);
            // 
            // pbLoading
            // 
            pbLoading.Image = SELDANOR.USBLogger.Properties.Resources.loading;
            pbLoading.Location = new System.Drawing.Point(439, 171);
            pbLoading.Name = "pbLoading";
            pbLoading.Size = new System.Drawing.Size(60, 60);
            pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pbLoading.TabIndex = 123;
            pbLoading.TabStop = false;
            pbLoading.Visible = false;
            // 
            // gbTemUnit
            // 
            gbTemUnit.Controls.Add(rbTemUnitFahrenheit);
            gbTemUnit.Controls.Add(rbTemUnitCelsius);
            gbTemUnit.Location = new System.Drawing.Point(325, 121);
            gbTemUnit.Name = "gbTemUnit";
            gbTemUnit.Size = new System.Drawing.Size(174, 66);
            gbTemUnit.TabIndex = 122;
            gbTemUnit.TabStop = false;
            gbTemUnit.Text = "温度单位";
            // 
            // rbTemUnitFahrenheit
            // 
            rbTemUnitFahrenheit.AutoSize = true;
            rbTemUnitFahrenheit.Location = new System.Drawing.Point(16, 37);
            rbTemUnitFahrenheit.Name = "rbTemUnitFahrenheit";
            rbTemUnitFahrenheit.Size = new System.Drawing.Size(59, 16);
            rbTemUnitFahrenheit.TabIndex = 0;
            rbTemUnitFahrenheit.TabStop = true;
            rbTemUnitFahrenheit.Text = "华氏度";
            rbTemUnitFahrenheit.UseVisualStyleBackColor = true;
            // 
            // rbTemUnitCelsius
            // 
            rbTemUnitCelsius.AutoSize = true;
            rbTemUnitCelsius.Location = new System.Drawing.Point(16, 20);
            rbTemUnitCelsius.Name = "rbTemUnitCelsius";
            rbTemUnitCelsius.Size = new System.Drawing.Size(59, 16);
            rbTemUnitCelsius.TabIndex = 0;
            rbTemUnitCelsius.TabStop = true;
            rbTemUnitCelsius.Text = "摄氏度";
            rbTemUnitCelsius.UseVisualStyleBackColor = true;
            // 
            // nudStartDelay
            // 
            nudStartDelay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            nudStartDelay.Location = new System.Drawing.Point(202, 206);
            nudStartDelay.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            nudStartDelay.Name = "nudStartDelay";
            nudStartDelay.Size = new System.Drawing.Size(71, 21);
            nudStartDelay.TabIndex = 121;
            nudStartDelay.Tag = "StartDelay";
            nudStartDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(chkTemUpperAlarm);
            groupBox2.Controls.Add(txtHumUpperLimit);
            groupBox2.Controls.Add(lbTemLowerLimit);
            groupBox2.Controls.Add(lbHumUpperLimit);
            groupBox2.Controls.Add(txtTemLowerLimit);
            groupBox2.Controls.Add(txtHumLowerLimit);
            groupBox2.Controls.Add(lbTemUpperLimit);
            groupBox2.Controls.Add(lbHumLowerLimit);
            groupBox2.Controls.Add(txtTemUpperLimit);
            groupBox2.Controls.Add(chkTemLowerAlarm);
            groupBox2.Controls.Add(chkHumLowerAlarm);
            groupBox2.Controls.Add(chkHumUpperAlarm);
            groupBox2.Location = new System.Drawing.Point(505, 195);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(419, 127);
            groupBox2.TabIndex = 120;
            groupBox2.TabStop = false;
            // 
            // chkTemUpperAlarm
            // 
            chkTemUpperAlarm.AutoSize = true;
            chkTemUpperAlarm.Location = new System.Drawing.Point(271, 15);
            chkTemUpperAlarm.Name = "chkTemUpperAlarm";
            chkTemUpperAlarm.Size = new System.Drawing.Size(108, 16);
            chkTemUpperAlarm.TabIndex = 100;
            chkTemUpperAlarm.Tag = "TemUpperAlarm";
            chkTemUpperAlarm.Text = "温度超上限报警";
            chkTemUpperAlarm.UseVisualStyleBackColor = true;
            chkTemUpperAlarm.Visible = false;
            // 
            // txtHumUpperLimit
            // 
            txtHumUpperLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtHumUpperLimit.Location = new System.Drawing.Point(194, 65);
            txtHumUpperLimit.Name = "txtHumUpperLimit";
            txtHumUpperLimit.Size = new System.Drawing.Size(71, 21);
            txtHumUpperLimit.TabIndex = 94;
            txtHumUpperLimit.Tag = "";
            txtHumUpperLimit.Text = "80";
            txtHumUpperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbTemLowerLimit
            // 
            lbTemLowerLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbTemLowerLimit.Location = new System.Drawing.Point(7, 43);
            lbTemLowerLimit.Name = "lbTemLowerLimit";
            lbTemLowerLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbTemLowerLimit.Size = new System.Drawing.Size(180, 16);
            lbTemLowerLimit.TabIndex = 93;
            lbTemLowerLimit.Text = "温度下限";
            lbTemLowerLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHumUpperLimit
            // 
            lbHumUpperLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbHumUpperLimit.Location = new System.Drawing.Point(7, 69);
            lbHumUpperLimit.Name = "lbHumUpperLimit";
            lbHumUpperLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbHumUpperLimit.Size = new System.Drawing.Size(180, 16);
            lbHumUpperLimit.TabIndex = 97;
            lbHumUpperLimit.Text = "湿度上限";
            lbHumUpperLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTemLowerLimit
            // 
            txtTemLowerLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtTemLowerLimit.Location = new System.Drawing.Point(194, 39);
            txtTemLowerLimit.Name = "txtTemLowerLimit";
            txtTemLowerLimit.Size = new System.Drawing.Size(71, 21);
            txtTemLowerLimit.TabIndex = 90;
            txtTemLowerLimit.Tag = "";
            txtTemLowerLimit.Text = "20";
            txtTemLowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtHumLowerLimit
            // 
            txtHumLowerLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtHumLowerLimit.Location = new System.Drawing.Point(194, 91);
            txtHumLowerLimit.Name = "txtHumLowerLimit";
            txtHumLowerLimit.Size = new System.Drawing.Size(71, 21);
            txtHumLowerLimit.TabIndex = 98;
            txtHumLowerLimit.Tag = "";
            txtHumLowerLimit.Text = "30";
            txtHumLowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbTemUpperLimit
            // 
            lbTemUpperLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbTemUpperLimit.Location = new System.Drawing.Point(7, 17);
            lbTemUpperLimit.Name = "lbTemUpperLimit";
            lbTemUpperLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbTemUpperLimit.Size = new System.Drawing.Size(180, 16);
            lbTemUpperLimit.TabIndex = 85;
            lbTemUpperLimit.Text = "温度上限";
            lbTemUpperLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHumLowerLimit
            // 
            lbHumLowerLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbHumLowerLimit.Location = new System.Drawing.Point(7, 95);
            lbHumLowerLimit.Name = "lbHumLowerLimit";
            lbHumLowerLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbHumLowerLimit.Size = new System.Drawing.Size(180, 16);
            lbHumLowerLimit.TabIndex = 99;
            lbHumLowerLimit.Text = "湿度下限";
            lbHumLowerLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTemUpperLimit
            // 
            txtTemUpperLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtTemUpperLimit.Location = new System.Drawing.Point(194, 13);
            txtTemUpperLimit.Name = "txtTemUpperLimit";
            txtTemUpperLimit.Size = new System.Drawing.Size(71, 21);
            txtTemUpperLimit.TabIndex = 82;
            txtTemUpperLimit.Tag = "";
            txtTemUpperLimit.Text = "30";
            txtTemUpperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkTemLowerAlarm
            // 
            chkTemLowerAlarm.AutoSize = true;
            chkTemLowerAlarm.Location = new System.Drawing.Point(271, 41);
            chkTemLowerAlarm.Name = "chkTemLowerAlarm";
            chkTemLowerAlarm.Size = new System.Drawing.Size(108, 16);
            chkTemLowerAlarm.TabIndex = 100;
            chkTemLowerAlarm.Tag = "TemLowerAlarm";
            chkTemLowerAlarm.Text = "温度超下限报警";
            chkTemLowerAlarm.UseVisualStyleBackColor = true;
            chkTemLowerAlarm.Visible = false;
            // 
            // chkHumLowerAlarm
            // 
            chkHumLowerAlarm.AutoSize = true;
            chkHumLowerAlarm.Location = new System.Drawing.Point(271, 93);
            chkHumLowerAlarm.Name = "chkHumLowerAlarm";
            chkHumLowerAlarm.Size = new System.Drawing.Size(108, 16);
            chkHumLowerAlarm.TabIndex = 101;
            chkHumLowerAlarm.Tag = "HumLowerAlarm";
            chkHumLowerAlarm.Text = "湿度超下限报警";
            chkHumLowerAlarm.UseVisualStyleBackColor = true;
            chkHumLowerAlarm.Visible = false;
            // 
            // chkHumUpperAlarm
            // 
            chkHumUpperAlarm.AutoSize = true;
            chkHumUpperAlarm.Location = new System.Drawing.Point(271, 67);
            chkHumUpperAlarm.Name = "chkHumUpperAlarm";
            chkHumUpperAlarm.Size = new System.Drawing.Size(108, 16);
            chkHumUpperAlarm.TabIndex = 101;
            chkHumUpperAlarm.Tag = "HumUpperAlarm";
            chkHumUpperAlarm.Text = "湿度超上限报警";
            chkHumUpperAlarm.UseVisualStyleBackColor = true;
            chkHumUpperAlarm.Visible = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = SELDANOR.USBLogger.Properties.Resources.join;
            pictureBox1.Location = new System.Drawing.Point(352, 289);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(16, 32);
            pictureBox1.TabIndex = 119;
            pictureBox1.TabStop = false;
            // 
            // chkTimingStartStore
            // 
            chkTimingStartStore.AutoSize = true;
            chkTimingStartStore.Location = new System.Drawing.Point(371, 297);
            chkTimingStartStore.Name = "chkTimingStartStore";
            chkTimingStartStore.Size = new System.Drawing.Size(96, 16);
            chkTimingStartStore.TabIndex = 83;
            chkTimingStartStore.Tag = "TimingStartStore";
            chkTimingStartStore.Text = "定时启动存储";
            chkTimingStartStore.UseVisualStyleBackColor = true;
            chkTimingStartStore.CheckedChanged += new System.EventHandler(chkTimingStartStore_CheckedChanged);
            // 
            // dtpTimerStopSecond
            // 
            dtpTimerStopSecond.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dtpTimerStopSecond.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpTimerStopSecond.Location = new System.Drawing.Point(196, 309);
            dtpTimerStopSecond.Name = "dtpTimerStopSecond";
            dtpTimerStopSecond.Size = new System.Drawing.Size(156, 21);
            dtpTimerStopSecond.TabIndex = 118;
            dtpTimerStopSecond.Tag = "";
            // 
            // dtpTimerStartSecond
            // 
            dtpTimerStartSecond.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dtpTimerStartSecond.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpTimerStartSecond.Location = new System.Drawing.Point(198, 283);
            dtpTimerStartSecond.Name = "dtpTimerStartSecond";
            dtpTimerStartSecond.Size = new System.Drawing.Size(154, 21);
            dtpTimerStartSecond.TabIndex = 118;
            dtpTimerStartSecond.Tag = "";
            // 
            // mtbReadSensorInterval
            // 
            mtbReadSensorInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            mtbReadSensorInterval.Location = new System.Drawing.Point(201, 257);
            mtbReadSensorInterval.Mask = "99:99:99";
            mtbReadSensorInterval.Name = "mtbReadSensorInterval";
            mtbReadSensorInterval.PromptChar = '0';
            mtbReadSensorInterval.Size = new System.Drawing.Size(71, 21);
            mtbReadSensorInterval.TabIndex = 117;
            mtbReadSensorInterval.Tag = "ReadSensorIntervalText";
            mtbReadSensorInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            mtbReadSensorInterval.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // mtbShutScreenTime
            // 
            mtbShutScreenTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            mtbShutScreenTime.Location = new System.Drawing.Point(202, 231);
            mtbShutScreenTime.Mask = "99:99:99";
            mtbShutScreenTime.Name = "mtbShutScreenTime";
            mtbShutScreenTime.PromptChar = '0';
            mtbShutScreenTime.Size = new System.Drawing.Size(71, 21);
            mtbShutScreenTime.TabIndex = 117;
            mtbShutScreenTime.Tag = "ShutScreenTimeText";
            mtbShutScreenTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            mtbShutScreenTime.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // mtbAlarmDelay
            // 
            mtbAlarmDelay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            mtbAlarmDelay.Location = new System.Drawing.Point(202, 179);
            mtbAlarmDelay.Mask = "99:99:99";
            mtbAlarmDelay.Name = "mtbAlarmDelay";
            mtbAlarmDelay.PromptChar = '0';
            mtbAlarmDelay.Size = new System.Drawing.Size(71, 21);
            mtbAlarmDelay.TabIndex = 117;
            mtbAlarmDelay.Tag = "AlarmDelayText";
            mtbAlarmDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            mtbAlarmDelay.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // txtRecIntervalWaring
            // 
            txtRecIntervalWaring.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtRecIntervalWaring.Location = new System.Drawing.Point(202, 153);
            txtRecIntervalWaring.Mask = "99:99:99";
            txtRecIntervalWaring.Name = "txtRecIntervalWaring";
            txtRecIntervalWaring.PromptChar = '0';
            txtRecIntervalWaring.Size = new System.Drawing.Size(71, 21);
            txtRecIntervalWaring.TabIndex = 117;
            txtRecIntervalWaring.Tag = "AlarmRecordIntervalText";
            txtRecIntervalWaring.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtRecIntervalWaring.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // lbAlarmRecordInterval
            // 
            lbAlarmRecordInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbAlarmRecordInterval.Location = new System.Drawing.Point(15, 157);
            lbAlarmRecordInterval.Name = "lbAlarmRecordInterval";
            lbAlarmRecordInterval.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbAlarmRecordInterval.Size = new System.Drawing.Size(180, 16);
            lbAlarmRecordInterval.TabIndex = 115;
            lbAlarmRecordInterval.Text = "报警记录间隔";
            lbAlarmRecordInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(279, 261);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(35, 12);
            label3.TabIndex = 116;
            label3.Text = "H:M:S";
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(277, 235);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(35, 12);
            label4.TabIndex = 116;
            label4.Text = "H:M:S";
            // 
            // lbMinute
            // 
            lbMinute.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbMinute.AutoSize = true;
            lbMinute.Location = new System.Drawing.Point(277, 209);
            lbMinute.Name = "lbMinute";
            lbMinute.Size = new System.Drawing.Size(29, 12);
            lbMinute.TabIndex = 116;
            lbMinute.Text = "分钟";
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(279, 183);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 12);
            label1.TabIndex = 116;
            label1.Text = "H:M:S";
            // 
            // lbAlarmRecordIntervalUnit
            // 
            lbAlarmRecordIntervalUnit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbAlarmRecordIntervalUnit.AutoSize = true;
            lbAlarmRecordIntervalUnit.Location = new System.Drawing.Point(279, 157);
            lbAlarmRecordIntervalUnit.Name = "lbAlarmRecordIntervalUnit";
            lbAlarmRecordIntervalUnit.Size = new System.Drawing.Size(35, 12);
            lbAlarmRecordIntervalUnit.TabIndex = 116;
            lbAlarmRecordIntervalUnit.Text = "H:M:S";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(chkWholeTimeRecord);
            groupBox1.Controls.Add(chkKeyToStopAlarm);
            groupBox1.Controls.Add(chkDisplayLowerLimit);
            groupBox1.Controls.Add(chkDisplayUpperLimit);
            groupBox1.Controls.Add(chkKeyToRestartAndSave);
            groupBox1.Controls.Add(chkBeepOnKey);
            groupBox1.Controls.Add(chkDisplayMinValue);
            groupBox1.Controls.Add(chkDisplayMaxValue);
            groupBox1.Controls.Add(chkDisplayRecordCount);
            groupBox1.Controls.Add(chkKeyToStopRecord);
            groupBox1.Controls.Add(chkKeyToShutdown);
            groupBox1.Location = new System.Drawing.Point(510, 63);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(419, 120);
            groupBox1.TabIndex = 112;
            groupBox1.TabStop = false;
            // 
            // chkWholeTimeRecord
            // 
            chkWholeTimeRecord.AutoSize = true;
            chkWholeTimeRecord.Location = new System.Drawing.Point(12, 265);
            chkWholeTimeRecord.Name = "chkWholeTimeRecord";
            chkWholeTimeRecord.Size = new System.Drawing.Size(72, 16);
            chkWholeTimeRecord.TabIndex = 83;
            chkWholeTimeRecord.Tag = "WholeTimeRecord";
            chkWholeTimeRecord.Text = "整点记录";
            chkWholeTimeRecord.UseVisualStyleBackColor = true;
            chkWholeTimeRecord.Visible = false;
            // 
            // chkKeyToStopAlarm
            // 
            chkKeyToStopAlarm.AutoSize = true;
            chkKeyToStopAlarm.Location = new System.Drawing.Point(12, 42);
            chkKeyToStopAlarm.Name = "chkKeyToStopAlarm";
            chkKeyToStopAlarm.Size = new System.Drawing.Size(120, 16);
            chkKeyToStopAlarm.TabIndex = 81;
            chkKeyToStopAlarm.Tag = "KeyToStopAlarm";
            chkKeyToStopAlarm.Text = "允许按键停止报警";
            chkKeyToStopAlarm.UseVisualStyleBackColor = true;
            // 
            // chkDisplayLowerLimit
            // 
            chkDisplayLowerLimit.AutoSize = true;
            chkDisplayLowerLimit.Location = new System.Drawing.Point(12, 221);
            chkDisplayLowerLimit.Name = "chkDisplayLowerLimit";
            chkDisplayLowerLimit.Size = new System.Drawing.Size(168, 16);
            chkDisplayLowerLimit.TabIndex = 78;
            chkDisplayLowerLimit.Tag = "DisplayLowerLimit";
            chkDisplayLowerLimit.Text = "允许显示温湿度下限值画面";
            chkDisplayLowerLimit.UseVisualStyleBackColor = true;
            chkDisplayLowerLimit.Visible = false;
            // 
            // chkDisplayUpperLimit
            // 
            chkDisplayUpperLimit.AutoSize = true;
            chkDisplayUpperLimit.Location = new System.Drawing.Point(12, 199);
            chkDisplayUpperLimit.Name = "chkDisplayUpperLimit";
            chkDisplayUpperLimit.Size = new System.Drawing.Size(168, 16);
            chkDisplayUpperLimit.TabIndex = 77;
            chkDisplayUpperLimit.Tag = "DisplayUpperLimit";
            chkDisplayUpperLimit.Text = "允许显示温湿度上限值画面";
            chkDisplayUpperLimit.UseVisualStyleBackColor = true;
            chkDisplayUpperLimit.Visible = false;
            // 
            // chkKeyToRestartAndSave
            // 
            chkKeyToRestartAndSave.AutoSize = true;
            chkKeyToRestartAndSave.Location = new System.Drawing.Point(12, 84);
            chkKeyToRestartAndSave.Name = "chkKeyToRestartAndSave";
            chkKeyToRestartAndSave.Size = new System.Drawing.Size(120, 16);
            chkKeyToRestartAndSave.TabIndex = 72;
            chkKeyToRestartAndSave.Tag = "KeyToRestartAndSave";
            chkKeyToRestartAndSave.Text = "允许按键二次启动";
            chkKeyToRestartAndSave.UseVisualStyleBackColor = true;
            // 
            // chkBeepOnKey
            // 
            chkBeepOnKey.AutoSize = true;
            chkBeepOnKey.Location = new System.Drawing.Point(12, 64);
            chkBeepOnKey.Name = "chkBeepOnKey";
            chkBeepOnKey.Size = new System.Drawing.Size(96, 16);
            chkBeepOnKey.TabIndex = 72;
            chkBeepOnKey.Tag = "BeepOnKey";
            chkBeepOnKey.Text = "允许按键发声";
            chkBeepOnKey.UseVisualStyleBackColor = true;
            // 
            // chkDisplayMinValue
            // 
            chkDisplayMinValue.AutoSize = true;
            chkDisplayMinValue.Location = new System.Drawing.Point(12, 177);
            chkDisplayMinValue.Name = "chkDisplayMinValue";
            chkDisplayMinValue.Size = new System.Drawing.Size(168, 16);
            chkDisplayMinValue.TabIndex = 65;
            chkDisplayMinValue.Tag = "DisplayMinValue";
            chkDisplayMinValue.Text = "允许显示温湿度最小值画面";
            chkDisplayMinValue.UseVisualStyleBackColor = true;
            chkDisplayMinValue.Visible = false;
            // 
            // chkDisplayMaxValue
            // 
            chkDisplayMaxValue.AutoSize = true;
            chkDisplayMaxValue.Location = new System.Drawing.Point(12, 155);
            chkDisplayMaxValue.Name = "chkDisplayMaxValue";
            chkDisplayMaxValue.Size = new System.Drawing.Size(168, 16);
            chkDisplayMaxValue.TabIndex = 64;
            chkDisplayMaxValue.Tag = "DisplayMaxValue";
            chkDisplayMaxValue.Text = "允许显示温湿度最大值画面";
            chkDisplayMaxValue.UseVisualStyleBackColor = true;
            chkDisplayMaxValue.Visible = false;
            // 
            // chkDisplayRecordCount
            // 
            chkDisplayRecordCount.AutoSize = true;
            chkDisplayRecordCount.Location = new System.Drawing.Point(12, 133);
            chkDisplayRecordCount.Name = "chkDisplayRecordCount";
            chkDisplayRecordCount.Size = new System.Drawing.Size(144, 16);
            chkDisplayRecordCount.TabIndex = 61;
            chkDisplayRecordCount.Tag = "DisplayRecordCount";
            chkDisplayRecordCount.Text = "允许显示记录数量画面";
            chkDisplayRecordCount.UseVisualStyleBackColor = true;
            chkDisplayRecordCount.Visible = false;
            // 
            // chkKeyToStopRecord
            // 
            chkKeyToStopRecord.AutoSize = true;
            chkKeyToStopRecord.Location = new System.Drawing.Point(12, 20);
            chkKeyToStopRecord.Name = "chkKeyToStopRecord";
            chkKeyToStopRecord.Size = new System.Drawing.Size(120, 16);
            chkKeyToStopRecord.TabIndex = 74;
            chkKeyToStopRecord.Tag = "KeyToStopRecord";
            chkKeyToStopRecord.Text = "允许按键停止记录";
            chkKeyToStopRecord.UseVisualStyleBackColor = true;
            // 
            // chkKeyToShutdown
            // 
            chkKeyToShutdown.AutoSize = true;
            chkKeyToShutdown.Location = new System.Drawing.Point(12, 245);
            chkKeyToShutdown.Name = "chkKeyToShutdown";
            chkKeyToShutdown.Size = new System.Drawing.Size(96, 16);
            chkKeyToShutdown.TabIndex = 102;
            chkKeyToShutdown.Tag = "KeyToShutdown";
            chkKeyToShutdown.Text = "允许按键关机";
            chkKeyToShutdown.UseVisualStyleBackColor = true;
            chkKeyToShutdown.Visible = false;
            // 
            // lbUpdateTime
            // 
            lbUpdateTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbUpdateTime.Location = new System.Drawing.Point(15, 261);
            lbUpdateTime.Name = "lbUpdateTime";
            lbUpdateTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbUpdateTime.Size = new System.Drawing.Size(180, 16);
            lbUpdateTime.TabIndex = 111;
            lbUpdateTime.Text = "测量更新时间";
            lbUpdateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRecInterval
            // 
            txtRecInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtRecInterval.Location = new System.Drawing.Point(202, 127);
            txtRecInterval.Mask = "99:99:99";
            txtRecInterval.Name = "txtRecInterval";
            txtRecInterval.PromptChar = '0';
            txtRecInterval.Size = new System.Drawing.Size(71, 21);
            txtRecInterval.TabIndex = 108;
            txtRecInterval.Tag = "NormalRecordIntervalText";
            txtRecInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtRecInterval.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // lbMAC
            // 
            lbMAC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbMAC.Location = new System.Drawing.Point(151, 343);
            lbMAC.Name = "lbMAC";
            lbMAC.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbMAC.Size = new System.Drawing.Size(37, 16);
            lbMAC.TabIndex = 91;
            lbMAC.Text = "MAC";
            lbMAC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbMAC.Visible = false;
            // 
            // gbTimming
            // 
            gbTimming.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            gbTimming.Controls.Add(btnSetToCurrentDateTime);
            gbTimming.Controls.Add(labDeviceDateTime);
            gbTimming.Location = new System.Drawing.Point(510, 6);
            gbTimming.Name = "gbTimming";
            gbTimming.Size = new System.Drawing.Size(419, 54);
            gbTimming.TabIndex = 71;
            gbTimming.TabStop = false;
            gbTimming.Text = "设备时间";
            // 
            // btnSetToCurrentDateTime
            // 
            btnSetToCurrentDateTime.Location = new System.Drawing.Point(191, 16);
            btnSetToCurrentDateTime.Name = "btnSetToCurrentDateTime";
            btnSetToCurrentDateTime.Size = new System.Drawing.Size(222, 31);
            btnSetToCurrentDateTime.TabIndex = 25;
            btnSetToCurrentDateTime.Text = "设为当前";
            btnSetToCurrentDateTime.UseVisualStyleBackColor = true;
            btnSetToCurrentDateTime.Click += new System.EventHandler(btnSetToCurrentDateTime_Click);
            // 
            // labDeviceDateTime
            // 
            labDeviceDateTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            labDeviceDateTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            labDeviceDateTime.Location = new System.Drawing.Point(3, 16);
            labDeviceDateTime.Name = "labDeviceDateTime";
            labDeviceDateTime.Size = new System.Drawing.Size(182, 31);
            labDeviceDateTime.TabIndex = 0;
            labDeviceDateTime.Text = "2016-01-02 07:54:07";
            labDeviceDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDeviceMAC
            // 
            txtDeviceMAC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtDeviceMAC.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtDeviceMAC.Location = new System.Drawing.Point(195, 339);
            txtDeviceMAC.Name = "txtDeviceMAC";
            txtDeviceMAC.ReadOnly = true;
            txtDeviceMAC.Size = new System.Drawing.Size(203, 21);
            txtDeviceMAC.TabIndex = 87;
            txtDeviceMAC.Tag = "MAC";
            txtDeviceMAC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtDeviceMAC.Visible = false;
            txtDeviceMAC.TextChanged += new System.EventHandler(txtDeviceMAC_TextChanged);
            // 
            // lvDevName
            // 
            lvDevName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lvDevName.Location = new System.Drawing.Point(15, 49);
            lvDevName.Name = "lvDevName";
            lvDevName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lvDevName.Size = new System.Drawing.Size(180, 16);
            lvDevName.TabIndex = 86;
            lvDevName.Text = "设备名称";
            lvDevName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDeviceName
            // 
            txtDeviceName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtDeviceName.Location = new System.Drawing.Point(202, 45);
            txtDeviceName.Name = "txtDeviceName";
            txtDeviceName.Size = new System.Drawing.Size(203, 21);
            txtDeviceName.TabIndex = 83;
            txtDeviceName.Tag = "DeviceName";
            txtDeviceName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtHumCalibration
            // 
            txtHumCalibration.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtHumCalibration.Location = new System.Drawing.Point(845, 326);
            txtHumCalibration.Name = "txtHumCalibration";
            txtHumCalibration.Size = new System.Drawing.Size(71, 21);
            txtHumCalibration.TabIndex = 75;
            txtHumCalibration.Tag = "";
            txtHumCalibration.Text = "0";
            txtHumCalibration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            txtHumCalibration.Visible = false;
            // 
            // lbDevModelnumber
            // 
            lbDevModelnumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbDevModelnumber.Location = new System.Drawing.Point(15, 15);
            lbDevModelnumber.Name = "lbDevModelnumber";
            lbDevModelnumber.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbDevModelnumber.Size = new System.Drawing.Size(180, 16);
            lbDevModelnumber.TabIndex = 79;
            lbDevModelnumber.Text = "设备型号";
            lbDevModelnumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbResultData
            // 
            lbResultData.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lbResultData.BackColor = System.Drawing.SystemColors.Control;
            lbResultData.Location = new System.Drawing.Point(15, 385);
            lbResultData.Name = "lbResultData";
            lbResultData.Size = new System.Drawing.Size(390, 20);
            lbResultData.TabIndex = 88;
            lbResultData.Text = "返回值:";
            lbResultData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDeviceModel
            // 
            txtDeviceModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtDeviceModel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtDeviceModel.Location = new System.Drawing.Point(202, 11);
            txtDeviceModel.Name = "txtDeviceModel";
            txtDeviceModel.ReadOnly = true;
            txtDeviceModel.Size = new System.Drawing.Size(203, 21);
            txtDeviceModel.TabIndex = 76;
            txtDeviceModel.Tag = "DeviceModel";
            txtDeviceModel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTemCalibration
            // 
            txtTemCalibration.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtTemCalibration.Location = new System.Drawing.Point(697, 325);
            txtTemCalibration.Name = "txtTemCalibration";
            txtTemCalibration.Size = new System.Drawing.Size(71, 21);
            txtTemCalibration.TabIndex = 74;
            txtTemCalibration.Tag = "";
            txtTemCalibration.Text = "0";
            txtTemCalibration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            txtTemCalibration.Visible = false;
            // 
            // lbHumCorrect
            // 
            lbHumCorrect.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbHumCorrect.Location = new System.Drawing.Point(780, 329);
            lbHumCorrect.Name = "lbHumCorrect";
            lbHumCorrect.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbHumCorrect.Size = new System.Drawing.Size(58, 16);
            lbHumCorrect.TabIndex = 73;
            lbHumCorrect.Text = "湿度修正";
            lbHumCorrect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbHumCorrect.Visible = false;
            // 
            // lbShutScreenTime
            // 
            lbShutScreenTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbShutScreenTime.Location = new System.Drawing.Point(15, 235);
            lbShutScreenTime.Name = "lbShutScreenTime";
            lbShutScreenTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbShutScreenTime.Size = new System.Drawing.Size(180, 16);
            lbShutScreenTime.TabIndex = 106;
            lbShutScreenTime.Text = "屏显时间";
            lbShutScreenTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTemCorrect
            // 
            lbTemCorrect.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbTemCorrect.Location = new System.Drawing.Point(632, 329);
            lbTemCorrect.Name = "lbTemCorrect";
            lbTemCorrect.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbTemCorrect.Size = new System.Drawing.Size(58, 16);
            lbTemCorrect.TabIndex = 72;
            lbTemCorrect.Text = "温度修正";
            lbTemCorrect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbTemCorrect.Visible = false;
            // 
            // btnWrite
            // 
            btnWrite.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnWrite.Location = new System.Drawing.Point(580, 369);
            btnWrite.Name = "btnWrite";
            btnWrite.Size = new System.Drawing.Size(100, 40);
            btnWrite.TabIndex = 81;
            btnWrite.Text = "写入设备";
            btnWrite.UseVisualStyleBackColor = true;
            btnWrite.Click += new System.EventHandler(btnWrite_Click);
            // 
            // btnRead
            // 
            btnRead.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnRead.Location = new System.Drawing.Point(455, 369);
            btnRead.Name = "btnRead";
            btnRead.Size = new System.Drawing.Size(100, 40);
            btnRead.TabIndex = 84;
            btnRead.Text = "读取设备";
            btnRead.UseVisualStyleBackColor = true;
            btnRead.Click += new System.EventHandler(btnRead_Click);
            // 
            // lbTimerStopSecond
            // 
            lbTimerStopSecond.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbTimerStopSecond.Location = new System.Drawing.Point(15, 313);
            lbTimerStopSecond.Name = "lbTimerStopSecond";
            lbTimerStopSecond.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbTimerStopSecond.Size = new System.Drawing.Size(180, 16);
            lbTimerStopSecond.TabIndex = 105;
            lbTimerStopSecond.Text = "定时停止";
            lbTimerStopSecond.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnClose.Location = new System.Drawing.Point(457, 332);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(42, 23);
            btnClose.TabIndex = 78;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Visible = false;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // lbTimerStartSecond
            // 
            lbTimerStartSecond.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbTimerStartSecond.Location = new System.Drawing.Point(15, 287);
            lbTimerStartSecond.Name = "lbTimerStartSecond";
            lbTimerStartSecond.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbTimerStartSecond.Size = new System.Drawing.Size(180, 16);
            lbTimerStartSecond.TabIndex = 105;
            lbTimerStartSecond.Text = "定时启动";
            lbTimerStartSecond.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAlarmDelay
            // 
            lbAlarmDelay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbAlarmDelay.Location = new System.Drawing.Point(17, 183);
            lbAlarmDelay.Name = "lbAlarmDelay";
            lbAlarmDelay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbAlarmDelay.Size = new System.Drawing.Size(180, 16);
            lbAlarmDelay.TabIndex = 105;
            lbAlarmDelay.Text = "告警延时";
            lbAlarmDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDelayStart
            // 
            lbDelayStart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbDelayStart.Location = new System.Drawing.Point(15, 209);
            lbDelayStart.Name = "lbDelayStart";
            lbDelayStart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbDelayStart.Size = new System.Drawing.Size(180, 16);
            lbDelayStart.TabIndex = 105;
            lbDelayStart.Text = "延时启动";
            lbDelayStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRecordInterval
            // 
            lbRecordInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbRecordInterval.Location = new System.Drawing.Point(15, 131);
            lbRecordInterval.Name = "lbRecordInterval";
            lbRecordInterval.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbRecordInterval.Size = new System.Drawing.Size(180, 16);
            lbRecordInterval.TabIndex = 77;
            lbRecordInterval.Text = "正常记录间隔";
            lbRecordInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRecordIntervalUnit
            // 
            lbRecordIntervalUnit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbRecordIntervalUnit.AutoSize = true;
            lbRecordIntervalUnit.Location = new System.Drawing.Point(279, 131);
            lbRecordIntervalUnit.Name = "lbRecordIntervalUnit";
            lbRecordIntervalUnit.Size = new System.Drawing.Size(35, 12);
            lbRecordIntervalUnit.TabIndex = 80;
            lbRecordIntervalUnit.Text = "H:M:S";
            // 
            // lbNodeId
            // 
            lbNodeId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbNodeId.Location = new System.Drawing.Point(16, 83);
            lbNodeId.Name = "lbNodeId";
            lbNodeId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            lbNodeId.Size = new System.Drawing.Size(180, 16);
            lbNodeId.TabIndex = 91;
            lbNodeId.Text = "测点地址";
            lbNodeId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNodeId
            // 
            txtNodeId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtNodeId.BackColor = System.Drawing.SystemColors.Window;
            txtNodeId.Location = new System.Drawing.Point(203, 79);
            txtNodeId.Name = "txtNodeId";
            txtNodeId.Size = new System.Drawing.Size(203, 21);
            txtNodeId.TabIndex = 87;
            txtNodeId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtNodeId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtNodeId_KeyPress);
            // 
            // btnImportConfig
            // 
            btnImportConfig.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnImportConfig.Location = new System.Drawing.Point(705, 369);
            btnImportConfig.Name = "btnImportConfig";
            btnImportConfig.Size = new System.Drawing.Size(100, 40);
            btnImportConfig.TabIndex = 81;
            btnImportConfig.Text = "导入配置";
            btnImportConfig.UseVisualStyleBackColor = true;
            btnImportConfig.Click += new System.EventHandler(btnImportConfig_Click);
            // 
            // btnExportConfig
            // 
            btnExportConfig.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnExportConfig.Location = new System.Drawing.Point(830, 369);
            btnExportConfig.Name = "btnExportConfig";
            btnExportConfig.Size = new System.Drawing.Size(100, 40);
            btnExportConfig.TabIndex = 81;
            btnExportConfig.Text = "导出配置";
            btnExportConfig.UseVisualStyleBackColor = true;
            btnExportConfig.Click += new System.EventHandler(btnExportConfig_Click);
            // 
            // FrmDeviceConfig
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(964, 419);
            Controls.Add(pbLoading);
            Controls.Add(gbTemUnit);
            Controls.Add(nudStartDelay);
            Controls.Add(groupBox2);
            Controls.Add(pictureBox1);
            Controls.Add(chkTimingStartStore);
            Controls.Add(dtpTimerStopSecond);
            Controls.Add(dtpTimerStartSecond);
            Controls.Add(mtbReadSensorInterval);
            Controls.Add(mtbShutScreenTime);
            Controls.Add(mtbAlarmDelay);
            Controls.Add(txtRecIntervalWaring);
            Controls.Add(lbAlarmRecordInterval);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(lbMinute);
            Controls.Add(label1);
            Controls.Add(lbAlarmRecordIntervalUnit);
            Controls.Add(groupBox1);
            Controls.Add(lbUpdateTime);
            Controls.Add(txtRecInterval);
            Controls.Add(lbNodeId);
            Controls.Add(lbMAC);
            Controls.Add(gbTimming);
            Controls.Add(txtNodeId);
            Controls.Add(txtDeviceMAC);
            Controls.Add(lvDevName);
            Controls.Add(txtDeviceName);
            Controls.Add(txtHumCalibration);
            Controls.Add(lbDevModelnumber);
            Controls.Add(lbResultData);
            Controls.Add(txtDeviceModel);
            Controls.Add(txtTemCalibration);
            Controls.Add(lbHumCorrect);
            Controls.Add(lbShutScreenTime);
            Controls.Add(lbTemCorrect);
            Controls.Add(btnExportConfig);
            Controls.Add(btnImportConfig);
            Controls.Add(btnWrite);
            Controls.Add(btnRead);
            Controls.Add(lbTimerStopSecond);
            Controls.Add(btnClose);
            Controls.Add(lbTimerStartSecond);
            Controls.Add(lbAlarmDelay);
            Controls.Add(lbDelayStart);
            Controls.Add(lbRecordInterval);
            Controls.Add(lbRecordIntervalUnit);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDeviceConfig";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "设备参数设置";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmDeviceConfig_FormClosing);
            Load += new System.EventHandler(FrmDeviceConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(pbLoading)).EndInit();
            gbTemUnit.ResumeLayout(false);
            gbTemUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nudStartDelay)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            gbTimming.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
