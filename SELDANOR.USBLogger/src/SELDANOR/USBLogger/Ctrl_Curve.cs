/*
 * Draws temperature and humidity history, each with constant upper and lower limit lines, in one
 * of two views docked over each other. LoadCurve stores the limit values and picks a view by row
 * count. Large sets go to the native ZedGraph pane; smaller sets go to a local chart page, which
 * receives the data through a script call once it has loaded. The caller sets the series names,
 * limit labels and title beforehand, because both views read those properties rather than
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using SELDANOR.USBLogger.Model;
using ZedGraph;

namespace SELDANOR.USBLogger
{
    public partial class Ctrl_Curve : UserControl
    {
        #region Property
        private bool _useF = false;
        /// <summary>
        /// tem curve name
        /// </summary>
        public string TemName
        {
            // LoadCurve does not assign this. Both views use it as the temperature legend label,
            // and the browser view appends unit1 to it.
            set;
            get;
        }
        /// <summary>
        /// hum curve name
        /// </summary>
        public string HumName
        {
            set;
            get;
        }
        /// <summary>
        /// display name of tem upper limit
        /// </summary>
        public string TemUpperLimitText
        {
            // This is the legend label of the line drawn at TemUpperLimit; it is escaped before
            // being placed in the page script.
            set;
            get;
        }
        /// <summary>
        /// display name of tem lower limit
        /// </summary>
        public string TemLowerLimitText
        {
            set;
            get;
        }

        /// <summary>
        /// display name of hum upper limit
        /// </summary>
        public string HumUpperLimitText 
        {
            set;
            get;
        }
        /// <summary>
        /// display name of hum lower limit
        /// </summary>
        public string HumLowerLimitText
        {
            set;
            get;
        }
        /// <summary>
        /// value of tem upper limit
        /// </summary>
        public float TemUpperLimit
        {
            // Every LoadCurve call overwrites this from temUpperL, which defaults to 0.
            set;
            get;
        }
        /// <summary>
        /// value of tem lower limit
        /// </summary>
        public float TemLowerLimit 
        {
            set;
            get;
        }

        /// <summary>
        /// value of hum upper limit
        /// </summary>
        public float HumUpperLimit
        {
            set;
            get;
        }
        /// <summary>
        /// value of hum lower  limit
        /// </summary>
        public float HumLowerLimit
        {
            set;
            get;
        }
        /// <summary>
        /// chart title
        /// </summary>
        public string MainTitle
        {
            // Becomes the ZedGraph pane title, or the first argument passed to the page's
            // LoadData.
            set;
            get;
        }
        #endregion

        /// <summary>
        /// Both views fill the control; each Load method shows its own view and hides the other.
        /// </summary>
        private Gecko.GeckoWebBrowser wbContent;
        private ZedGraphControl zedGraphControl1;
        private IContainer components = null;

        public Ctrl_Curve()
        {
            InitializeComponent();
        }
        /// <summary>
        /// load data to Zedgraph control
        /// </summary>
        /// <param name="dataList">curve data</param>
        /// <param name="useF">temperature use °F</param>
        public void LoadCurve(List<HistoryData> dataList, bool useF, string unit1 = "", string unit2 = "",float temUpperL = 0f, float temLowerL = 0f, float humUpperL = 0f, float humLowerL = 0f)
        {
            // Stored before branching because both paths read the properties. The browser path
            // reads them only later, when the page finishes loading.
            TemUpperLimit = temUpperL;
            TemLowerLimit = temLowerL;
            HumUpperLimit = humUpperL;
            HumLowerLimit = humLowerL;
            // Inputs of 1,000,000 rows or more use ZedGraph; 999,999 rows still use the page. An
            // empty list takes the page path.
            if (dataList.Count >= 1000000)
            {
                LoadZedGraph(dataList, useF);
            }
            else
            {
                LoadHighStock(dataList, useF, unit1, unit2);
            }
        }

        /// <summary>
        /// Backslashes are doubled first, so the backslashes added afterwards for quotes and line
        /// breaks are not doubled again. For example, it's becomes it\'s inside a single-quoted
        /// script literal; null becomes empty.
        /// </summary>
        private static string EscapeJs(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// The page-load handler of the latest LoadHighStock call.
        /// </summary>
        private EventHandler documentCompleted;

        /// <summary>
        /// load highcharts
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="useF"></param>
        private void LoadHighStock(List<HistoryData> dataList, bool useF,string unit1,string unit2)
        {
            // The browser view is shown before loading starts; the data appears once the page's
            // script runs.
            zedGraphControl1.Visible = false;
            wbContent.Visible = true;
            try
            {
                // The handler is attached before Navigate so that the page's completion triggers
                // the data load. The script calls LoadData inside the page, so it can only run
                // after the document exists. The previous call's handler is removed first, so only
                // this call's list reaches the page.
                wbContent.DocumentCompleted -= documentCompleted;
                documentCompleted = (s, e) =>
                    {
                        //load data
                        StringBuilder json = new StringBuilder();
                        // Sorts the caller's list in place by RecordTime, so the page receives
                        // ascending x values.
                        dataList.Sort((a, b) => a.RecordTime.CompareTo(b.RecordTime));
                        string temName = this.TemName + unit1;
                        string humName = this.HumName + unit2;
                        StringBuilder temData = new StringBuilder();
                        StringBuilder humData = new StringBuilder();
                        StringBuilder temUpperData = new StringBuilder();
                        StringBuilder temLowerData = new StringBuilder();
                        StringBuilder humUpperData = new StringBuilder();
                        StringBuilder humLowerData = new StringBuilder();
                        List<string> timeData = new List<string>();
                        foreach (var item in dataList)
                        {
                            // Ticks are 100 ns, so after the fixed offset is subtracted, dividing
                            // by 10000 gives whole milliseconds. The UTC conversion makes the x
                            // value independent of the local zone, while timeData keeps local
                            // minute labels.
                            string date = (item.RecordTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000L + "";
                            timeData.Add(item.RecordTime.ToString("yyyy-MM-dd HH:mm"));
                            // Each reading becomes "[x,value],", pairing the same x with the
                            // temperature and humidity values, written with a decimal point
                            // whatever the culture.
                            temData.Append("[" + date + "," + item.Tem.ToString(CultureInfo.InvariantCulture) + "],");
                            humData.Append("[" + date + "," + item.Hum.ToString(CultureInfo.InvariantCulture) + "],");
                            // The limits repeat at every timestamp, so each limit line spans
                            // exactly the data's x range.
                            temUpperData.Append("[" + date + "," + this.TemUpperLimit.ToString(CultureInfo.InvariantCulture) + "],");
                            temLowerData.Append("[" + date + "," + this.TemLowerLimit.ToString(CultureInfo.InvariantCulture) + "],");
                            humUpperData.Append("[" + date + "," + this.HumUpperLimit.ToString(CultureInfo.InvariantCulture) + "],");
                            humLowerData.Append("[" + date + "," + this.HumLowerLimit.ToString(CultureInfo.InvariantCulture) + "],");
                        }
                        // Removes the comma left after the last pair; for example,
                        // "[1,20],[2,21]," becomes "[1,20],[2,21]".
                        if (temData.Length > 0)
                            temData = temData.Remove(temData.Length - 1, 1);
                        if (humData.Length > 0)
                            humData = humData.Remove(humData.Length - 1, 1);
                        try
                        {
                            // Invoke runs the evaluation on the browser control's thread, and the
                            // script context is tied to the page's window.
                            wbContent.Invoke(new Action(() =>
                                {
                                    using (var ctx = new Gecko.AutoJSContext(wbContent.Window))
                                    {
                                        // The argument order must match LoadData: title,
                                        // temperature name and data, humidity name and data, the
                                        // two temperature limit labels and arrays, the two
                                        // humidity limit labels and arrays, the time labels, then
                                        // the four limit values as strings.
                                        ctx.EvaluateScript("LoadData('" + EscapeJs(this.MainTitle) + "','" + EscapeJs(temName) + "','[" + temData.ToString() + "]','" + EscapeJs(humName) + "','[" + humData.ToString() + "]', '" + EscapeJs(TemUpperLimitText) + "','" + EscapeJs(TemLowerLimitText) + "', '[" + temUpperData.ToString() + "]', '[" + temLowerData.ToString() + "]', '" + EscapeJs(HumUpperLimitText) + "','" + EscapeJs(HumLowerLimitText) + "', '[" + humUpperData.ToString() + "]', '[" + humLowerData.ToString() + "]'," + string.Format(CultureInfo.InvariantCulture, "'[{0}]','{1}','{2}','{3}','{4}')", string.Join(",", timeData), TemUpperLimit, TemLowerLimit, HumUpperLimit, HumLowerLimit), wbContent.Window.DomWindow);
                                    }
                                }));
                        }
                        catch (Exception err)
                        {
                            AppLog.Write(err.ToString());
                        }
                    };
                wbContent.DocumentCompleted += documentCompleted;
                // The page is loaded from the application directory. Loading is asynchronous, so
                // the handler runs later, and only setup errors reach the log below.
                wbContent.Navigate(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "historyChart.html"));
            }
            catch (Exception ex)
            {
                AppLog.Write(ex.ToString());
            }
        }

        /// <summary>
        /// The chart's double-click handler of the latest LoadZedGraph call.
        /// </summary>
        private MouseEventHandler restoreScale;

        /// <summary>
        /// load zedgraph 
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="useF"></param>
        private void LoadZedGraph(List<HistoryData> dataList, bool useF)
        {
            zedGraphControl1.Visible = true;
            wbContent.Visible = false;       
            // The unit flag is stored, but the plotted values are the readings as given.
            this._useF = useF;
            try
            {


                GraphPane graphPane = zedGraphControl1.GraphPane;
                // Resets any zoom from the previous load, and clearing the curve list keeps
                // repeated loads from stacking curves.
                zedGraphControl1.RestoreScale(graphPane);
                graphPane.CurveList.Clear();
                graphPane.Title.Text = this.MainTitle;
                graphPane.XAxis.Title.Text = "";
                graphPane.XAxis.Title.FontSpec = new FontSpec("Arial", 10, Color.Black, false, false, false);
                // A text axis labels each point with its entry in TextLabels instead of a numeric
                // time scale, so points are evenly spaced whatever the gaps between readings.
                graphPane.XAxis.Type = AxisType.Text;
                graphPane.YAxis.Title.IsVisible = false;

                int len = dataList.Count;
                double[] temData = new double[len];
                double[] temUpLimit = new double[len];
                double[] temLowLimit = new double[len];
                double[] humData = new double[len];
                double[] humUpLimit = new double[len];
                double[] humLowLimit = new double[len];
                string[] dateTimeData = new string[len];

                // The starting values are outside normal readings, so the first temperature
                // replaces both. Only temperature feeds the range; humidity does not.
                double maxTem = -999, minTem = 999; //(℃)
                for (int i = 0; i < len; i++)
                {
                    // The embedded newline puts the date and the time on separate label lines.
                    dateTimeData[i] = dataList[i].RecordTime.ToString("yyyy-MM-dd\nHH:mm:ss");
                    temData[i] = dataList[i].Tem; //(℃)
                    // Filling every slot with the same limit draws the limit as a horizontal line
                    // across all points.
                    temUpLimit[i] = this.TemUpperLimit;
                    temLowLimit[i] = this.TemLowerLimit;
                    humData[i] = dataList[i].Hum;
                    humUpLimit[i] = this.HumUpperLimit;
                    humLowLimit[i] = this.HumLowerLimit;

                    if (temData[i] > maxTem)
                    {
                        maxTem = temData[i];
                    }
                    if (temData[i] < minTem)
                    {
                        minTem = temData[i];
                    }
                }
                graphPane.XAxis.Scale.TextLabels = dateTimeData;
                graphPane.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
                graphPane.XAxis.Scale.FontSpec.Size = 10;
                graphPane.XAxis.Title.FontSpec.FontColor = Color.Black;
                // All six curves use the primary Y axis, so temperature and humidity share one
                // scale.
                LineItem temCurve = graphPane.AddCurve(this.TemName, null, temData, Color.FromArgb(137, 165, 78), SymbolType.Circle);
                temCurve.Symbol.Fill = new Fill(Color.FromArgb(137, 165, 78));
                temCurve.Symbol.Size = 3.0F;
                temCurve.Line.Width = 2f;
                temCurve.IsY2Axis = false;

                LineItem humCurve = graphPane.AddCurve(this.HumName, null, humData, Color.FromArgb(69, 114, 167), SymbolType.Circle);
                humCurve.Symbol.Fill = new Fill(Color.FromArgb(69, 114, 167));
                humCurve.Symbol.Size = 3.0F;
                humCurve.Line.Width = 2f;
                humCurve.IsY2Axis = false;

                // Limit curves have no symbols and are drawn as thin plain lines.
                LineItem temUpLimitCurve = graphPane.AddCurve(this.TemUpperLimitText, null, temUpLimit, Color.FromArgb(255, 0, 0), SymbolType.None);
                temUpLimitCurve.Symbol.Fill = new Fill(Color.FromArgb(255, 0, 0));
                temUpLimitCurve.Symbol.Size = 1.0F;
                temUpLimitCurve.Line.Width = 1f;
                temUpLimitCurve.IsY2Axis = false;


                LineItem temLowLimitCurve = graphPane.AddCurve(this.TemLowerLimitText, null, temLowLimit, Color.FromArgb(255, 162, 23), SymbolType.None);
                temLowLimitCurve.Symbol.Fill = new Fill(Color.FromArgb(255, 162, 23));
                temLowLimitCurve.Symbol.Size = 1.0F;
                temLowLimitCurve.Line.Width = 1f;
                temLowLimitCurve.IsY2Axis = false;

                LineItem humUpLimitCurve = graphPane.AddCurve(this.HumUpperLimitText, null, humUpLimit, Color.FromArgb(1, 36, 241), SymbolType.None);
                humUpLimitCurve.Symbol.Fill = new Fill(Color.FromArgb(1, 36, 241));
                humUpLimitCurve.Symbol.Size = 1.0F;
                humUpLimitCurve.Line.Width = 1f;
                humUpLimitCurve.IsY2Axis = false;


                LineItem humLowLimitCurve = graphPane.AddCurve(this.HumLowerLimitText, null, humLowLimit, Color.FromArgb(246, 35, 198), SymbolType.None);
                humLowLimitCurve.Symbol.Fill = new Fill(Color.FromArgb(246, 35, 198));
                humLowLimitCurve.Symbol.Size = 1.0F;
                humLowLimitCurve.Line.Width = 1f;
                humLowLimitCurve.IsY2Axis = false;
                graphPane.XAxis.MajorGrid.IsVisible = true;
                graphPane.YAxis.Scale.FontSpec.Size = 10;


                graphPane.YAxis.Scale.FontSpec.FontColor = Color.Red;
                graphPane.YAxis.Title.FontSpec.FontColor = Color.Red;
                graphPane.YAxis.MajorTic.IsOpposite = false;
                graphPane.YAxis.MinorTic.IsOpposite = false;
                graphPane.YAxis.MajorGrid.IsZeroLine = false;
                graphPane.YAxis.MajorGrid.IsVisible = true;
                graphPane.YAxis.Scale.Align = AlignP.Inside;

                // A temperature span under 5 is widened to 5 and padded. For example, min 20 and
                // max 22: Space 1.5 gives 18.5 to 23.5, then Space 0.625 gives 18.1875 to 24.125.
                double wid = 5;
                if (maxTem - minTem < wid)
                {
                    double Space = (wid - (maxTem - minTem)) / 2;
                    maxTem = maxTem + Space;
                    minTem = minTem - Space;
                    Space = (maxTem - minTem) / 8;
                    maxTem = maxTem + Space;
                    minTem = minTem - Space / 2;
                }
                // Bounds are only forced beyond 100 or below 0; otherwise AxisChange picks the
                // scale. In the example above, neither bound is set.
                if (maxTem > 100)
                {
                    graphPane.YAxis.Scale.Max = maxTem;
                }
                if (minTem < 0)
                {
                    graphPane.YAxis.Scale.Min = minTem;
                }

                //Fill the chart background with a gradient
                graphPane.Chart.Fill = new ZedGraph.Fill(Color.White,
                  Color.LightGray, 45f);

                // Hovering shows point values, and ZedGraphControl1_PointValueEvent supplies the
                // shown text.
                zedGraphControl1.IsShowPointValues = true;
                zedGraphControl1.PointValueEvent -= ZedGraphControl1_PointValueEvent;
                zedGraphControl1.PointValueEvent += ZedGraphControl1_PointValueEvent;
                // A double-click undoes any zoom by restoring the pane's original scale. The
                // previous load's handler is removed first, so loads do not stack them.
                this.zedGraphControl1.MouseDoubleClick -= restoreScale;
                restoreScale = (s, e) => { zedGraphControl1.RestoreScale(graphPane); };
                this.zedGraphControl1.MouseDoubleClick += restoreScale;
                // Tell ZedGraph to refigure the         
                // axes since the data have changed      
                zedGraphControl1.AxisChange();
                // Repaints at once so that the new curves appear without waiting for the next
                // paint.
                zedGraphControl1.Invalidate();
                zedGraphControl1.Refresh();
            }
            catch (Exception e)
            {
                // Failures while building the chart are written to the daily log, and the control
                // stays as it was.
                AppLog.Write(e.ToString());
            }
        }

        /// <summary>
        /// Hover text of a point: the curve's name, the point's time label and its value, e.g.
        /// "温度℃", "2026-12-18\n10:05:00" and "21.5" on three lines.
        /// </summary>
        internal static string ZedGraphControl1_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            string[] labels = pane.XAxis.Scale.TextLabels;
            string time = labels != null && iPt < labels.Length ? labels[iPt] : "";
            return curve.Label.Text + "\n" + time + "\n" + curve[iPt].Y.ToString("f1");
        }

        /// <summary>
        /// Builds 1,500,001 readings one minute apart ending now, which is above the 1,000,000
        /// threshold and takes the ZedGraph path. With every temperature at 10, the range is padded
        /// to 7.1875–13.125, and neither bound is forced.
        /// </summary>
        public void test()
        {
            this.MainTitle = "test";
            var data = new List<HistoryData>();
            // Counting down makes the timestamps ascend, which matters because the ZedGraph path
            // plots in list order without sorting.
            for (int i = 1500000; i >= 0; i--)
                data.Add(new HistoryData() { Hum = 0, Tem = 10, RecordTime = DateTime.Now.AddMinutes(0 - i) });
            this.LoadCurve(data, true);
        }

        private void Ctrl_Curve_Load(object sender, EventArgs e)
        {
    
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ZedGraph pane starts hidden, so an unloaded control shows the browser view. Both
        /// views fill the whole control, and all scroll limits are zero.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.wbContent = new Gecko.GeckoWebBrowser();
            this.zedGraphControl1 = new ZedGraphControl();
            this.SuspendLayout();
            // 
            // wbContent
            // 
            this.wbContent.Dock = DockStyle.Fill;
            this.wbContent.FrameEventsPropagateToMainWindow = false;
            this.wbContent.Location = new Point(0, 0);
            this.wbContent.Name = "wbContent";
            this.wbContent.NoDefaultContextMenu = true;
            this.wbContent.Size = new Size(150, 150);
            this.wbContent.TabIndex = 1;
            this.wbContent.UseHttpActivityObserver = false;
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = DockStyle.Fill;
            this.zedGraphControl1.Location = new Point(0, 0);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new Size(150, 150);
            this.zedGraphControl1.TabIndex = 2;
            this.zedGraphControl1.Visible = false;
            // 
            // Ctrl_Curve
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.wbContent);
            this.Name = "Ctrl_Curve";
            this.Load += new EventHandler(this.Ctrl_Curve_Load);
            this.ResumeLayout(false);
        }
    }
}
