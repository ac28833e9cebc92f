/*
 * The report's exports through Ctrl_Report and Export as FrmMain joins them: text, Excel, Word and
 * PDF hold every reading of the range, the summary and (but for text) the chart, the PDF also with
 * a half-filled summary row and the system's font; Refresh narrows the range, and the curve page
 * gets only the latest range, with decimal points; a cancelled dialog writes nothing; an export
 * before any data reports the failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SELDANOR.USBLogger.Model;
using Xunit;
using static SELDANOR.USBLogger.Tests.TestSupport;

namespace SELDANOR.USBLogger.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own FrmMain and its own
    /// scratch file name, and Dispose clears both away when the test ends.
    /// </summary>
    public class ExportTests : IDisposable
    {
        private readonly FrmMain frm = new FrmMain();
        private readonly Ctrl_Report report;
        private readonly Export export;
        /// <summary>
        /// The scratch file is a random name in the temp folder with no extension. Each export
        /// appends one (".txt", ".xlsx", ".docx", ".pdf", "2.pdf"), so Dispose can delete every
        /// output by this prefix.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Gives four readings five minutes apart. The temperatures are 21.5, 23.4, 19.2 and 25.1,
        /// so their average is 89.2 / 4 = 22.3. The humidities are 55, 60.5, 58 and 49.5, so their
        /// average is 223 / 4 = 55.75.
        /// </summary>
        private readonly List<HistoryData> readings = RecordTests.Readings(new DateTime(2026, 5, 20, 8, 0, 0), 21.5f, 55f, 23.4f, 60.5f, 19.2f, 58f, 25.1f, 49.5f);

        public ExportTests()
        {
            // Clears the logger file a test may have named through this variable, so the form
            // starts without one.
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", null);
            frm.Show();
            // Lets the load and layout messages run before the private controls are read.
            Application.DoEvents();
            // Get reads a private field by reflection, walking up the base types.
            report = Get<Ctrl_Report>(frm, "ctrlReport");
            export = Get<Export>(frm, "export");
        }

        public void Dispose()
        {
            frm.Dispose();
            // Removes every output this test wrote, whatever extension it carries.
            foreach (string f in Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + "*")) File.Delete(f);
        }

        /// <summary>
        /// The report as a finished download leaves it.
        /// </summary>
        private void Download()
        {
            // The MAC set here is what the Word export is later searched for.
            report.DeviceInfo = new DeviceInfo { DeviceModel = "TH20", DeviceName = "冷库", MAC = "1A2B3C4D" };
            report.DeviceParam = new DeviceParameter { NormalRecordInterval = 300, TemUpperLimit = 30f, TemLowerLimit = 10f, HumUpperLimit = 80f, HumLowerLimit = 20f };
            report.DataList = readings;
            // Called last, once DataList holds the readings, so it works on them.
            report.DrawReportCauve();
        }

        /// <summary>
        /// Answers every dialog the export opens. The save dialog, whose form type is DialogForm,
        /// gets the scratch path typed in and its Save button pressed; AcceptFile returns None, so
        /// that click closes it. Any other dialog, such as a result message, is closed with OK. The
        /// helper returns the string report.Export gives back, which the tests compare with
        /// ExportSuccess or ExportFailed.
        /// </summary>
        private string Export(ExportType type, string extension)
        {
            // The answerer must be running before Export opens a modal dialog, because that
            // dialog's loop blocks this call; the answerer's timer ticks inside that loop.
            using (new DialogAnswerer((f, t) => f.GetType().Name == "DialogForm" ? AcceptFile(f, file + extension) : DialogResult.OK))
            {
                return report.Export(type);
            }
        }

        /// <summary>
        /// Office files are zip packages. This reads, as text, the first entry whose full name
        /// passes the filter, and throws if none does.
        /// </summary>
        private static string Entry(string zip, Func<string, bool> name)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            using (var reader = new StreamReader(archive.Entries.First(e => name(e.FullName)).Open()))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Office packages keep embedded images under a "media/" folder, so a non-empty entry there
        /// means the chart was written.
        /// </summary>
        private static bool HasPicture(string zip)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zip))
                return archive.Entries.Any(e => e.FullName.Contains("media/") && e.Length > 0);
        }

        /// <summary>
        /// Each reading is checked by its one-decimal temperature and its time, and the two
        /// averages must also appear. A reading's humidity is checked only through the average.
        /// "f1" follows the current culture.
        /// </summary>
        private void AssertHoldsTheReadings(string text)
        {
            foreach (HistoryData d in readings)
            {
                Assert.Contains(d.Tem.ToString("f1"), text);
                Assert.Contains(d.RecordTime.ToString("yyyy-MM-dd HH:mm:ss"), text);
            }
            Assert.Contains(readings.Average(d => d.Tem).ToString("f1"), text);   // 22.3
            Assert.Contains(readings.Average(d => d.Hum).ToString("f1"), text);   // 55.8
        }

        [Fact]
        public void TextExportHoldsTheSummaryAndEveryReading()
        {
            Download();
            // A text export carries no chart, so only the text is checked, plus the maximum
            // temperature line and a count of 4.
            Assert.Equal(export.ExportSuccess, Export(ExportType.Text, ".txt"));
            string text = File.ReadAllText(file + ".txt");
            AssertHoldsTheReadings(text);
            Assert.Contains(export.MaxTemText + ":25.1℃", text);
            Assert.Contains(export.TotalCountFormat + ":4", text);
        }

        [Fact]
        public void ExcelExportHoldsTheReadingsAndTheChart()
        {
            Download();
            Assert.Equal(export.ExportSuccess, Export(ExportType.Excel, ".xlsx"));
            // In an xlsx, strings sit in sharedStrings.xml and numbers in sheet1.xml, so the two
            // are joined before searching.
            string xml = Entry(file + ".xlsx", n => n.EndsWith("sharedStrings.xml")) + Entry(file + ".xlsx", n => n.EndsWith("sheet1.xml"));
            AssertHoldsTheReadings(xml);
            Assert.True(HasPicture(file + ".xlsx"));
        }

        [Fact]
        public void WordExportHoldsTheMacTheReadingsAndTheChart()
        {
            Download();
            Assert.Equal(export.ExportSuccess, Export(ExportType.Doc, ".docx"));
            // document.xml holds the Word body, where the readings table and the MAC are written.
            string xml = Entry(file + ".docx", n => n.EndsWith("document.xml"));
            AssertHoldsTheReadings(xml);
            Assert.Contains("1A2B3C4D", xml);
            Assert.True(HasPicture(file + ".docx"));
        }

        private static string PdfText(string pdf)
        {
            // Runs the pdftotext tool, which must be on the path. The "-" argument sends the text
            // to standard output.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // Reads all the output before WaitForExit, so a full pipe cannot hold the tool up.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        [Fact]
        public void PdfExportHoldsTheReadingsAndTheChart()
        {
            Download();
            // One header pair leaves the last summary row half filled, and with no font beside the
            // exe the one in the system's fonts folder is taken. This comes first: iText keeps a
            // font it has loaded by its path, and would not look for the file again.
            string font = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "simhei.ttf");
            string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            string systemFont = Path.Combine(fonts, "simhei.ttf");
            bool hadFolder = Directory.Exists(fonts), hadFont = File.Exists(systemFont);
            if (!hadFont) Directory.CreateDirectory(fonts);
            if (!hadFont) File.Copy(font, systemFont);
            // Moves the font beside the exe out of the way, so ExportPDF cannot find it there.
            File.Move(font, font + ".away");
            try
            {
                var header = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("MAC", "1A2B3C4D") };
                // Calls ExportPDF directly rather than through the dialog, so that exactly one
                // header pair can be passed.
                Assert.Equal(export.ExportSuccess, export.ExportPDF(readings, file + "2.pdf", "", "℃", "%", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "curve.bmp"), header));
            }
            finally
            {
                // The finally block puts both font files back even if the export throws, so later
                // tests see the same folders.
                File.Move(font + ".away", font);
                if (!hadFont) File.Delete(systemFont);
                if (!hadFolder) Directory.Delete(fonts);
            }
            // The PDF is already written, so its text can be checked after the fonts are restored.
            AssertHoldsTheReadings(PdfText(file + "2.pdf"));

            Assert.Equal(export.ExportSuccess, Export(ExportType.Pdf, ".pdf"));
            AssertHoldsTheReadings(PdfText(file + ".pdf"));
            // Images in a PDF carry "/Subtype /Image". Removing the space before "/" makes both
            // spellings of that key match.
            Assert.Contains("/Subtype/Image", File.ReadAllText(file + ".pdf").Replace(" /", "/"));
        }

        [Fact]
        public void RefreshNarrowsTheStatisticsTheCurveAndTheExportsToTheRange()
        {
            Download();
            // The range runs from the second reading to the third.
            Get<DateTimePicker>(report, "dtpStart").Value = readings[1].RecordTime;
            Get<DateTimePicker>(report, "dtpEnd").Value = readings[2].RecordTime;
            Click(report, "btnRefresh_Click");

            // Of the two readings in range, 23.4 is the maximum and 19.2 the minimum.
            Assert.Equal("23.4", Get<TextBox>(report, "txtTemMax").Text);
            Assert.Equal("19.2", Get<TextBox>(report, "txtTemMin").Text);
            Get<TabControl>(frm, "tbcMain").SelectedTab = Get<TabPage>(frm, "tbpCurve");
            var browser = Get<Gecko.GeckoWebBrowser>(Get<Ctrl_Curve>(frm, "ctrlCurve"), "wbContent");
            // The curve page loads asynchronously, so messages are pumped until the second
            // reading's value appears.
            Assert.True(Pump(() => browser.Text.Contains(",23.4]")));
            Assert.DoesNotContain(",21.5]", browser.Text);

            // The text export now holds only the second and third readings: the second's time must
            // appear, and the first's and the fourth's must not.
            Export(ExportType.Text, ".txt");
            string text = File.ReadAllText(file + ".txt");
            Assert.Contains("2026-05-20 08:05:00", text);
            Assert.DoesNotContain("2026-05-20 08:00:00", text);
            Assert.DoesNotContain("2026-05-20 08:15:00", text);

            // Another range under a culture with decimal commas: only its readings reach the
            // page, with decimal points.
            var scripts = new List<string>();
            // Keeps every text the browser shows, so a page still built for the old range would be
            // caught.
            browser.TextChanged += (s, e) => scripts.Add(browser.Text);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The de-DE culture writes decimals with a comma, so 25.1 would show as "25,1" if the
            // page were built in the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Get<DateTimePicker>(report, "dtpStart").Value = readings[3].RecordTime;
                Get<DateTimePicker>(report, "dtpEnd").Value = readings[3].RecordTime;
                Click(report, "btnRefresh_Click");
            }
            finally
            {
                // The culture is restored in a finally block so that a failing refresh does not
                // leave later tests under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Contains(",25.1]", browser.Text);
            // No page built from here on may hold the earlier range's value.
            Assert.DoesNotContain(scripts, t => t.Contains(",23.4]"));
        }

        [Fact]
        public void ACancelledDialogWritesNothingAndAnExportWithoutDataFails()
        {
            // With no download yet, the report has no data and the export reports ExportFailed.
            Assert.Equal(export.ExportFailed, Export(ExportType.Excel, ".xlsx"));

            Download();
            // Every dialog is cancelled. The export returns an empty string, and only one dialog,
            // the save dialog, is seen.
            using (var answers = new DialogAnswerer((f, t) => DialogResult.Cancel))
            {
                Assert.Equal("", report.Export(ExportType.Pdf));
                Assert.Single(answers.Texts);
            }
            // Nothing with the ".pdf" name may exist after the cancel.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".pdf"));
        }
    }
}
