/*
 * Shows the connected logger's status. On load it asks for the status (a challenge of 0, 0 just
 * reads it) and fills one value label per field of the reply; times are counted in seconds from
 * 1970-01-01 and shown as dates.
 */
using System;
using System.Windows.Forms;
using SELDANOR.USBLogger.Device;
using SELDANOR.USBLogger.Model;

namespace SELDANOR.USBLogger
{
    /// <summary>
    /// Shows one status reply per load of the form. On Load the form attaches its handler to the
    /// device's OnReceiveDeviceStatus event and sends the request. The handler detaches itself,
    /// then fills the value labels on the form's thread. Closing the form also detaches the
    /// handler, in case no reply came. InitializeComponent builds the two-column table one AddRow
    /// call per field.
    /// </summary>
    public class FrmDeviceStatus : BaseForm
    {
        private USBDevice _Device;
        private TableLayoutPanel tlpStatus;
        /// <summary>
        /// In each pair, the lb label is the caption and the lab label shows the value; AddRow
        /// creates and assigns both.
        /// </summary>
        private Label lbDeviceMAC, labDeviceMAC;
        private Label lbSoftWareVersion, labSoftWareVersion;
        private Label lbHardWareVersion, labHardWareVersion;
        private Label lbDeviceTime, labDeviceTime;
        private Label lbStatus, labStatus;
        private Label lbLastConnectTime, labLastConnectTime;
        private Label lbBeginRecordTime, labBeginRecordTime;
        private Label lbEstimateStopTime, labEstimateStopTime;
        private Label lbActualStopTime, labActualStopTime;
        private Label lbMemoryChipStatus, labMemoryChipStatus;
        private Label lbTem, labTem;
        private Label lbHum, labHum;
        private Label lbUseF, labUseF;
        private Label lbManufactureTime, labManufactureTime;

        public FrmDeviceStatus(USBDevice device)
        {
            InitializeComponent();
            _Device = device;
        }

        private void FrmDeviceStatus_Load(object sender, EventArgs e)
        {
            // Removing before adding keeps a single subscription if Load runs again, so one reply
            // fills the labels once; removing a handler that is not attached does nothing.
            _Device.OnReceiveDeviceStatus -= _Device_OnReceiveDeviceStatus;
            _Device.OnReceiveDeviceStatus += _Device_OnReceiveDeviceStatus;
            _Device.ReadDeviceStatus(0, 0);
        }

        private void _Device_OnReceiveDeviceStatus(object sender, DeviceStatus status)
        {
            // Detaching first means any later status replies are ignored until the form loads
            // again.
            _Device.OnReceiveDeviceStatus -= _Device_OnReceiveDeviceStatus;
            // Invoke runs the label updates on the thread that owns the form and waits for them to
            // finish.
            Invoke(new Action(() =>
            {
                labDeviceMAC.Text = status.MAC;
                labSoftWareVersion.Text = status.SoftWareVersion;
                labHardWareVersion.Text = status.HardWareVersion;
                labDeviceTime.Text = ToDate(status.DeviceTime);
                labStatus.Text = status.Status.ToString();
                labLastConnectTime.Text = ToDate(status.LastConnectTime);
                labBeginRecordTime.Text = ToDate(status.BeginRecordTime);
                labEstimateStopTime.Text = ToDate(status.EstimateStopTime);
                labActualStopTime.Text = ToDate(status.ActualStopTime);
                labMemoryChipStatus.Text = status.MemoryChipStatus.ToString();
                labTem.Text = status.Tem.ToString("f1");
                labHum.Text = status.Hum.ToString("f1");
                // A UseF of 1 shows the Fahrenheit sign; any other value, 0 included, shows
                // Celsius.
                labUseF.Text = status.UseF == 1 ? "℉" : "℃";
                labManufactureTime.Text = ToDate(status.ManufactureTime);
            }));
        }

        /// <summary>
        /// 86400 gives "1970-01-02 00:00:00".
        /// </summary>
        private static string ToDate(uint seconds)
        {
            // No time zone is applied, so 3600 gives "1970-01-01 01:00:00", in 24-hour form.
            return new DateTime(1970, 1, 1).AddSeconds(seconds).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void FrmDeviceStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Covers a form closed before any reply came, when the handler is still attached.
            _Device.OnReceiveDeviceStatus -= _Device_OnReceiveDeviceStatus;
        }

        /// <summary>
        /// One row of the table: the field's caption and the label its value goes to.
        /// </summary>
        private void AddRow(out Label caption, out Label value, string name, string text)
        {
            caption = new Label { AutoSize = true, Name = "lb" + name, Text = text, Anchor = AnchorStyles.Left };
            value = new Label { AutoSize = true, Name = "lab" + name, Anchor = AnchorStyles.Left };
            // The two-column panel fills row by row, so the caption lands in the first column and
            // the value in the second, with rows in call order.
            tlpStatus.Controls.Add(caption);
            tlpStatus.Controls.Add(value);
        }

        private void InitializeComponent()
        {
            tlpStatus = new TableLayoutPanel();
            SuspendLayout();
            tlpStatus.ColumnCount = 2;
            tlpStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tlpStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpStatus.Dock = DockStyle.Fill;
            tlpStatus.Name = "tlpStatus";
            tlpStatus.Padding = new Padding(10);
            AddRow(out lbDeviceMAC, out labDeviceMAC, "DeviceMAC", "MAC");
            AddRow(out lbSoftWareVersion, out labSoftWareVersion, "SoftWareVersion", "软件版本");
            AddRow(out lbHardWareVersion, out labHardWareVersion, "HardWareVersion", "硬件版本");
            AddRow(out lbDeviceTime, out labDeviceTime, "DeviceTime", "设备时间");
            AddRow(out lbStatus, out labStatus, "Status", "设备状态");
            AddRow(out lbLastConnectTime, out labLastConnectTime, "LastConnectTime", "最后连接时间");
            AddRow(out lbBeginRecordTime, out labBeginRecordTime, "BeginRecordTime", "开始记录时间");
            AddRow(out lbEstimateStopTime, out labEstimateStopTime, "EstimateStopTime", "预计停止时间");
            AddRow(out lbActualStopTime, out labActualStopTime, "ActualStopTime", "实际停止时间");
            AddRow(out lbMemoryChipStatus, out labMemoryChipStatus, "MemoryChipStatus", "存储芯片状态");
            AddRow(out lbTem, out labTem, "Tem", "当前温度");
            AddRow(out lbHum, out labHum, "Hum", "当前湿度");
            AddRow(out lbUseF, out labUseF, "UseF", "温度单位");
            AddRow(out lbManufactureTime, out labManufactureTime, "ManufactureTime", "出厂时间");
            ClientSize = new System.Drawing.Size(360, 400);
            Controls.Add(tlpStatus);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDeviceStatus";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "设备状态";
            Load += new EventHandler(FrmDeviceStatus_Load);
            FormClosing += new FormClosingEventHandler(FrmDeviceStatus_FormClosing);
            ResumeLayout(false);
        }
    }
}
