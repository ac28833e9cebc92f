/*
 * Records: a download saved as a record, the query page's criteria, showing a record's data and
 * curve, renaming and deleting it, and the all-or-nothing transaction they rest on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELDANOR.USBLogger.DataAccess;
using SELDANOR.USBLogger.Model;
using Xunit;
using static SELDANOR.USBLogger.Tests.TestSupport;

namespace SELDANOR.USBLogger.Tests
{
    /// <summary>
    /// Each test gets a fresh instance, so the constructor's clean-up runs before every test
    /// against the shared DataOpt database.
    /// </summary>
    public class RecordTests : IDisposable
    {
        private readonly FrmMain frm;

        public RecordTests()
        {
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", null);
            // Both tables are emptied so that every row count in a test starts from zero.
            DataOpt.Instance.ExecuteSQL("delete from tbHistory");
            DataOpt.Instance.ExecuteSQL("delete from tbRecord");
            frm = new FrmMain();
            frm.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            frm.Dispose();
        }

        /// <summary>
        /// Takes temperature and humidity in pairs. The loop steps i by 2, so the pair at i = 2k
        /// gets 5 * 2k / 2 = 5k minutes; three pairs get 0, 5 and 10 minutes. An odd count makes
        /// the last Hum read run past the array and throw.
        /// </summary>
        internal static List<HistoryData> Readings(DateTime start, params float[] temHum)
        {
            var list = new List<HistoryData>();
            for (int i = 0; i < temHum.Length; i += 2)
                list.Add(new HistoryData { RecordTime = start.AddMinutes(5 * i / 2), Tem = temHum[i], Hum = temHum[i + 1] });
            return list;
        }

        /// <summary>
        /// Builds the device info and parameters and returns whatever SaveRecord returns. For three
        /// readings the first test expects 4. The upper temperature limit of 30.5 and the UseF flag
        /// are read back by the later tests.
        /// </summary>
        private static int Save(string name, List<HistoryData> readings, bool useF = false)
        {
            var info = new DeviceInfo { DeviceModel = "TH20", DeviceName = "冷库", MAC = "0001ABFF" };
            var param = new DeviceParameter { NormalRecordInterval = 300, StartDelay = 60, TemUpperLimit = 30.5f, TemLowerLimit = -10f, HumUpperLimit = 80f, HumLowerLimit = 20f, UseF = useF };
            return new FrmSaveRecords(info, param, readings).SaveRecord(name);
        }

        private static DataTable Table(string sql)
        {
            // Only the first table of the query's result set is used.
            return DataOpt.Instance.QueryData(sql).Tables[0];
        }

        private static object Prop(object item, string name)
        {
            // List items are read through their RecordName property by reflection, since their
            // type is not named here.
            return item.GetType().GetProperty(name).GetValue(item, null);
        }

        /// <summary>
        /// Checks a query option, lets the caller fill in the criteria, and runs the query. The
        /// names are sorted so the list box's order does not matter.
        /// </summary>
        private List<string> Query(string option, Action set = null)
        {
            Get<RadioButton>(frm, option).Checked = true;
            set?.Invoke();
            Click(frm, "btnQuery_Click");
            return Get<ListBox>(frm, "lstRecName").Items.Cast<object>().Select(i => (string)Prop(i, "RecordName")).OrderBy(n => n).ToList();
        }

        private void Select(string name)
        {
            // An exact-name query, so choosing the first item selects that record and fills its
            // labels.
            Query("optName", () => { Get<CheckBox>(frm, "chkLike").Checked = false; Get<TextBox>(frm, "txtRecordName").Text = name; });
            Get<ListBox>(frm, "lstRecName").SelectedIndex = 0;
        }

        [Fact]
        public void SaveWritesTheRecordSummaryAndEveryReading()
        {
            var start = new DateTime(2026, 1, 5, 8, 0, 0);
            Assert.Equal(4, Save("A", Readings(start, 20.5f, 50f, 25.1f, 45.5f, 18.3f, 60.2f), true));

            DataRow r = Table("select * from tbRecord").Rows.Cast<DataRow>().Single();
            Assert.Equal("A", r["RecordName"]);
            Assert.Equal("冷库", r["DeviceName"]);
            Assert.Equal("0001ABFF", r["MAC"]);
            // The interval column comes back as a long.
            Assert.Equal(300L, r["RecordInterval"]);
            Assert.Equal(30.5, r["TemUpperLimit"]);
            // The temperatures are 20.5, 25.1 and 18.3, and the humidities 50, 45.5 and 60.2, so
            // the minima and maxima are 18.3, 25.1, 45.5 and 60.2, read back as doubles.
            Assert.Equal(new[] { 18.3, 25.1, 45.5, 60.2 }, new[] { r["TemMin"], r["TemMax"], r["HumMin"], r["HumMax"] }.Cast<double>());
            Assert.Equal("2026-01-05 08:00:00", r["RecordDateBegin"]);
            // The end is the third reading's time, 10 minutes after the first.
            Assert.Equal("2026-01-05 08:10:00", r["RecordDateEnd"]);
            // UseF was saved as true and is stored as 1.
            Assert.Equal(1L, r["UseF"]);
            Assert.Equal(3, Table("select * from tbHistory where RecordID='" + r["RecordID"] + "'").Rows.Count);
        }

        [Fact]
        public void SaveBeforeAnyDownloadSaysThereIsNoData()
        {
            using (var answers = new DialogAnswerer((f, t) => DialogResult.OK))
            {
                Click(frm, "tsbtnSaveToDB_Click");
                // The only dialog seen is the no-data message, in the current language.
                Assert.Equal(new[] { MultilanManagerText("FrmMain", "Msg", "NoDataRecord") }, answers.Texts);
            }
        }

        private static string MultilanManagerText(string form, string control, string key)
        {
            return Multilanguage.MultilanManager.Instance[form, control, key];
        }

        [Fact]
        public void EachCriterionFindsOnlyTheMatchingRecords()
        {
            Save("冷库A", Readings(new DateTime(2026, 1, 5, 8, 0, 0), 2f, 40f, 5f, 45f));
            Save("仓库B", Readings(new DateTime(2026, 3, 9, 8, 0, 0), 20f, 60f, 25f, 70f));
            // Moves B's save date back, so the save-date query can tell B and A apart.
            DataOpt.Instance.ExecuteSQL("update tbRecord set CreateDate='2025-01-01 12:00:00' where RecordName='仓库B'");

            Assert.Equal(new[] { "冷库A" }, Query("optName", () => { Get<CheckBox>(frm, "chkLike").Checked = false; Get<TextBox>(frm, "txtRecordName").Text = "冷库A"; }));
            // chkLike is still unchecked from the previous query, so this exact match on "冷库"
            // finds nothing.
            Assert.Empty(Query("optName", () => Get<TextBox>(frm, "txtRecordName").Text = "冷库"));
            Assert.Equal(new[] { "仓库B", "冷库A" }, Query("optName", () => { Get<CheckBox>(frm, "chkLike").Checked = true; Get<TextBox>(frm, "txtRecordName").Text = "库"; }));
            // Only B's moved save date falls inside this range.
            Assert.Equal(new[] { "仓库B" }, Query("optSaveDate", () => { Get<DateTimePicker>(frm, "dtpStart").Value = new DateTime(2024, 12, 31); Get<DateTimePicker>(frm, "dtpEnd").Value = new DateTime(2025, 1, 2); }));
            Assert.Equal(new[] { "冷库A" }, Query("optRecDate", () => { Get<DateTimePicker>(frm, "dtpStart2").Value = new DateTime(2026, 1, 1); Get<DateTimePicker>(frm, "dtpEnd2").Value = new DateTime(2026, 2, 1); }));
            // B's temperatures, 20 and 25, lie within 10–30; A's, 2 and 5, do not.
            Assert.Equal(new[] { "仓库B" }, Query("optValue", () => { Get<RadioButton>(frm, "optTem").Checked = true; Get<TextBox>(frm, "txtMinValue").Text = "10"; Get<TextBox>(frm, "txtMaxValue").Text = "30"; }));
            // A's humidities, 40 and 45, lie within 30–50; B's, 60 and 70, do not.
            Assert.Equal(new[] { "冷库A" }, Query("optValue", () => { Get<RadioButton>(frm, "optHum").Checked = true; Get<TextBox>(frm, "txtMinValue").Text = "30"; Get<TextBox>(frm, "txtMaxValue").Text = "50"; }));

            Select("冷库A");
            Assert.Equal("冷库A", Get<Label>(frm, "labRecordName").Text);
            Assert.Equal("冷库", Get<Label>(frm, "labDeviceName").Text);
            Assert.Equal("TH20", Get<Label>(frm, "labDeviceModel").Text);
            // A's save date was left as it was at save time, so it starts with today's date.
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), Get<Label>(frm, "labCreateTime").Text);
        }

        [Fact]
        public void ShowDataAndShowCurveUseTheSelectedRecordsReadings()
        {
            // A is saved with UseF, which ShowCurve is expected to carry over to the report.
            Save("A", Readings(new DateTime(2026, 1, 5, 8, 0, 0), 2f, 40f, 5.5f, 45f), true);
            Save("B", Readings(new DateTime(2026, 3, 9, 8, 0, 0), 20f, 60f, 25f, 70f, 21f, 65f));
            Select("A");

            Click(frm, "btnShowData_Click");
            var grid = Get<DataGridView>(frm, "dgvData");
            // Only A's two readings reach the grid, not B's three.
            Assert.Equal(2, ((DataTable)grid.DataSource).Rows.Count);

            Click(frm, "btnShowCurve_Click");
            var report = Get<Ctrl_Report>(frm, "ctrlReport");
            Assert.Equal(new[] { 2f, 5.5f }, report.DataList.Select(d => d.Tem));
            Assert.True(report.UseF);
            Assert.Equal("5.5", Get<TextBox>(report, "txtTemMax").Text);
            Assert.Equal("30.5", Get<TextBox>(report, "txtTemUpperLimit").Text);
            var browser = Get<Gecko.GeckoWebBrowser>(Get<Ctrl_Curve>(frm, "ctrlCurve"), "wbContent");
            // The curve page loads asynchronously, so messages are pumped until its data call
            // appears.
            Assert.True(Pump(() => browser.Text.Contains("LoadData(")));
            Assert.Contains(",5.5]", browser.Text);
            // 25 is one of B's temperatures, so it must not be on the page.
            Assert.DoesNotContain(",25]", browser.Text);
            Assert.Same(Get<TabPage>(frm, "tbpCurve"), Get<TabControl>(frm, "tbcMain").SelectedTab);
        }

        [Fact]
        public void RenameAndDeleteChangeTheRecordAndTheList()
        {
            Save("A", Readings(new DateTime(2026, 1, 5, 8, 0, 0), 2f, 40f, 5f, 45f));
            Save("B", Readings(new DateTime(2026, 3, 9, 8, 0, 0), 20f, 60f));
            Select("A");
            // The rename dialog gets the new name typed in and its OK button pressed by the
            // answerer itself.
            using (new DialogAnswerer((f, t) =>
            {
                Get<TextBox>(f, "txtName").Text = "A2";
                Get<Button>(f, "btnOK").PerformClick();
                return DialogResult.OK;
            }))
            {
                Click(frm, "btnRenameRec_Click");
            }
            Assert.Empty(Get<ListBox>(frm, "lstRecName").Items);   // the query for "A" runs again
            Select("A2");
            Assert.Equal("A2", Get<Label>(frm, "labRecordName").Text);

            // Deletes the selected A2. B and its single reading remain, so A2's two reading rows
            // went with the record.
            Click(frm, "btnDelRec_Click");
            Assert.Empty(Get<ListBox>(frm, "lstRecName").Items);
            Assert.Equal(new object[] { "B" }, Table("select RecordName from tbRecord").Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.Equal(1, Table("select * from tbHistory").Rows.Count);
        }

        [Fact]
        public void ATransactionWithAFailingStatementWritesNothing()
        {
            // The first statement is valid, but the second targets a table that does not exist.
            int res = DataOpt.Instance.ExecuteSQLTran(new List<KeyValuePair<string, object[]>>
            {
                new KeyValuePair<string, object[]>("insert into tbHistory (RecordID, Tem, Hum, RecordTime) values (?, ?, ?, ?)", new object[] { "x", 1.0, 2.0, "2026-01-01 00:00:00" }),
                new KeyValuePair<string, object[]>("insert into tbNothing values (?)", new object[] { 1 })
            });
            Assert.Equal(0, res);
            // A result of 0 and an empty tbHistory show that the first insert was rolled back as
            // well.
            Assert.Equal(0, Table("select * from tbHistory").Rows.Count);
        }
    }
}
