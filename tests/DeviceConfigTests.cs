/*
 * The device configuration window over the stand-in logger: the read chain, reading again, the
 * MAC and number checks, writing changed settings and reading them back, setting the clock, the
 * timing check box, and exporting and importing the settings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SELDANOR.USBLogger.Device;
using SELDANOR.USBLogger.Multilanguage;
using Xunit;
using static SELDANOR.USBLogger.Tests.TestSupport;

namespace SELDANOR.USBLogger.Tests
{
    /// <summary>
    /// Drives FrmDeviceConfig against a scratch copy of the logger file, which the USBLOGGER_DEVICE
    /// variable points the device layer at, so each read and write can be checked both in the
    /// window's controls and in the file's XML. Each test instance gets its own file, a connected
    /// USBDevice and a DialogAnswerer that settles every prompt and records its text. Open shows
    /// the window and pumps messages until the loading picture hides, so assertions only run once
    /// the read chain is done. Dispose disconnects and deletes both temporary files.
    /// </summary>
    public class DeviceConfigTests : IDisposable
    {
        /// <summary>
        /// The logger file this instance works on; the tests edit it directly and read it back, and
        /// Dispose deletes it.
        /// </summary>
        private readonly string logger = ScratchLogger();
        private readonly USBDevice device;
        private readonly DialogAnswerer answers;
        /// <summary>
        /// Target of the export and source of the import file dialogs; a fresh GUID name per
        /// instance keeps an earlier run's file from being picked up.
        /// </summary>
        private readonly string configFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

        public DeviceConfigTests()
        {
            // Set before the device below is created and connected, so it opens this instance's
            // file.
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", logger);
            UseWindowsFormsContext();
            device = new USBDevice(0x483, 5);
            device.Connected();
            // A file dialog (DialogForm) is pointed at configFile, the clock sync question gets No
            // so the logger keeps its offset, the write confirmation gets Yes, and anything else
            // gets OK.
            answers = new DialogAnswerer((f, t) => f.GetType().Name == "DialogForm" ? AcceptFile(f, configFile) : t == Text("Global", "Msg", "NeedTimingConfirm") ? DialogResult.No : t == Text("FrmDeviceConfig", "Msg", "WriteParamConfirm") ? DialogResult.Yes : DialogResult.OK);
        }

        /// <summary>
        /// Clears the variable so a test that follows starts with no logger, then removes both
        /// files.
        /// </summary>
        public void Dispose()
        {
            answers.Dispose();
            device.DisConnect();
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", null);
            File.Delete(logger);
            File.Delete(configFile);
        }

        /// <summary>
        /// Looks a prompt up by window, control and key in the current language, so the assertions
        /// hold in whichever language is active.
        /// </summary>
        private static string Text(string form, string control, string key)
        {
            return MultilanManager.Instance[form, control, key];
        }

        /// <summary>
        /// Reads the first element of this name from the logger file, that is, what the logger now
        /// holds rather than what a window shows.
        /// </summary>
        private string FileValue(string name)
        {
            return XDocument.Load(logger).Descendants(name).First().Value;
        }

        /// <summary>
        /// Passes straight to Get with the window and the control name.
        /// </summary>
        private static T C<T>(FrmDeviceConfig frm, string name)
        {
            return Get<T>(frm, name);
        }

        /// <summary>
        /// Opens the window and waits for the read chain to end.
        /// </summary>
        private FrmDeviceConfig Open()
        {
            var frm = new FrmDeviceConfig(device);
            frm.Show();
            // Pump is expected to return true once the loading picture hides; otherwise the test
            // fails here instead of reading half-filled controls.
            Assert.True(Pump(() => !C<PictureBox>(frm, "pbLoading").Visible));
            return frm;
        }

        [Fact]
        public void OpeningReadsStatusInfoAndParameters()
        {
            using (FrmDeviceConfig frm = Open())
            {
                // The result label ends with the read-success text, so the whole chain finished.
                Assert.EndsWith(Text("FrmDeviceConfig", "ReadConfig", "Sucess"), C<Label>(frm, "lbResultData").Text);
                DateTime clock = DateTime.Parse(C<Label>(frm, "labDeviceDateTime").Text);
                // The file's clock runs 120 seconds behind (ClockOffset -120) and, with the sync
                // declined, stays so; 115 to 130 s allows for the time the test takes.
                Assert.InRange((DateTime.Now - clock).TotalSeconds, 115, 130);
                // The window asked whether to sync the clock, which the answerer declined.
                Assert.Contains(Text("Global", "Msg", "NeedTimingConfirm"), answers.Texts);

                Assert.Equal("TH20", C<TextBox>(frm, "txtDeviceModel").Text);
                Assert.Equal(FileValue("Name"), C<TextBox>(frm, "txtDeviceName").Text);
                Assert.Equal("1A2B3C4D", C<TextBox>(frm, "txtDeviceMAC").Text);
                // The node id comes from the MAC through MacOpt, so the window must show that same
                // derivation.
                Assert.Equal(MacOpt.GetNodeId("1A2B3C4D").ToString(), C<TextBox>(frm, "txtNodeId").Text);
                // Intervals show as hh:mm:ss, while the file holds seconds (600 for 00:10:00 in
                // the write test).
                Assert.Equal("00:05:00", C<MaskedTextBox>(frm, "txtRecInterval").Text);
                Assert.Equal("00:01:00", C<MaskedTextBox>(frm, "txtRecIntervalWaring").Text);
                Assert.Equal("00:00:30", C<MaskedTextBox>(frm, "mtbShutScreenTime").Text);
                // Limits show one decimal place although the export test finds the file holding
                // 30.
                Assert.Equal("30.0", C<TextBox>(frm, "txtTemUpperLimit").Text);
                Assert.Equal("20.0", C<TextBox>(frm, "txtHumLowerLimit").Text);
                Assert.True(C<CheckBox>(frm, "chkTemUpperAlarm").Checked);
                Assert.False(C<CheckBox>(frm, "chkHumLowerAlarm").Checked);
                Assert.True(C<RadioButton>(frm, "rbTemUnitCelsius").Checked);
                // A blank timer-start picker matches a start second of 0 in the file.
                Assert.Equal("", C<DateTimePicker>(frm, "dtpTimerStartSecond").Text.Trim());
            }
        }

        [Fact]
        public void ReadAgainShowsWhatTheLoggerHoldsNow()
        {
            using (FrmDeviceConfig frm = Open())
            {
                // Changes the file behind the open window, so only a fresh read can show TH30.
                File.WriteAllText(logger, File.ReadAllText(logger).Replace("<Model>TH20</Model>", "<Model>TH30</Model>"));
                Click(frm, "btnRead_Click");
                // Waits by pumping messages until the model box shows the new value.
                Assert.True(Pump(() => C<TextBox>(frm, "txtDeviceModel").Text == "TH30"));
            }
        }

        [Fact]
        public void AMacOrALimitThatIsNotValidIsRefusedAndNothingIsSent()
        {
            using (FrmDeviceConfig frm = Open())
            {
                // Snapshot of the file, compared at the end to prove no write reached the logger.
                string before = File.ReadAllText(logger);
                // Six hex digits instead of eight, which the MAC check must refuse.
                C<TextBox>(frm, "txtDeviceMAC").Text = "1A2B3C";
                answers.Texts.Clear();
                Click(frm, "btnWrite_Click");
                // Exactly one message, the MAC error, and no write confirmation, so the check runs
                // before anything is asked or sent.
                Assert.Equal(new[] { Text("FrmDeviceConfig", "Msg", "MACError") }, answers.Texts);

                C<TextBox>(frm, "txtDeviceMAC").Text = "1A2B3C4D";
                // With the MAC valid again, a calibration that is not a number must trip the
                // number check.
                C<TextBox>(frm, "txtHumCalibration").Text = "abc";
                answers.Texts.Clear();
                Click(frm, "btnWrite_Click");
                Assert.Equal(new[] { Text("FrmDeviceConfig", "Msg", "NumberError") }, answers.Texts);
                // The condition never holds, so this just runs messages for 300 ms, giving any
                // send that slipped through time to change the file.
                Pump(() => false, 300);
                Assert.Equal(before, File.ReadAllText(logger));
            }
        }

        [Fact]
        public void WrittenSettingsReadBackAsTyped()
        {
            using (FrmDeviceConfig frm = Open())
            {
                // A non-ASCII name checks that the name survives the round trip through the
                // logger.
                C<TextBox>(frm, "txtDeviceName").Text = "冷库 B";
                C<MaskedTextBox>(frm, "txtRecInterval").Text = "00:10:00";
                C<TextBox>(frm, "txtTemUpperLimit").Text = "30.5";
                // Node id 300 is folded into the MAC, checked after the window closes.
                C<TextBox>(frm, "txtNodeId").Text = "300";
                // Ticking timed start fills the pickers with the current time, so a non-zero start
                // second gets written.
                C<CheckBox>(frm, "chkTimingStartStore").Checked = true;
                answers.Texts.Clear();
                Click(frm, "btnWrite_Click");
                // Three texts: the confirmation, then the info and the parameter success messages
                // in that order; the joined texts explain a timeout.
                Assert.True(Pump(() => answers.Texts.Count == 3), string.Join("|", answers.Texts));
                Assert.Equal(new[] { Text("FrmDeviceConfig", "Msg", "WriteParamConfirm"), Text("FrmDeviceConfig", "SetDeviceInfo", "Sucess"), Text("FrmDeviceConfig", "SetDeviceParam", "Sucess") }, answers.Texts);
            }
            // After writing the parameters the logger holds no readings.
            Assert.Empty(XDocument.Load(logger).Descendants("Reading"));
            // 00:10:00 is stored as 600 seconds.
            Assert.Equal("600", FileValue("NormalRecordInterval"));
            Assert.Equal(30.5, double.Parse(FileValue("TemUpperLimit"), CultureInfo.InvariantCulture));
            Assert.Equal("冷库 B", FileValue("Name"));
            string mac = FileValue("MAC");
            // MacOpt.GetMac(300) gives the first and last digit pairs; the middle 2B3C is kept
            // from the typed MAC, so of 1A2B3C4D only 1A and 4D are replaced.
            Assert.Equal(MacOpt.GetMac(300), new[] { mac.Substring(0, 2), mac.Substring(6, 2) });
            Assert.Equal("2B3C", mac.Substring(2, 4));
            Assert.NotEqual("0", FileValue("TimerStartSecond"));

            // A second window does a fresh read, so each value below comes from the logger, not
            // from the edited controls.
            using (FrmDeviceConfig frm = Open())
            {
                Assert.Equal("冷库 B", C<TextBox>(frm, "txtDeviceName").Text);
                Assert.Equal("00:10:00", C<MaskedTextBox>(frm, "txtRecInterval").Text);
                Assert.Equal("30.5", C<TextBox>(frm, "txtTemUpperLimit").Text);
                Assert.Equal("300", C<TextBox>(frm, "txtNodeId").Text);
                Assert.True(C<CheckBox>(frm, "chkTimingStartStore").Checked);
            }
        }

        [Fact]
        public void SetToCurrentTimeSyncsTheLoggerClock()
        {
            using (FrmDeviceConfig frm = Open())
            {
                answers.Texts.Clear();
                // Sends the computer's clock to the logger; a single success message is expected.
                Click(frm, "btnSetToCurrentDateTime_Click");
                Assert.True(Pump(() => answers.Texts.Count == 1));
                Assert.Equal(Text("Global", "Timming", "Sucess"), answers.Texts[0]);
                // Within a few seconds of now, against two minutes behind before the sync.
                Assert.InRange((DateTime.Now - DateTime.Parse(C<Label>(frm, "labDeviceDateTime").Text)).TotalSeconds, -2, 3);
                // The file's offset drops from -120 to near zero.
                Assert.InRange(int.Parse(FileValue("ClockOffset")), -2, 2);
            }
        }

        [Fact]
        public void TheTimingBoxFillsOrBlanksThePickersAndABlankPickerIsWrittenAsZero()
        {
            using (FrmDeviceConfig frm = Open())
            {
                var check = C<CheckBox>(frm, "chkTimingStartStore");
                var start = C<DateTimePicker>(frm, "dtpTimerStartSecond");
                var stop = C<DateTimePicker>(frm, "dtpTimerStopSecond");
                // Ticking fills both pickers with the current time, within 5 seconds.
                check.Checked = true;
                Assert.InRange((DateTime.Now - start.Value).TotalSeconds, 0, 5);
                Assert.InRange((DateTime.Now - stop.Value).TotalSeconds, 0, 5);
                Assert.NotEqual("", start.Text.Trim());
                // Unticking blanks both pickers again.
                check.Checked = false;
                Assert.Equal("", start.Text.Trim());
                Assert.Equal("", stop.Text.Trim());

                // Plants a non-zero start second, so a 0 read afterwards can only come from
                // writing the blank picker.
                File.WriteAllText(logger, File.ReadAllText(logger).Replace("<TimerStartSecond>0</TimerStartSecond>", "<TimerStartSecond>86400</TimerStartSecond>"));
                answers.Texts.Clear();
                Click(frm, "btnWrite_Click");
                Assert.True(Pump(() => answers.Texts.Count == 3), string.Join("|", answers.Texts));
            }
            // The blank picker was written as 0 over the planted 86400.
            Assert.Equal("0", FileValue("TimerStartSecond"));
        }

        [Fact]
        public void ExportedSettingsImportBackAndAFileOfAnotherKindChangesNothing()
        {
            using (FrmDeviceConfig frm = Open())
            {
                answers.Texts.Clear();
                Click(frm, "btnExportConfig_Click");
                // The file dialog is recorded as an empty text, followed by the export success
                // message.
                Assert.Equal(new[] { "", Text("FrmMain", "export", "ExportSuccess") }, answers.Texts);
                // Export writes the limit as the logger holds it, 30, not the displayed 30.0.
                Assert.Contains("<TemUpperLimit>30</TemUpperLimit>", File.ReadAllText(configFile));

                C<TextBox>(frm, "txtTemUpperLimit").Text = "40.0";
                C<MaskedTextBox>(frm, "txtRecInterval").Text = "00:20:00";
                // Importing the exported file puts the read values back over the edits.
                Click(frm, "btnImportConfig_Click");
                Assert.Equal("30.0", C<TextBox>(frm, "txtTemUpperLimit").Text);
                Assert.Equal("00:05:00", C<MaskedTextBox>(frm, "txtRecInterval").Text);

                // An XML file with a root of another kind; importing it must leave the controls as
                // they are.
                File.WriteAllText(configFile, "<ArrayOfLanguageItem />");
                C<TextBox>(frm, "txtTemUpperLimit").Text = "40.0";
                Click(frm, "btnImportConfig_Click");
                Assert.Equal("40.0", C<TextBox>(frm, "txtTemUpperLimit").Text);
            }
        }
    }
}
