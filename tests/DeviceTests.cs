/*
 * The logger jobs through FrmMain, with the stand-in and a scratch copy of the example logger:
 * load data (challenge, info, parameters, clock sync, count, download, curve and report), a TT
 * model, clearing, the status window, no logger, a removal, the disposal of every window a job
 * opens, and the rules of the chain (the challenge check, completion when the line goes quiet, the
 * commands' bounded wait for a logger that fails the challenge, which they then drop).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using SELDANOR.USBLogger.Device;
using SELDANOR.USBLogger.Model;
using SELDANOR.USBLogger.Multilanguage;
using Xunit;
using static SELDANOR.USBLogger.Tests.TestSupport;

namespace SELDANOR.USBLogger.Tests
{
    /// <summary>
    /// Drives FrmMain's logger jobs against a scratch logger file named by the USBLOGGER_DEVICE
    /// variable and checks the results both on screen and in the file. The constructor shows the
    /// window with the variable empty and only then points it at the file, so nothing is connected
    /// until a test connects a device or a job scans. Some tests run a whole job through its button
    /// handler while a DialogAnswerer settles the prompts; others set private fields and call
    /// handlers directly to reach one branch, such as the challenge check, the quiet-line timer or
    /// a removal message. Dispose also resets the language that a TT model switches.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        private readonly string logger = ScratchLogger();
        /// <summary>
        /// One main window per test instance, disposed in Dispose.
        /// </summary>
        private readonly FrmMain frm = new FrmMain();

        public DeviceTests()
        {
            // Plugged in after the window has loaded, so its start-up scan finds nothing.
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", null);
            UseWindowsFormsContext();
            frm.Show();
            // Lets the window finish loading while the variable is still empty.
            Application.DoEvents();
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", logger);
        }

        public void Dispose()
        {
            // _Device is null when a test has already dropped the device, hence the null check.
            Get<USBDevice>(frm, "_Device")?.DisConnect();
            frm.Dispose();
            // A TT model switches the shared language manager, so it is put back to zh_CN for the
            // tests that follow.
            MultilanManager.Instance.Language = "zh_CN";
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", null);
            File.Delete(logger);
        }

        private static string Text(string form, string control, string key)
        {
            return MultilanManager.Instance[form, control, key];
        }

        private List<float> FileTems()
        {
            // Each reading's temperature from the file, parsed with the invariant culture so
            // expected values don't depend on the machine's locale.
            return XDocument.Load(logger).Descendants("Reading").Select(r => float.Parse(r.Attribute("Tem").Value, CultureInfo.InvariantCulture)).ToList();
        }

        private string FileValue(string name)
        {
            return XDocument.Load(logger).Descendants(name).First().Value;
        }

        /// <summary>
        /// Load data with every prompt answered: sync Yes, download OK, save Cancel.
        /// </summary>
        private List<string> LoadData()
        {
            var report = Get<Ctrl_Report>(frm, "ctrlReport");
            using (var answers = new DialogAnswerer((f, t) => t == Text("Global", "Msg", "SaveDataNotice") ? DialogResult.Cancel : t == Text("Global", "Msg", "NeedTimingConfirm") ? DialogResult.Yes : DialogResult.OK))
            {
                Click(frm, "tsbtnLoadData_Click");
                // The save question comes last in the load chain, so its arrival marks the end;
                // the joined texts show how far the chain got on failure.
                Assert.True(Pump(() => answers.Texts.Contains(Text("Global", "Msg", "SaveDataNotice"))), string.Join("|", answers.Texts));
                return answers.Texts;
            }
        }

        /// <summary>
        /// Connects a device directly and hands it to the window, skipping the scan, for tests that
        /// call handlers by hand.
        /// </summary>
        private USBDevice Connect()
        {
            var device = new USBDevice(0x483, 5);
            device.Connected();
            Set(frm, "_Device", device);
            return device;
        }

        [Fact]
        public void OnlyTheRightChallengeAnswerGoesOnToReadTheInfo()
        {
            USBDevice device = Connect();
            // Fixes the challenge, so the test knows the one answer that passes.
            Set(frm, "randNum", (ushort)0x1234);
            using (var answers = new DialogAnswerer((f, t) => t == Text("Global", "Msg", "NeedTimingConfirm") ? DialogResult.No : DialogResult.Cancel))
            {
                // A status echoing 0x1234 passes the check, and the window goes on and creates its
                // data list.
                Call(frm, "Device_OnReceiveDeviceStatus", device, new DeviceStatus { EncryptValue = BitConverter.GetBytes((ushort)0x1234) });
                Assert.NotNull(Get<List<HistoryData>>(frm, "_DataList"));

                // The bitwise complement of the challenge fails: the list is cleared and a
                // DlgNotice window opens.
                Call(frm, "Device_OnReceiveDeviceStatus", device, new DeviceStatus { EncryptValue = BitConverter.GetBytes(unchecked((ushort)~0x1234)) });
                Assert.Null(Get<List<HistoryData>>(frm, "_DataList"));
                Assert.True(Pump(() => answers.Texts.Contains("DlgNotice")));
                // The info read started by the passing answer still arrives with the file's MAC.
                Assert.Equal(FileValue("MAC"), Get<DeviceInfo>(frm, "_DeviceInfo").MAC);
            }
        }

        [Fact]
        public void TenQuietSecondsFinishADownloadThatFellShort()
        {
            // Hands the window a download that stopped at 6 of the 10 readings the record count
            // announced, with no logger involved.
            Set(frm, "_DeviceInfo", new DeviceInfo { DeviceModel = "TH20", DeviceName = "A", MAC = "00000001" });
            Set(frm, "_DeviceParam", new DeviceParameter { TemUpperLimit = 30 });
            Set(frm, "_RecordInfo", new RecordInfo { Count = 10 });
            Set(frm, "_DataList", RecordTests.Readings(DateTime.Today, 1f, 2f, 3f, 4f, 5f, 6f));
            Set(frm, "cancelTokenSrc", new CancellationTokenSource());
            using (var answers = new DialogAnswerer((f, t) => DialogResult.Cancel))
            {
                // Nine quiet seconds are under the limit, so the tick does nothing.
                Set(frm, "lastReceiveHistory", DateTime.Now.AddSeconds(-9));
                Click(frm, "timerCheckComplete_Tick");
                Assert.Empty(answers.Texts);

                // Eleven quiet seconds are past it, so the tick ends the download as it stands and
                // the save question follows.
                Set(frm, "lastReceiveHistory", DateTime.Now.AddSeconds(-11));
                Click(frm, "timerCheckComplete_Tick");
                Assert.Equal(new[] { Text("Global", "Msg", "SaveDataNotice") }, answers.Texts);
            }
            Assert.Equal(3, Get<Ctrl_Report>(frm, "ctrlReport").DataList.Count);
        }

        [Fact]
        public void LoadDataSyncsTheClockAndDownloadsEveryReading()
        {
            // Expected temperatures, taken from the file before the job runs.
            List<float> tems = FileTems();
            List<string> texts = LoadData();

            // The full prompt order: sync question, sync success, download notice, save question.
            Assert.Equal(new[] { Text("Global", "Msg", "NeedTimingConfirm"), Text("Global", "Timming", "Sucess"), "DlgNotice", Text("Global", "Msg", "SaveDataNotice") }, texts);
            // The Yes to syncing brings the file's offset near zero.
            Assert.InRange(int.Parse(FileValue("ClockOffset")), -2, 2);
            Assert.StartsWith(Text("FrmMain", "Msg", "DeviceConnected"), Get<ToolStripStatusLabel>(frm, "tsLabelDeviceStatus").ToolTipText);

            var report = Get<Ctrl_Report>(frm, "ctrlReport");
            Assert.Equal(tems.Count, report.DataList.Count);
            // Maximum, minimum and mean of the file's temperatures, each shown to one decimal
            // place.
            Assert.Equal(tems.Max().ToString("f1"), Get<TextBox>(report, "txtTemMax").Text);
            Assert.Equal(tems.Min().ToString("f1"), Get<TextBox>(report, "txtTemMin").Text);
            Assert.Equal(tems.Average().ToString("f1"), Get<TextBox>(report, "txtTemAvg").Text);
            Assert.Equal(FileValue("Name"), Get<TextBox>(report, "txtDeviceName").Text);

            var browser = Get<Gecko.GeckoWebBrowser>(Get<Ctrl_Curve>(frm, "ctrlCurve"), "wbContent");
            // The curve is a browser page; this waits until its LoadData script call holds the
            // data.
            Assert.True(Pump(() => browser.Text.Contains("LoadData(")));
            // Each temperature appears in the page as the last value of a point, written ",t]".
            Assert.All(tems, t => Assert.Contains("," + t + "]", browser.Text));
            Assert.Contains("%'", browser.Text);
            // The splash window is hidden again once the job ends.
            Assert.False(DlgSplash2.Instance.Visible);
        }

        [Fact]
        public void ATtModelSwitchesToTheTtTextsAndPlotsTheSecondChannelInDegrees()
        {
            // Gives the file a model name ending in TT before loading.
            File.WriteAllText(logger, File.ReadAllText(logger).Replace("<Model>TH20</Model>", "<Model>TH20TT</Model>"));
            LoadData();
            // The language switches to the TT variant of the current one.
            Assert.Equal("zh_CN_TT", MultilanManager.Instance.Language);
            // The second channel's unit becomes degrees.
            Assert.Equal("℃", Get<string>(frm, "factor2Unit"));
        }

        [Fact]
        public void ClearDeviceDataEmptiesTheLogger()
        {
            // With the offset at zero the expected texts are just two: the clear confirmation and
            // the success message.
            File.WriteAllText(logger, File.ReadAllText(logger).Replace("<ClockOffset>-120</ClockOffset>", "<ClockOffset>0</ClockOffset>"));
            using (var answers = new DialogAnswerer((f, t) => t == Text("FrmMain", "ClearDeviceData", "Confirm") ? DialogResult.Yes : DialogResult.OK))
            {
                Click(frm, "tsbtnCleanData_Click");
                Assert.True(Pump(() => answers.Texts.Count == 2));
                Assert.Equal(Text("FrmMain", "ClearDeviceData", "Sucess"), answers.Texts[1]);
            }
            // Clearing leaves no readings in the file.
            Assert.Empty(FileTems());
        }

        [Fact]
        public void DeviceStatusShowsTheLoggersValues()
        {
            var shown = new Dictionary<string, string>();
            using (new DialogAnswerer((f, t) =>
            {
                if (f is FrmDeviceStatus)
                {
                    // Runs inside the answerer while the status window is still open, waiting
                    // until its reads have filled the MAC label before copying the labels.
                    Pump(() => Get<Label>(f, "labDeviceMAC").Text != "");
                    foreach (string name in new[] { "DeviceMAC", "SoftWareVersion", "BeginRecordTime", "ManufactureTime", "UseF" })
                        shown[name] = Get<Label>(f, "lab" + name).Text;
                }
                return t == Text("Global", "Msg", "NeedTimingConfirm") ? DialogResult.No : DialogResult.OK;
            }))
            {
                Click(frm, "tsbtnDeviceStatus_Click");
            }
            Assert.Equal(FileValue("MAC"), shown["DeviceMAC"]);
            Assert.Equal("102", shown["SoftWareVersion"]);
            Assert.Equal(FileValue("BeginRecordTime"), shown["BeginRecordTime"]);
            Assert.Equal(FileValue("ManufactureTime"), shown["ManufactureTime"]);
            Assert.Equal("℃", shown["UseF"]);
        }

        [Fact]
        public void ConfigAndStatusDropALoggerThatFailsTheChallenge()
        {
            // Each command is run against the same failing challenge in turn.
            foreach (string command in new[] { "tsCmdDeviceConfig_Click", "tsbtnDeviceStatus_Click" })
            {
                bool stillWaiting = false;
                // A 10-second guard: if a command is still waiting when it fires, it records that
                // and sets loadData.
                using (var late = new System.Windows.Forms.Timer { Interval = 10000 })
                using (var answers = new DialogAnswerer((f, t) => DialogResult.Cancel))
                {
                    late.Tick += (s, e) => { late.Stop(); stillWaiting = true; Set(frm, "loadData", true); };
                    late.Start();
                    // Runs at the first message the command's wait handles, after the challenge
                    // went out, so the logger's answer no longer matches.
                    frm.BeginInvoke(new Action(() => Set(frm, "randNum", (ushort)(Get<ushort>(frm, "randNum") ^ 1))));
                    // The command returns only once its wait has ended, so the checks below run
                    // after it has given up.
                    Click(frm, command);
                    // A failed challenge is dropped without any message.
                    Assert.Empty(answers.Texts);
                }
                // The command ended before the 10-second guard fired, so its own bounded wait
                // ended it.
                Assert.False(stillWaiting, command);
                // The logger is dropped and loadData is left true.
                Assert.Null(Get<USBDevice>(frm, "_Device"));
                Assert.True(Get<bool>(frm, "loadData"));
            }
        }

        [Fact]
        public void EveryWindowIsDisposedOnceDoneAndTheProgressWindowWithTheMainWindow()
        {
            // Every window the answerer was shown, in order.
            var opened = new List<Form>();
            using (var answers = new DialogAnswerer((f, t) =>
            {
                opened.Add(f);
                if (f is FrmSaveRecords)
                {
                    // Posted so the save window's own OK button closes it once it is up; None
                    // leaves the result to that click.
                    f.BeginInvoke(new Action(() => Get<Button>(f, "btnOK").PerformClick()));
                    return DialogResult.None;
                }
                // Gives the rename window a name to accept.
                if (f is FrmRename) Get<TextBox>(f, "txtName").Text = "Renamed";
                return t == Text("Global", "Msg", "NeedTimingConfirm") ? DialogResult.No : DialogResult.OK;
            }))
            {
                Click(frm, "tsbtnLoadData_Click");
                Assert.True(Pump(() => answers.Texts.Contains(Text("FrmSaveRecords", "Msg", "SaveSuccess"))), string.Join("|", answers.Texts));
                Click(frm, "btnQuery_Click");
                Get<ListBox>(frm, "lstRecName").SelectedIndex = 0;
                Click(frm, "btnRenameRec_Click");
                Click(frm, "tsbtnDeviceStatus_Click");
                Click(frm, "mnuAbout_Click");
            }
            DlgSplash2 splash = DlgSplash2.Instance;
            // Message boxes are left out; only the windows the jobs opened are checked.
            List<Form> windows = opened.Where(f => f.GetType().Name != "MessageBoxForm").ToList();
            Assert.Equal(new[] { "DlgNotice", "FrmSaveRecords", "FrmRename", "FrmDeviceStatus", "FrmAbout" }, windows.Select(f => f.Name));

            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Closing the main window must also dispose the splash window.
            frm.Close();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.All(windows, f => Assert.True(f.IsDisposed, f.Name));
            Assert.True(splash.IsDisposed);
        }

        [Fact]
        public void WithNoLoggerLoadDataFindsNothing()
        {
            // No logger file this time.
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", null);
            using (var answers = new DialogAnswerer((f, t) => DialogResult.OK))
            {
                Click(frm, "tsbtnLoadData_Click");
                // The condition never holds, so this runs messages for 500 ms, during which no
                // prompt may appear.
                Pump(() => false, 500);
                Assert.Empty(answers.Texts);
            }
            Assert.Null(Get<USBDevice>(frm, "_Device"));
            // The load button is usable again after the job finds nothing.
            Assert.True(Get<ToolStripButton>(frm, "tsbtnLoadData").Enabled);
        }

        /// <summary>
        /// Layout of the interface record the removal message carries: size, type, a reserved
        /// field, the class GUID and a fixed 255-character name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DeviceInterface
        {
            public int size, deviceType, reserved;
            public Guid classGuid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string name;
        }

        [Fact]
        public void ARemovalMessageShowsTheDisconnectedIconAndDropsTheDevice()
        {
            Connect();
            // The name holds the same two numbers, 0483 and 0005, that the connected USBDevice was
            // created with.
            var info = new DeviceInterface { deviceType = 5, name = @"\\?\HID#VID_0483&PID_0005#7&1a2b&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}" };
            // The size field must hold the marshalled size of the whole record.
            info.size = Marshal.SizeOf(info);
            IntPtr ptr = Marshal.AllocHGlobal(info.size);
            try
            {
                Marshal.StructureToPtr(info, ptr, false);
                // WndProc is not public, so it is called by reflection with the record's address
                // as LParam.
                object[] args = { Message.Create(frm.Handle, 0x0219, (IntPtr)0x8004, ptr) };
                typeof(FrmMain).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(frm, args);
            }
            finally
            {
                // Freed whether or not the call throws.
                Marshal.FreeHGlobal(ptr);
            }
            Assert.Null(Get<USBDevice>(frm, "_Device"));
            // The status tooltip shows the disconnected text.
            Assert.Equal(Text("FrmMain", "Msg", "DeviceDisconnected"), Get<ToolStripStatusLabel>(frm, "tsLabelDeviceStatus").ToolTipText);
        }
    }
}
