/*
 * Holds a logger's full reading list, shows the readings that fall inside a chosen time range as
 * statistics and a chart, and exports that same range. Setting DataList stores the full list and
 * moves the two pickers to its earliest and latest record times. The refresh button then filters
 * by the pickers into partDataList, redraws, and raises OnDataRefreshed. Drawing reads the limits
 * back from the text boxes that DeviceParam fills, so DeviceParam must be set first. Drawing also
 * writes the chart image that the Excel, Word and PDF exports use, so it must run before those
 * exports for the image to match the range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELDANOR.USBLogger.Common;
using SELDANOR.USBLogger.Model;
using SELDANOR.USBLogger.Multilanguage;
using ZedGraph;

namespace SELDANOR.USBLogger
{
    public partial class Ctrl_Report : UserControl
    {
        /// <summary>
        /// Full reading list as last given to DataList; filtering never changes it.
        /// </summary>
        List<HistoryData> dataList;
        /// <summary>
        /// Readings in the current range, used for the statistics, the chart and every export;
        /// until the first refresh it is the same list object as dataList.
        /// </summary>
        List<HistoryData> partDataList;

        string _xAxisTitle = "日期";
        string _temName = "温度";
        string _humName = "湿度";
        /// <summary>
        /// Used only by Export to choose between ℉ and ℃ as the unit text; the chart values are
        /// drawn as stored.
        /// </summary>
        bool _useF = false;
        /// <summary>
        /// Set by the DeviceInfo setter and used only by the Word export.
        /// </summary>
        string _mac = "";

        public Ctrl_Report()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 数据刷新委托
        /// </summary>
        /// <param name="dataList"></param>
        public delegate void OnDataRefreshedHandler(List<HistoryData> dataList);
        /// <summary>
        /// 数据刷新委托事件
        /// </summary>
        public event OnDataRefreshedHandler OnDataRefreshed;
       
        /// <summary>
        /// X轴标题
        /// </summary>
        public string XAxisTitle
        {
            get { return _xAxisTitle; }
            set { _xAxisTitle = value; }
        }
        /// <summary>
        /// 温度名称
        /// </summary>
        public string TemName
        {
            get { return _temName; }
            set { _temName = value; }
        }
        /// <summary>
        /// 湿度名称
        /// </summary>
        public string HumName
        {
            get { return _humName; }
            set { _humName = value; }
        }
        /// <summary>
        /// 使用华氏度
        /// </summary>
        public bool UseF
        {
            get { return _useF; }
            set { _useF = value; }
        }
        /// <summary>
        /// 开始时间标签文字
        /// </summary>
        public string StartTimeText
        {
            // The label-text properties below write straight to the designer labels; those same
            // texts become the row labels in exports, and the limit ones also become chart legend
            // names.
            get { return lbStartTime.Text; }
            set { lbStartTime.Text = value; }
        }
        /// <summary>
        /// 截至时间标签文字
        /// </summary>
        public string EndTimeText
        {
            get { return lbEndTime.Text; }
            set { lbEndTime.Text = value; }
        }
        /// <summary>
        /// 刷新按钮文字
        /// </summary>
        public string RefreshText
        {
            get { return btnRefresh.Text; }
            set { btnRefresh.Text = value; }
        }
        /// <summary>
        /// 型号标签文字
        /// </summary>
        public string DeviceModelText
        {
            get { return lbDeviceModel.Text; }
            set { lbDeviceModel.Text = value; }
        }
        /// <summary>
        /// 设备名称标签文字
        /// </summary>
        public string DeviceNameText
        {
            get { return lbDeviceName.Text; }
            set { lbDeviceName.Text = value; }
        }
        /// <summary>
        /// 启动延时标签文字
        /// </summary>
        public string StartDelayText
        {
            get { return lbStartDelay.Text; }
            set { lbStartDelay.Text = value; }
        }
        /// <summary>
        /// 记录间隔标签文字
        /// </summary>
        public string RecordIntervalText
        {
            get { return lbRecordInterval.Text; }
            set { lbRecordInterval.Text = value; }
        }
        /// <summary>
        /// 温度上限标签文字
        /// </summary>
        public string TemUpperLimitText
        {
            // Also used as the legend name of the temperature upper-limit line in DrawReportCauve.
            get { return lbTemUpperLimit.Text; }
            set { lbTemUpperLimit.Text = value; }
        }
        /// <summary>
        /// 温度下限标签文字
        /// </summary>
        public string TemLowerLimitText
        {
            get { return lbTemLowerLimit.Text; }
            set { lbTemLowerLimit.Text = value; }
        }
        /// <summary>
        /// 湿度上限标签文字
        /// </summary>
        public string HumUpperLimitText
        {
            get { return lbHumUpperLimit.Text; }
            set { lbHumUpperLimit.Text = value; }
        }
        /// <summary>
        /// 湿度下限标签文字
        /// </summary>
        public string HumLowerLimitText
        {
            get { return lbHumLowerLimit.Text; }
            set { lbHumLowerLimit.Text = value; }
        }
        /// <summary>
        /// 温度最高值标签文字
        /// </summary>
        public string TemMaxText
        {
            get { return lbTemMax.Text; }
            set { lbTemMax.Text = value; }
        }
        /// <summary>
        /// 温度最低值标签文字
        /// </summary>
        public string TemMinText
        {
            get { return lbTemMin.Text; }
            set { lbTemMin.Text = value; }
        }
        /// <summary>
        /// 温度平均值标签文字
        /// </summary>
        public string TemAvgText
        {
            get { return lbTemAvg.Text; }
            set { lbTemAvg.Text = value; }
        }
        /// <summary>
        /// 湿度最高值标签文字
        /// </summary>
        public string HumMaxText
        {
            get { return lbHumMax.Text; }
            set { lbHumMax.Text = value; }
        }
        /// <summary>
        /// 湿度最低值标签文字
        /// </summary>
        public string HumMinText
        {
            get { return lbHumMin.Text; }
            set { lbHumMin.Text = value; }
        }
        /// <summary>
        /// 湿度平均值标签文字
        /// </summary>
        public string HumAvgText
        {
            get { return lbHumAvg.Text; }
            set { lbHumAvg.Text = value; }
        }
        /// <summary>
        /// 历史数据列表
        /// </summary>
        public List<HistoryData> DataList
        {
            get
            {
                return dataList;
            }

            set
            {
                try
                {
                    // Both fields take the same reference, so until a refresh filters it, exports
                    // and drawing use the whole list; setting this does not redraw by itself.
                    dataList = value;
                    partDataList = value;
                    if (value != null)
                    {
                        // An empty list makes Min throw InvalidOperationException, which the empty
                        // catch swallows, so the pickers keep their old values while both fields
                        // already hold the new list.
                        dtpStart.Value = dataList.Min(a => a.RecordTime);
                        dtpEnd.Value = dataList.Max(a => a.RecordTime);
                    }                    
                }catch(Exception)
                { }

            }
        }
      /// <summary>
      /// 设备信息
      /// </summary>
        public DeviceInfo DeviceInfo
        {
            set
            {                
                // Invoke runs the assignments synchronously on the UI thread, so this setter can
                // be called from a worker thread; the control's handle must already exist or
                // Invoke throws.
                Invoke(new Action(() => {
                    txtDeviceModel.Text = value.DeviceModel;
                    txtDeviceName.Text = value.DeviceName;
                    // A null value throws inside the delegate, and Invoke passes that exception on
                    // to the caller.
                    _mac = value.MAC;
                })); 
            }
        }
        /// <summary>
        /// 设备参数
        /// </summary>
        public DeviceParameter DeviceParam
        {
            set
            {
                Invoke(new Action(()=> {
                    txtStartDelay.Text = value.StartDelay.ToString();
                    txtRecordInterval.Text = value.NormalRecordIntervalText;
                    // One decimal in the current culture, e.g. 25 becomes "25.0"; DrawReportCauve
                    // parses these strings back with double.Parse in the same culture, so the two
                    // steps match.
                    txtTemUpperLimit.Text = value.TemUpperLimit.ToString("f1");
                    txtTemLowerLimit.Text = value.TemLowerLimit.ToString("f1");
                    txtHumUpperLimit.Text = value.HumUpperLimit.ToString("f1");
                    txtHumLowerLimit.Text = value.HumLowerLimit.ToString("f1");
                }));                

            }
        }
        /// <summary>
        /// 导出设置
        /// </summary>
        public Export export { get; set; }
        /// <summary>
        /// 执行导出 
        /// </summary>
        /// <param name="exportType"></param>
        /// <returns></returns>
        public string Export(ExportType exportType)
        {
            // Header is model, then name, then the picker range with no separators, e.g. model
            // "A1" and name "B" give "A1B" followed by the start time, a dash and the end time.
            string headText = txtDeviceModel.Text + txtDeviceName.Text + dtpStart.Value.ToString("yyyy/MM/dd HH:mm") + "-" + dtpEnd.Value.ToString("yyyy/MM/dd HH:mm") + "\r\n";
            string temUnit = _useF ? "℉" : "℃";
            string temTagText = temUnit;            
            // A model ending in "TT" in any letter case gets the temperature unit on its second
            // channel too, e.g. "x-tt" becomes "X-TT" and takes "℃"; every other model gets "%".
            string humTagText = txtDeviceModel.Text.ToUpper().EndsWith("TT") ? temUnit : "%";          
            switch (exportType)
            {
                case ExportType.Text:
                    // The default file name is the device name plus a yyyyMMddHHmmss timestamp;
                    // the filter supplies the extension.
                    SaveFileDialog sfdTxt = new SaveFileDialog { Filter = "*.txt|*.txt", FileName = txtDeviceName.Text + DateTime.Now.ToString("yyyyMMddHHmmss") };
                    if (sfdTxt.ShowDialog() == DialogResult.OK)
                    {
                        // The exporter's result string is passed back unchanged; a cancelled
                        // dialog falls through to break and ends with an empty string.
                        return export.ExportTXT(partDataList, sfdTxt.FileName, headText, temTagText, humTagText);
                    }
                    break;
                case ExportType.Excel:
                    SaveFileDialog sfd = new SaveFileDialog { Filter = "*.xlsx|*.xlsx", FileName = txtDeviceName.Text + DateTime.Now.ToString("yyyyMMddHHmmss") };
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // Label and value pairs taken from the screen, so the exported captions
                        // follow whatever texts the label properties currently hold.
                        List<KeyValuePair<string, string>> others = new List<KeyValuePair<string, string>>();                        
                        others.Add(new KeyValuePair<string, string>(lbDeviceModel.Text, txtDeviceModel.Text));                                               
                        others.Add(new KeyValuePair<string, string>(lbDeviceName.Text, txtDeviceName.Text));
                        others.Add(new KeyValuePair<string, string>(lbStartDelay.Text, txtStartDelay.Text));                        
                        others.Add(new KeyValuePair<string, string>(lbRecordInterval.Text, txtRecordInterval.Text));                       
                        others.Add(new KeyValuePair<string, string>(lbTemUpperLimit.Text, txtTemUpperLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbTemLowerLimit.Text, txtTemLowerLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbHumUpperLimit.Text, txtHumUpperLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbHumLowerLimit.Text, txtHumLowerLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbStartTime.Text, dtpStart.Value.ToString("yyyy-MM-dd HH:mm:ss")));
                        others.Add(new KeyValuePair<string, string>(lbEndTime.Text, dtpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss")));
                        // Passes the path of the chart image that the last DrawReportCauve call
                        // saved in the application folder.
                        return export.ExportExcel(partDataList, sfd.FileName, headText, temTagText, humTagText, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "curve.bmp"), others);
                    }
                    break;
                case ExportType.Doc:
                    SaveFileDialog sfdWord = new SaveFileDialog { Filter = "*.docx|*.docx", FileName = txtDeviceName.Text + DateTime.Now.ToString("yyyyMMddHHmmss") };
                    if (sfdWord.ShowDialog() == DialogResult.OK)
                    {
                        List<KeyValuePair<string, string>> others = new List<KeyValuePair<string, string>>();
                        others.Add(new KeyValuePair<string, string>(lbDeviceModel.Text, txtDeviceModel.Text));                        
                        others.Add(new KeyValuePair<string, string>(lbDeviceName.Text, txtDeviceName.Text));
                        // Only the Word export adds the device MAC row; its caption is looked up
                        // through MultilanManager with these three keys, not taken from a label on
                        // this control.
                        others.Add(new KeyValuePair<string, string>(MultilanManager.Instance["FrmDeviceStatus", "lbDeviceMAC", "Text"], _mac));
                        others.Add(new KeyValuePair<string, string>(lbStartDelay.Text, txtStartDelay.Text));
                        others.Add(new KeyValuePair<string, string>(lbRecordInterval.Text, txtRecordInterval.Text));
                        others.Add(new KeyValuePair<string, string>(lbTemUpperLimit.Text, txtTemUpperLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbTemLowerLimit.Text, txtTemLowerLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbHumUpperLimit.Text, txtHumUpperLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbHumLowerLimit.Text, txtHumLowerLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbStartTime.Text, dtpStart.Value.ToString("yyyy-MM-dd HH:mm:ss")));
                        others.Add(new KeyValuePair<string, string>(lbEndTime.Text, dtpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss")));
                        return export.ExportDoc(partDataList, sfdWord.FileName, headText, temTagText, humTagText, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "curve.bmp"), others);
                    }
                    break;
                case ExportType.Pdf:
                    SaveFileDialog sfdPdf = new SaveFileDialog { Filter = "*.pdf|*.pdf", FileName = txtDeviceName.Text + DateTime.Now.ToString("yyyyMMddHHmmss") };
                    if (sfdPdf.ShowDialog() == DialogResult.OK)
                    {
                        List<KeyValuePair<string, string>> others = new List<KeyValuePair<string, string>>();
                        others.Add(new KeyValuePair<string, string>(lbDeviceModel.Text, txtDeviceModel.Text));                       
                        others.Add(new KeyValuePair<string, string>(lbDeviceName.Text, txtDeviceName.Text));
                        others.Add(new KeyValuePair<string, string>(lbStartDelay.Text, txtStartDelay.Text));
                        others.Add(new KeyValuePair<string, string>(lbRecordInterval.Text, txtRecordInterval.Text));
                        others.Add(new KeyValuePair<string, string>(lbTemUpperLimit.Text, txtTemUpperLimit.Text));
                        // In the PDF list the two upper limits come before the two lower limits,
                        // unlike the Excel and Word lists.
                        others.Add(new KeyValuePair<string, string>(lbHumUpperLimit.Text, txtHumUpperLimit.Text));                        
                        others.Add(new KeyValuePair<string, string>(lbTemLowerLimit.Text, txtTemLowerLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbHumLowerLimit.Text, txtHumLowerLimit.Text));
                        others.Add(new KeyValuePair<string, string>(lbStartTime.Text, dtpStart.Value.ToString("yyyy-MM-dd HH:mm:ss")));
                        others.Add(new KeyValuePair<string, string>(lbEndTime.Text, dtpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss")));
                        return export.ExportPDF(partDataList, sfdPdf.FileName, headText, temTagText, humTagText, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "curve.bmp"), others);
                    }
                    break;
                default: break;
            }

            // Reached when the dialog is cancelled or the export type matches no case.
            return "";
        }
        /// <summary>
        /// The chart's double-click handler of the latest draw.
        /// </summary>
        private MouseEventHandler restoreScale;

        /// <summary>
        /// 绘制曲线
        /// </summary>
        public void DrawReportCauve()
        {
            // Any exception stops drawing silently; e.g. an empty limit text box makes
            // double.Parse throw after the statistics are filled but before the chart is rebuilt.
            try
            {
                // With nothing to show, the previous statistics and chart stay on screen
                // unchanged.
                if (partDataList == null || partDataList.Count <= 0)
                    return;

                // Statistics cover only the filtered range and are shown with one decimal.
                txtTemMax.Text = partDataList.Max(a => a.Tem).ToString("f1");
                txtTemMin.Text = partDataList.Min(a => a.Tem).ToString("f1");
                txtTemAvg.Text = partDataList.Average(a => a.Tem).ToString("f1");
                txtHumMax.Text = partDataList.Max(a => a.Hum).ToString("f1");
                txtHumMin.Text = partDataList.Min(a => a.Hum).ToString("f1");
                txtHumAvg.Text = partDataList.Average(a => a.Hum).ToString("f1");

                GraphPane myPane = zedGraphControl1.GraphPane;
                // Undoes any user zoom on the pane before the new data replaces it.
                zedGraphControl1.RestoreScale(myPane);
                // Removes the old curves so that a redraw does not stack new lines on top of them.
                myPane.CurveList.Clear();
                myPane.Title.Text = txtDeviceModel.Text + txtDeviceName.Text + dtpStart.Value.ToString("yyyy/MM/dd HH:mm") + "-" + dtpEnd.Value.ToString("yyyy/MM/dd HH:mm");
                myPane.XAxis.Title.Text = _xAxisTitle;
                myPane.XAxis.Title.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
                // On a text axis points are spaced by their position in the list, so uneven gaps
                // between record times are drawn as even steps.
                myPane.XAxis.Type = AxisType.Text;
                myPane.YAxis.Title.IsVisible = false;

                int count = partDataList.Count;

                double[] calArrayTem = new double[count];
                double[] calArrayTemMax = new double[count];
                double[] calArrayTemMin = new double[count];

                double[] calArrayHum = new double[count];
                double[] calArrayHumMax = new double[count];
                double[] calArrayHumMin = new double[count];

                string[] labelArrayDate = new string[count];
                
                // Starting values that any real temperature replaces; only temperature is tracked,
                // so humidity never affects the axis adjustment below.
                double max = -999;
                double min = 999;

                for (int i = 0; i < count; i++)
                {
                    // The embedded newline prints each label as a date line over a time line.
                    labelArrayDate[i] = partDataList[i].RecordTime.ToString("yyyy-MM-dd\nHH:mm:ss");
                    calArrayTem[i] = partDataList[i].Tem;
                    // Each limit is repeated for every point so that it draws as a flat line
                    // across the chart; the text is parsed again on every pass.
                    calArrayTemMax[i] = double.Parse(txtTemUpperLimit.Text);
                    calArrayTemMin[i] = double.Parse(txtTemLowerLimit.Text);
                    calArrayHum[i] = partDataList[i].Hum;
                    calArrayHumMax[i] = double.Parse(txtHumUpperLimit.Text);
                    calArrayHumMin[i] = double.Parse(txtHumLowerLimit.Text);
                    if (calArrayTem[i] > max)
                    {
                        max = calArrayTem[i];
                    }
                    if (calArrayTem[i] < min)
                    {
                        min = calArrayTem[i];

                    }
                }

                myPane.XAxis.Scale.TextLabels = labelArrayDate;
                myPane.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
                myPane.XAxis.Scale.FontSpec.Size = 10;
                myPane.XAxis.Title.FontSpec.FontColor = Color.Black;

                // X values are null, so the points go by position, which lines them up with the
                // text labels built above.
                LineItem myCurveTem = myPane.AddCurve(_temName, null, calArrayTem, Color.FromArgb(137, 165, 78), SymbolType.Circle);
                myCurveTem.Symbol.Fill = new Fill(Color.FromArgb(137, 165, 78));
                myCurveTem.Symbol.Size = 3;
                myCurveTem.Line.Width = 2.0F;
                myCurveTem.IsY2Axis = false;

                LineItem myCurveHum = myPane.AddCurve(_humName, null, calArrayHum, Color.FromArgb(69, 114, 167), SymbolType.Circle);
                myCurveHum.Symbol.Fill = new Fill(Color.FromArgb(69, 114, 167));
                myCurveHum.Symbol.Size = 3;
                myCurveHum.Line.Width = 2.0F;
                myCurveHum.IsY2Axis = false;

                // The four limit lines have no symbols and a thinner line than the data curves,
                // and they take their legend names from the limit label texts.
                LineItem myCurveTemMax = myPane.AddCurve(TemUpperLimitText, null, calArrayTemMax, Color.FromArgb(255, 0, 0), SymbolType.None);
                myCurveTemMax.Symbol.Fill = new Fill(Color.FromArgb(255, 0, 0));
                myCurveTemMax.Symbol.Size = 1;
                myCurveTemMax.Line.Width = 1.0F;
                myCurveTemMax.IsY2Axis = false;

                LineItem myCurveTemMin = myPane.AddCurve(TemLowerLimitText, null, calArrayTemMin, Color.FromArgb(255, 162, 23), SymbolType.None);
                myCurveTemMin.Symbol.Fill = new Fill(Color.FromArgb(255, 162, 23));
                myCurveTemMin.Symbol.Size = 1;
                myCurveTemMin.Line.Width = 1.0F;
                myCurveTemMin.IsY2Axis = false;

                LineItem myCurveHumMax = myPane.AddCurve(HumUpperLimitText, null, calArrayHumMax, Color.FromArgb(1, 36, 241), SymbolType.None);
                myCurveHumMax.Symbol.Fill = new Fill(Color.FromArgb(1, 36, 241));
                myCurveHumMax.Symbol.Size = 1;
                myCurveHumMax.Line.Width = 1.0F;
                myCurveHumMax.IsY2Axis = false;

                LineItem myCurveHumMin = myPane.AddCurve(HumLowerLimitText, null, calArrayHumMin, Color.FromArgb(246, 35, 198), SymbolType.None);
                myCurveHumMin.Symbol.Fill = new Fill(Color.FromArgb(246, 35, 198));
                myCurveHumMin.Symbol.Size = 1;
                myCurveHumMin.Line.Width = 1.0F;
                myCurveHumMin.IsY2Axis = false;

                myPane.XAxis.MajorGrid.IsVisible = true;

                myPane.YAxis.Scale.FontSpec.Size = 10;
                myPane.YAxis.Scale.FontSpec.FontColor = Color.Red;

                myPane.YAxis.Title.FontSpec.FontColor = Color.Red;
                myPane.YAxis.MajorTic.IsOpposite = false;
                myPane.YAxis.MinorTic.IsOpposite = false;

                myPane.YAxis.MajorGrid.IsZeroLine = false;
                myPane.YAxis.MajorGrid.IsVisible = true;
                myPane.YAxis.Scale.Align = AlignP.Inside;

                // Widens a narrow temperature span; e.g. readings from 20 to 22 span 2, so 1.5 is
                // added on each side giving 18.5 to 23.5, then one eighth of that span of 5,
                // 0.625, is added above and half of it below, giving 18.1875 to 24.125.
                double minHeight = 5;

                if (max - min < minHeight)
                {
                    double addHeight = (minHeight - (max - min)) / 2;

                    max = max + addHeight;
                    min = min - addHeight;

                    addHeight = (max - min) / 8;
                    max = max + addHeight;
                    min = min - addHeight / 2;
                }

                // The axis maximum is set only above 100 and the minimum only below 0; otherwise
                // the pane keeps its own scaling.
                if (max > 100)
                {
                    myPane.YAxis.Scale.Max = max;
                }

                if (min < 0)
                {
                    myPane.YAxis.Scale.Min = min;
                }

                myPane.Chart.Fill = new Fill(
                  Color.White, Color.LightGray, 45f);
                
                // Shows a point's values on mouse hover through the handler subscribed next. Both
                // handlers are removed before they are added, so redraws do not stack them.
                zedGraphControl1.IsShowPointValues = true;
                zedGraphControl1.PointValueEvent -= new ZedGraphControl.PointValueHandler(ZedGraphControl1_PointValueEvent);
                zedGraphControl1.PointValueEvent += new ZedGraphControl.PointValueHandler(ZedGraphControl1_PointValueEvent);

                // A double click on the chart undoes any zoom on this pane.
                zedGraphControl1.MouseDoubleClick -= restoreScale;
                restoreScale = (s, e) =>
                {
                    zedGraphControl1.RestoreScale(myPane);
                };
                zedGraphControl1.MouseDoubleClick += restoreScale;
                // AxisChange recalculates the scales for the new curves, and Refresh paints right
                // away so that the image captured below shows the new chart.
                zedGraphControl1.AxisChange();
                zedGraphControl1.Invalidate();
                zedGraphControl1.Refresh();               

                // File.Delete does not throw when the file is missing, so a first run goes
                // straight on to saving.
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "curve.bmp"));
                
                // Saves the on-screen chart to the file the Excel, Word and PDF exports read; any
                // failure here is swallowed by the catch below.
                using (Image image = zedGraphControl1.GetImage())
                using (Bitmap bmp = new Bitmap(image))
                    bmp.Save(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "curve.bmp"));
            }
            catch (Exception) { }
        }
        private string ZedGraphControl1_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            return Ctrl_Curve.ZedGraphControl1_PointValueEvent(sender, pane, curve, iPt);
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        private void DrawReportCauve(DateTime beginTime, DateTime endTime)
        {
            // With no list at all, nothing is drawn and OnDataRefreshed is not raised.
            if (dataList == null)
                return;
            //分段数据
            partDataList = dataList.FindAll(a => a.RecordTime >= beginTime && a.RecordTime <= endTime);
            DrawReportCauve();
            // Raised even when the range is empty, in which case drawing returned early and the
            // old chart stays on screen.
            OnDataRefreshed?.Invoke(partDataList);
        }
        
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The range is taken from the pickers as shown, with seconds, matching their custom
            // format.
            DrawReportCauve(dtpStart.Value, dtpEnd.Value);
        }

    }
}
