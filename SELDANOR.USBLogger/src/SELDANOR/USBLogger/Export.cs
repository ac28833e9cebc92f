/*
 * Turns a list of HistoryData readings into a report file in one of four formats, and returns a
 * status text instead of throwing. Each export method first works out the count, highest, lowest
 * and mean of Tem and Hum over the whole list. It then writes a heading block with those values
 * and the current time, followed by one row per reading, numbered from 1, with temperature,
 * humidity and RecordTime. The Excel, PDF and Word exports also take a picture file and a list of
 * key/value pairs shown ahead of the summary. All label texts come from the instance's settable
 * fields, so they must be set before an export is called. Every failure, including an empty list,
 * ends in a catch that returns the ExportFailed text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Data.OleDb;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Font = iTextSharp.text.Font;

using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;

using DocumentFormat.OpenXml.Packaging;
using OXml = DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

using SELDANOR.USBLogger.Model;

namespace SELDANOR.USBLogger
{
    /// <summary>
    /// The instance holds no state except the label texts below. Each export method reads only
    /// those labels and its own arguments, so the methods can be called in any order and repeated.
    /// </summary>
    public class Export
    {
        #region 属性
        /// <summary>
        /// Label for the record count. The export methods read the backing fields directly, so a
        /// value assigned through any of these properties shows up in every later export.
        /// </summary>
        private string _TotalCountFormat = "总记录数";
        public string TotalCountFormat
        {
            get
            {
                return _TotalCountFormat;
            }
            set
            {
                _TotalCountFormat = value;
            }
        }
        /// <summary>
        /// Label for the export time. The text export writes the time straight after it, while the
        /// Excel and PDF exports place the time in the cell beside it.
        /// </summary>
        private string _ExportTime = "导出时间";
        public string ExportTime
        {
            get
            {
                return _ExportTime;
            }
            set
            {
                _ExportTime = value;
            }
        }
        /// <summary>
        /// The six max, min and average labels are paired with values formatted with one decimal
        /// place, so a maximum of 25.06 is shown as 25.1.
        /// </summary>
        private string _MaxTemText = "最高温度";
        public string MaxTemText
        {
            get
            {
                return _MaxTemText;
            }
            set
            {
                _MaxTemText = value;
            }
        }
        private string _MinTemText = "最低温度";
        public string MinTemText
        {
            get
            {
                return _MinTemText;
            }
            set
            {
                _MinTemText = value;
            }
        }
        private string _AvgTemText = "平均温度";
        public string AvgTemText
        {
            get
            {
                return _AvgTemText;
            }
            set
            {
                _AvgTemText = value;
            }
        }

        private string _MaxHumText = "最高湿度";
        public string MaxHumText
        {
            get
            {
                return _MaxHumText;
            }
            set
            {
                _MaxHumText = value;
            }
        }
        private string _MinHumText = "最低湿度";
        public string MinHumText
        {
            get
            {
                return _MinHumText;
            }
            set
            {
                _MinHumText = value;
            }
        }
        private string _AvgHumText = "平均湿度";
        public string AvgHumText
        {
            get
            {
                return _AvgHumText;
            }
            set
            {
                _AvgHumText = value;
            }
        }
        /// <summary>
        /// Column headings for the per-reading rows. Excel and PDF append the unit directly to the
        /// temperature and humidity headings, while the text file puts it in parentheses.
        /// </summary>
        private string _NoText = "序号";
        public string NoText
        {
            get
            {
                return _NoText;
            }
            set
            {
                _NoText = value;
            }
        }
        private string _DateTimeText = "日期";
        public string DateTimeText
        {
            get
            {
                return _DateTimeText;
            }
            set
            {
                _DateTimeText = value;
            }
        }
        private string _TemText = "温度";
        public string TemText
        {
            get
            {
                return _TemText;
            }
            set
            {
                _TemText = value;
            }
        }
        private string _HumText = "湿度";
        public string HumText
        {
            get
            {
                return _HumText;
            }
            set
            {
                _HumText = value;
            }
        }
        /// <summary>
        /// Worksheet names for the Excel export: the first sheet gets the summary and readings, the
        /// second only the picture.
        /// </summary>
        private string _ExcelDataSheetText = "数据表";
        public string ExcelDataSheetText
        {
            get
            {
                return _ExcelDataSheetText;
            }
            set
            {
                _ExcelDataSheetText = value;
            }
        }
        private string _ExcelCurveSheetText = "曲线图";
        public string ExcelCurveSheetText
        {
            get
            {
                return _ExcelCurveSheetText;
            }
            set
            {
                _ExcelCurveSheetText = value;
            }
        }
        /// <summary>
        /// These two status texts are the only results the export methods return, so callers tell
        /// success from failure by comparing against them.
        /// </summary>
        private string _ExportSuccess = "导出成功";
        public string ExportSuccess
        {
            get
            {
                return _ExportSuccess;
            }
            set
            {
                _ExportSuccess = value;
            }
        }
        private string _ExportFailed = "导出失败";
        public string ExportFailed
        {
            get
            {
                return _ExportFailed;
            }
            set
            {
                _ExportFailed = value;
            }
        }
        #endregion
        #region 方法
        //导出文本
        public string ExportTXT(List<HistoryData> dataList,string destFileName,string Caption, string unit1, string unit2)
        {
            // Writes a plain text report: caption, count and export time indented by eight spaces,
            // then two summary lines, a tab-separated heading and one tab-separated line per
            // reading.
            try
            {
                //数据汇总
                int total = dataList.Count;
                // On an empty list, Max throws InvalidOperationException before any file is
                // touched, so the catch returns the failure text and any file already at the
                // destination stays. Example: Tem values 20.0, 22.5 and 25.1 give max 25.1, min
                // 20.0 and average 22.533, written as 22.5.
                float maxTem = dataList.Max(a => a.Tem);
                float minTem = dataList.Min(a => a.Tem);
                float avgTem = dataList.Average(a => a.Tem);
                float maxHum = dataList.Max(a => a.Hum);
                float minHum = dataList.Min(a => a.Hum);
                float avgHum = dataList.Average(a => a.Hum);

                // The old file is removed first. If the delete throws, for example because the
                // file is open elsewhere, the catch returns the failure text and nothing new is
                // written.
                if (File.Exists(destFileName))
                {
                    File.Delete(destFileName);
                }
                // File.CreateText writes UTF-8, so the default Chinese labels are stored as
                // multi-byte characters.
                StreamWriter sw = File.CreateText(destFileName);
                sw.WriteLine("        " + Caption);
                sw.WriteLine("        " + this._TotalCountFormat + ":" + total.ToString());
                sw.WriteLine("        " + this._ExportTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sw.WriteLine("");
                // Each summary line joins label, colon, value and unit for max, min and average,
                // separated by commas. With labels Max, Min, Avg and unit C this gives
                // Max:25.1C,Min:20.0C,Avg:22.5C.
                sw.WriteLine(this._MaxTemText + ":" + maxTem.ToString("f1") + unit1 + "," + this._MinTemText + ":" + minTem.ToString("f1") + unit1 + "," + this._AvgTemText + ":" + avgTem.ToString("f1") + unit1);
                sw.WriteLine(this._MaxHumText + ":" + maxHum.ToString("f1") + unit2 + "," + this._MinHumText + ":" + minHum.ToString("f1") + unit2 + "," + this._AvgHumText + ":" + avgHum.ToString("f1") + unit2);
                sw.WriteLine("");
                // The heading uses the same tab spacing as the data lines below so the columns
                // line up in a viewer with regular tab stops. The blank line after it separates
                // the heading from the data.
                string headerText = this._NoText + "\t\t" + this._TemText + "(" + unit1 + ")\t" + this._HumText + "(" + unit2 + ")\t\t" + this._DateTimeText;
                sw.WriteLine(headerText);

                sw.WriteLine("");
                for (int i = 0; i < dataList.Count; i++)
                {
                    // Rows are numbered from 1 in list order, so the number is the reading's
                    // position in dataList, not a field of the reading. The third reading's line
                    // starts with 3, and its time is written on a 24-hour clock.
                    sw.WriteLine(string.Format("{0}\t\t{1}\t\t{2}\t\t{3}",
                        i + 1,
                        dataList[i].Tem.ToString("f1")
                        , dataList[i].Hum.ToString("f1")
                        , dataList[i].RecordTime.ToString("yyyy-MM-dd HH:mm:ss")));
                }

                // Close flushes the buffered lines to the file and releases it before the success
                // text is returned.
                sw.Close();

                return this._ExportSuccess;
            }
            catch
            {
                return this._ExportFailed;
            }
        }
        //导出Excel
        public string ExportExcel(List<HistoryData> dataList, string destFileName, string Caption, string unit1, string unit2, string pictureFileName, List<KeyValuePair<string, string>> headerInfo)
        {
            // Builds the workbook in memory. The data sheet has the caption merged across B1:F1,
            // the headerInfo pairs in B:C from row 3 and the statistics in E:F from row 3. The
            // reading table in B:E goes below whichever of those two blocks is taller.
            try
            {
                //数据汇总
                float maxTem = dataList.Max(a => a.Tem);
                float minTem = dataList.Min(a => a.Tem);
                float avgTem = dataList.Average(a => a.Tem);
                float maxHum = dataList.Max(a => a.Hum);
                float minHum = dataList.Min(a => a.Hum);
                float avgHum = dataList.Average(a => a.Hum);

                // A new FileInfo is made after the delete so its Exists state is read afresh.
                // ExcelPackage loads an existing file at this path as a workbook, so only a
                // missing file gives a new empty one.
                FileInfo fi = new FileInfo(destFileName);
                if (fi.Exists)
                {
                    fi.Delete();
                    fi = new FileInfo(destFileName);
                }

                using (ExcelPackage pck = new ExcelPackage(fi))
                {
                    ExcelWorksheet ws_data = pck.Workbook.Worksheets.Add(this._ExcelDataSheetText);
                    ExcelWorksheet ws_curve = pck.Workbook.Worksheets.Add(this._ExcelCurveSheetText);
                    // The picture file is read here and becomes the only content of the curve
                    // sheet. A missing or unreadable picture ends the whole export in the catch.
                    ws_curve.Drawings.AddPicture("", new FileInfo(pictureFileName));

                    //列宽
                    for (int c = 2; c <= 6; c++)
                        ws_data.Column(c).Width = 30;

                    //基本信息
                    ws_data.Cells[1, 2].Value = Caption.Replace("\r\n", "");
                    // The caption has its CRLF pairs removed so it shows on one line in the title
                    // cell, which is then merged across columns B to F.
                    ws_data.Cells[1, 2].Style.Font.Bold = true;

                    ws_data.Cells["B1:F1"].Merge = true;

                    // row_header tracks the next free row of the left block. After the loop it is
                    // 3 plus the number of headerInfo pairs, so 3 pairs leave it at 6.
                    int row_header = 3;
                    foreach (KeyValuePair<string, string> kvp in headerInfo)
                    {
                        ws_data.Cells[row_header, 2].Value = kvp.Key;
                        ws_data.Cells[row_header, 3].Value = kvp.Value;

                        // Each key and value cell gets its own thin outline and centred text,
                        // matching the statistics cells on the right.
                        ws_data.Cells[row_header, 2].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        ws_data.Cells[row_header, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        ws_data.Cells[row_header, 2].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                        ws_data.Cells[row_header, 3].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        ws_data.Cells[row_header, 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        ws_data.Cells[row_header, 3].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                        row_header++;
                    }

                    //基本信息
                    int row_max = 3;
                    // The statistics block always fills E3:F10 in a fixed order: count and export
                    // time, then max, min and average temperature, then max, min and average
                    // humidity. The count is stored as a number and the rest as text.
                    ws_data.Cells[row_max, 5].Value = this._TotalCountFormat;
                    ws_data.Cells[row_max, 6].Value = dataList.Count;
                    ws_data.Cells[row_max, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    ws_data.Cells[row_max, 6].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    row_max++;
                    ws_data.Cells[row_max, 5].Value = this._ExportTime;
                    ws_data.Cells[row_max, 6].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    ws_data.Cells[row_max, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    row_max++;
                    ws_data.Cells[row_max, 5].Value = this._MaxTemText;
                    // Values are stored as one-decimal strings, not numbers, so the cells show the
                    // same text as the text and PDF exports.
                    ws_data.Cells[row_max, 6].Value = maxTem.ToString("f1");
                    ws_data.Cells[row_max, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    row_max++;
                    ws_data.Cells[row_max, 5].Value = this._MinTemText;
                    ws_data.Cells[row_max, 6].Value = minTem.ToString("f1");
                    ws_data.Cells[row_max, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    row_max++;
                    ws_data.Cells[row_max, 5].Value = this._AvgTemText;
                    ws_data.Cells[row_max, 6].Value = avgTem.ToString("f1");
                    ws_data.Cells[row_max, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    row_max++;
                    ws_data.Cells[row_max, 5].Value = this._MaxHumText;
                    ws_data.Cells[row_max, 6].Value = maxHum.ToString("f1");
                    ws_data.Cells[row_max, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    row_max++;
                    ws_data.Cells[row_max, 5].Value = this._MinHumText;
                    ws_data.Cells[row_max, 6].Value = minHum.ToString("f1");
                    ws_data.Cells[row_max, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    row_max++;
                    ws_data.Cells[row_max, 5].Value = this._AvgHumText;
                    ws_data.Cells[row_max, 6].Value = avgHum.ToString("f1");
                    ws_data.Cells[row_max, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws_data.Cells[row_max, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws_data.Cells[row_max, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    row_max++;
                    // After the eighth statistic row_max is 11, and the reading table starts below
                    // the taller of the two blocks. With 2 header pairs row_header is 5, so 11 is
                    // used, the headings go to row 12 and the data starts at row 13. With 10 pairs
                    // row_header is 13 and the headings go to row 14.
                    if (row_max > row_header)
                        row_header = row_max;


                    // The increment leaves one empty row between the info blocks and the table
                    // headings.
                    row_header += 1;
                    ws_data.Cells[row_header, 2].Value = this._NoText;
                    ws_data.Cells[row_header, 3].Value = this._TemText + unit1;
                    ws_data.Cells[row_header, 4].Value = this._HumText + unit2;
                    ws_data.Cells[row_header, 5].Value = this._DateTimeText;

                    // Only the four heading cells B to E get outlines and centring; the data cells
                    // below are outlined by range after the loop.
                    for (int c = 2; c <= 5; c++)
                    {
                        ws_data.Cells[row_header, c].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        ws_data.Cells[row_header, c].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        ws_data.Cells[row_header, c].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    }

                    row_header += 1;
                    // startRow remembers the first data row for the border ranges drawn after the
                    // loop.
                    int startRow = row_header;
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        ws_data.Cells[row_header, 2].Value = (i + 1);
                        // Readings are written as one-decimal text and the record time as a
                        // 24-hour string, so Excel holds them as text rather than as numbers and
                        // dates.
                        ws_data.Cells[row_header, 3].Value = dataList[i].Tem.ToString("f1");
                        ws_data.Cells[row_header, 4].Value = dataList[i].Hum.ToString("f1");
                        ws_data.Cells[row_header, 5].Value = dataList[i].RecordTime.ToString("yyyy-MM-dd HH:mm:ss");

                        row_header += 1;
                    }

                    int endRow;
                    // endRow is the last data row written. An empty list has already failed at
                    // Max, so endRow is never below startRow here.
                    endRow = row_header - 1;

                    // Borders are drawn on ranges: an outline around the whole table, a bottom
                    // line under every row, and right lines after columns B, C and D. Together
                    // these give a full grid over B:E.
                    ws_data.Cells["B" + startRow.ToString() + ":E" + endRow.ToString()].Style.Border.BorderAround(ExcelBorderStyle.Thin);

                    for (int r = startRow; r <= endRow; r++)
                        ws_data.Cells["B" + r.ToString() + ":E" + r.ToString()].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                    ws_data.Cells["B" + startRow.ToString() + ":B" + endRow.ToString()].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    ws_data.Cells["C" + startRow.ToString() + ":C" + endRow.ToString()].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    ws_data.Cells["D" + startRow.ToString() + ":D" + endRow.ToString()].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                    // Save writes the workbook to destFileName. Nothing of the new workbook
                    // reaches the disk before this call, so an earlier exception leaves no new
                    // file.
                    pck.Save();

                    return this._ExportSuccess;
                }

            }
            catch (Exception)
            {
                // Every exception in the Excel export ends here and is reported only as the
                // failure text.
                return this._ExportFailed;
            }
        }
        //导出PDF
        public string ExportPDF(List<HistoryData> dataList, string destFileName, string Caption, string unit1, string unit2, string pictureFileName, List<KeyValuePair<string, string>> headerInfo)
        {
            // Builds the PDF in flow order: the caption at a fixed position, a four-column summary
            // table, the picture, and then the reading table in chunks.
            try
            {
                //数据汇总
                float maxTem = dataList.Max(a => a.Tem);
                float minTem = dataList.Min(a => a.Tem);
                float avgTem = dataList.Average(a => a.Tem);
                float maxHum = dataList.Max(a => a.Hum);
                float minHum = dataList.Min(a => a.Hum);
                float avgHum = dataList.Average(a => a.Hum);

                BaseFont bf;
                try
                {
                    // The font file is looked up beside the executable first and, if that throws,
                    // in the system's fonts folder (Windows\Fonts). If both fail, the outer
                    // catch returns the failure text. IDENTITY_H encodes text as Unicode so the
                    // Chinese labels can be drawn, and false leaves the font unembedded.
                    bf = BaseFont.CreateFont(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "simhei.ttf"), BaseFont.IDENTITY_H, false);
                }
                catch
                {
                    bf = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                }


                Font font = new Font(bf);

                // FileMode.Create truncates any existing file, so no explicit delete is needed
                // here.
                using (FileStream fs = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
                {
                    // 创建文档对象实例
                    Document doc = new Document();

                    // 创建一个绑定到一个文档对象和一个文件流的编写器实体 ，显然是创建pdf文件
                    PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                    // Open must follow GetInstance so the writer is bound to the document, and
                    // content can only be added after Open.
                    doc.Open();
                    writer.PageEvent = new CreateHeaderAndFoort();

                    // 获取到PDF文档的内容节点，具体内容节点图层为(直接内容->背景图层->绘图图层)
                    // 其中绘图图层为最后输出图层，以上或以下为非最终输出图层
                    PdfContentByte cb = writer.DirectContent;
                    // The caption is drawn on the page content at x 300, y 820 in points, which on
                    // the default A4 page of 595 by 842 is near the top centre. It sits outside
                    // the document flow, so the tables below do not move to make room for it.
                    ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, new Phrase(Caption, font), 300, 820, 0);


                    //基本数据
                    PdfPTable table_info = new PdfPTable(4);
                    //表格对其方式
                    table_info.HorizontalAlignment = Element.ALIGN_CENTER;
                    // Relative widths of 20:40:20:40 put two label/value pairs on each row, and
                    // cells fill left to right. With an even number of header pairs, each
                    // temperature statistic sits beside its humidity counterpart. With 3 pairs,
                    // the header fills row one and the left half of row two, so the export time
                    // pair lands on the right of row two and the average humidity pair ends a
                    // half-filled last row.
                    table_info.SetWidths(new float[] { 20, 40, 20, 40 });

                    foreach (KeyValuePair<string, string> kvp in headerInfo)
                    {
                        table_info.AddCell(new PdfPCell(new Phrase(kvp.Key, font)));
                        table_info.AddCell(new PdfPCell(new Phrase(kvp.Value, font)));
                    }

                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_info.AddCell(new PdfPCell(new Phrase(this._ExportTime, font)));
                    table_info.AddCell(new PdfPCell(new Phrase(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), font)));

                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_info.AddCell(new PdfPCell(new Phrase(this._TotalCountFormat, font)));
                    table_info.AddCell(new PdfPCell(new Phrase(dataList.Count.ToString(), font)));

                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_info.AddCell(new PdfPCell(new Phrase(this._MaxTemText, font)));
                    table_info.AddCell(new PdfPCell(new Phrase(maxTem.ToString("f1"), font)));

                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_info.AddCell(new PdfPCell(new Phrase(this._MaxHumText, font)));
                    table_info.AddCell(new PdfPCell(new Phrase(maxHum.ToString("f1"), font)));

                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_info.AddCell(new PdfPCell(new Phrase(this._MinTemText, font)));
                    table_info.AddCell(new PdfPCell(new Phrase(minTem.ToString("f1"), font)));


                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_info.AddCell(new PdfPCell(new Phrase(this._MinHumText, font)));
                    table_info.AddCell(new PdfPCell(new Phrase(minHum.ToString("f1"), font)));


                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_info.AddCell(new PdfPCell(new Phrase(this._AvgTemText, font)));
                    table_info.AddCell(new PdfPCell(new Phrase(avgTem.ToString("f1"), font)));


                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_info.AddCell(new PdfPCell(new Phrase(this._AvgHumText, font)));
                    table_info.AddCell(new PdfPCell(new Phrase(avgHum.ToString("f1"), font)));

                    // Fills out a half-filled last row, which iText would otherwise drop.
                    table_info.CompleteRow();
                    // 将表格加到文档
                    doc.Add(table_info);

                    // The empty paragraphs add vertical space between the summary table, the
                    // picture and the reading table.
                    doc.Add(new Paragraph("\r\n")); 


                    //图片
                    iTextSharp.text.Image pic = iTextSharp.text.Image.GetInstance(pictureFileName);
                    // ScaleToFit keeps the aspect ratio and scales the image to fit a 500 by 250
                    // point box, so a 1000 by 400 image becomes 500 by 200.
                    pic.ScaleToFit(500, 250);
                    pic.Alignment = Element.ALIGN_CENTER; 
                    doc.Add(pic);

                    doc.Add(new Paragraph("\r\n"));


                    //标题
                    PdfPTable table_title = new PdfPTable(4);
                    //表格对其方式
                    table_title.HorizontalAlignment = Element.ALIGN_CENTER;
                    // Widths of 10:20:20:40 give the record time column the most room. The first
                    // four cells added are the column headings, so they appear only before the
                    // first chunk's data.
                    table_title.SetWidths(new float[] { 10, 20, 20, 40 });

                    // 增加/显示标题或P栏目到指定的表格列或直接加到文档
                    table_title.AddCell(new PdfPCell(new Phrase(this._NoText, font)));
                    table_title.AddCell(new PdfPCell(new Phrase(this._TemText + unit1, font)));
                    table_title.AddCell(new PdfPCell(new Phrase(this._HumText + unit2, font)));
                    table_title.AddCell(new PdfPCell(new Phrase(this._DateTimeText, font)));

                    // Rows are handed to the document in chunks of SplitCountMax readings, so the
                    // table object never holds more than 10000 data rows at once.
                    int SplitCountMax = 10000;
                    int SplitCurrentCount = 0;
                    //数据列表
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        table_title.AddCell(new PdfPCell(new Phrase((i + 1).ToString(), font)));
                        table_title.AddCell(new PdfPCell(new Phrase(dataList[i].Tem.ToString("f1"), font)));
                        table_title.AddCell(new PdfPCell(new Phrase(dataList[i].Hum.ToString("f1"), font)));
                        table_title.AddCell(new PdfPCell(new Phrase(dataList[i].RecordTime.ToString("yyyy-MM-dd HH:mm:ss"), font)));

                        SplitCurrentCount++;

                        //为防止大数据量时，pdf行数有限制，分割表格
                        if (SplitCurrentCount >= SplitCountMax)
                        {
                            // Each flush adds the rows so far to the document and then empties the
                            // table for the next chunk. For example, 25000 readings are added as
                            // 10000, 10000 and a final 5000 after the loop. When the count is an
                            // exact multiple of 10000, that final add carries no rows.
                            doc.Add(table_title);
                            table_title.DeleteBodyRows();
                            table_title.SkipFirstHeader = true; 
                            SplitCurrentCount = 0;
                        }
                    }

                    // 将表格加到文档
                    doc.Add(table_title);
 
                    // Close finishes the document and writes out the remaining page content before
                    // the success text is returned.
                    doc.Close();

                    return this._ExportSuccess;
                }

            }
            catch (Exception)
            {
                // Every exception in the PDF export, including a missing font or picture, ends
                // here and is reported only as the failure text.
                return this._ExportFailed;
            }
        }
        //导出Doc
        public string ExportDoc(List<HistoryData> dataList, string destFileName, string Caption, string unit1, string unit2, string pictureFileName, List<KeyValuePair<string, string>> headerInfo)
        {
            // Builds a Word document in the same order as the PDF: the caption, a four-column
            // summary table with the headerInfo pairs ahead of the statistics, the picture, and
            // then the reading table. The whole package is built in memory and written to
            // destFileName only at the end, so a failure leaves any existing file as it was.
            try
            {
                //数据汇总
                float maxTem = dataList.Max(a => a.Tem);
                float minTem = dataList.Min(a => a.Tem);
                float avgTem = dataList.Average(a => a.Tem);
                float maxHum = dataList.Max(a => a.Hum);
                float minHum = dataList.Min(a => a.Hum);
                float avgHum = dataList.Average(a => a.Hum);

                // The picture is read and turned into PNG before anything else, so a missing or
                // unreadable picture ends the export in the catch. Ctrl_Report names the file
                // curve.bmp, and Bitmap reads it whatever format it was saved in.
                byte[] pngBytes;
                long picWidth;
                long picHeight;
                using (Bitmap bmp = new Bitmap(pictureFileName))
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    pngBytes = ms.ToArray();
                    // Sizes in Word are in EMU: 9525 per pixel at 96 dpi, 12700 per point.
                    picWidth = bmp.Width * 9525L;
                    picHeight = bmp.Height * 9525L;
                }
                // Like ScaleToFit in the PDF export, the picture keeps its aspect ratio and is
                // scaled to fit a 450 by 250 point box, which is inside the A4 text width.
                double scale = Math.Min(450.0 * 12700 / picWidth, 250.0 * 12700 / picHeight);
                picWidth = (long)(picWidth * scale);
                picHeight = (long)(picHeight * scale);

                // A paragraph with one run of text; bold and size (in half-points) are optional.
                // The caption's CRLF pairs become line breaks inside its paragraph.
                Func<string, bool, int, W.JustificationValues, W.Paragraph> makeParagraph = (text, bold, halfPoints, justify) =>
                {
                    W.RunProperties rp = new W.RunProperties();
                    if (bold)
                        rp.Append(new W.Bold());
                    if (halfPoints > 0)
                        rp.Append(new W.FontSize() { Val = halfPoints.ToString() });
                    W.Run run = new W.Run(rp);
                    string[] lines = (text ?? "").Replace("\r\n", "\n").Split('\n');
                    for (int l = 0; l < lines.Length; l++)
                    {
                        if (l > 0)
                            run.Append(new W.Break());
                        run.Append(new W.Text(lines[l]) { Space = OXml.SpaceProcessingModeValues.Preserve });
                    }
                    return new W.Paragraph(new W.ParagraphProperties(new W.Justification() { Val = justify }), run);
                };

                // A table with thin borders on every cell, spread over the text width, whose
                // column widths are given in twips.
                Func<int[], W.Table> makeTable = (widths) =>
                {
                    W.Table table = new W.Table();
                    table.Append(new W.TableProperties(
                        new W.TableWidth() { Width = "5000", Type = W.TableWidthUnitValues.Pct },
                        new W.TableBorders(
                            new W.TopBorder() { Val = W.BorderValues.Single, Size = 4U },
                            new W.LeftBorder() { Val = W.BorderValues.Single, Size = 4U },
                            new W.BottomBorder() { Val = W.BorderValues.Single, Size = 4U },
                            new W.RightBorder() { Val = W.BorderValues.Single, Size = 4U },
                            new W.InsideHorizontalBorder() { Val = W.BorderValues.Single, Size = 4U },
                            new W.InsideVerticalBorder() { Val = W.BorderValues.Single, Size = 4U })));
                    W.TableGrid grid = new W.TableGrid();
                    foreach (int w in widths)
                        grid.Append(new W.GridColumn() { Width = w.ToString() });
                    table.Append(grid);
                    return table;
                };

                // One centred cell holding the text, with the width of its grid column.
                Func<string, int, W.TableCell> makeCell = (text, width) =>
                {
                    return new W.TableCell(
                        new W.TableCellProperties(
                            new W.TableCellWidth() { Width = width.ToString(), Type = W.TableWidthUnitValues.Dxa },
                            new W.TableCellVerticalAlignment() { Val = W.TableVerticalAlignmentValues.Center }),
                        new W.Paragraph(
                            new W.ParagraphProperties(new W.Justification() { Val = W.JustificationValues.Center }),
                            new W.Run(new W.Text(text ?? "") { Space = OXml.SpaceProcessingModeValues.Preserve })));
                };

                using (MemoryStream docStream = new MemoryStream())
                {
                    using (WordprocessingDocument wordDoc = WordprocessingDocument.Create(docStream, OXml.WordprocessingDocumentType.Document))
                    {
                        MainDocumentPart mainPart = wordDoc.AddMainDocumentPart();
                        W.Body body = new W.Body();
                        mainPart.Document = new W.Document(body);

                        //标题
                        body.Append(makeParagraph(Caption, true, 32, W.JustificationValues.Center));

                        //基本数据
                        // Widths of 20:40:20:40 over the 9026 twips of text width put two
                        // label/value pairs on each row, filled left to right as in the PDF.
                        int[] infoWidths = new int[] { 1504, 3009, 1504, 3009 };
                        List<KeyValuePair<string, string>> infoPairs = new List<KeyValuePair<string, string>>(headerInfo);
                        infoPairs.Add(new KeyValuePair<string, string>(this._ExportTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                        infoPairs.Add(new KeyValuePair<string, string>(this._TotalCountFormat, dataList.Count.ToString()));
                        infoPairs.Add(new KeyValuePair<string, string>(this._MaxTemText, maxTem.ToString("f1")));
                        infoPairs.Add(new KeyValuePair<string, string>(this._MaxHumText, maxHum.ToString("f1")));
                        infoPairs.Add(new KeyValuePair<string, string>(this._MinTemText, minTem.ToString("f1")));
                        infoPairs.Add(new KeyValuePair<string, string>(this._MinHumText, minHum.ToString("f1")));
                        infoPairs.Add(new KeyValuePair<string, string>(this._AvgTemText, avgTem.ToString("f1")));
                        infoPairs.Add(new KeyValuePair<string, string>(this._AvgHumText, avgHum.ToString("f1")));

                        W.Table table_info = makeTable(infoWidths);
                        for (int p = 0; p < infoPairs.Count; p += 2)
                        {
                            // With an odd number of pairs the last row is closed with two empty
                            // cells, since Word needs every row to fill the grid.
                            W.TableRow row = new W.TableRow();
                            row.Append(makeCell(infoPairs[p].Key, infoWidths[0]));
                            row.Append(makeCell(infoPairs[p].Value, infoWidths[1]));
                            row.Append(makeCell(p + 1 < infoPairs.Count ? infoPairs[p + 1].Key : "", infoWidths[2]));
                            row.Append(makeCell(p + 1 < infoPairs.Count ? infoPairs[p + 1].Value : "", infoWidths[3]));
                            table_info.Append(row);
                        }
                        body.Append(table_info);

                        // The empty paragraphs add vertical space between the summary table, the
                        // picture and the reading table.
                        body.Append(new W.Paragraph());

                        //图片
                        ImagePart imagePart = mainPart.AddImagePart(ImagePartType.Png);
                        using (MemoryStream picStream = new MemoryStream(pngBytes))
                        {
                            imagePart.FeedData(picStream);
                        }
                        string relationshipId = mainPart.GetIdOfPart(imagePart);
                        // An inline drawing is the plainest form of a picture in Word: it sits
                        // in its own centred paragraph and moves with the text.
                        W.Drawing drawing = new W.Drawing(
                            new DW.Inline(
                                new DW.Extent() { Cx = picWidth, Cy = picHeight },
                                new DW.EffectExtent() { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                                new DW.DocProperties() { Id = 1U, Name = "curve" },
                                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks() { NoChangeAspect = true }),
                                new A.Graphic(
                                    new A.GraphicData(
                                        new PIC.Picture(
                                            new PIC.NonVisualPictureProperties(
                                                new PIC.NonVisualDrawingProperties() { Id = 0U, Name = "curve.png" },
                                                new PIC.NonVisualPictureDrawingProperties()),
                                            new PIC.BlipFill(
                                                new A.Blip() { Embed = relationshipId },
                                                new A.Stretch(new A.FillRectangle())),
                                            new PIC.ShapeProperties(
                                                new A.Transform2D(
                                                    new A.Offset() { X = 0L, Y = 0L },
                                                    new A.Extents() { Cx = picWidth, Cy = picHeight }),
                                                new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }))
                                    ) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                            ) { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
                        body.Append(new W.Paragraph(
                            new W.ParagraphProperties(new W.Justification() { Val = W.JustificationValues.Center }),
                            new W.Run(drawing)));

                        body.Append(new W.Paragraph());

                        //数据列表
                        // Widths of 10:20:20:40 give the record time column the most room. The
                        // heading row is marked as a table header, so Word repeats it on every
                        // page the table runs over.
                        int[] dataWidths = new int[] { 1003, 2006, 2006, 4011 };
                        W.Table table_data = makeTable(dataWidths);
                        W.TableRow headerRow = new W.TableRow(new W.TableRowProperties(new W.TableHeader()));
                        headerRow.Append(makeCell(this._NoText, dataWidths[0]));
                        headerRow.Append(makeCell(this._TemText + unit1, dataWidths[1]));
                        headerRow.Append(makeCell(this._HumText + unit2, dataWidths[2]));
                        headerRow.Append(makeCell(this._DateTimeText, dataWidths[3]));
                        table_data.Append(headerRow);

                        for (int i = 0; i < dataList.Count; i++)
                        {
                            // Rows are numbered from 1 in list order, with one-decimal readings
                            // and a 24-hour record time, as in the other exports.
                            W.TableRow row = new W.TableRow();
                            row.Append(makeCell((i + 1).ToString(), dataWidths[0]));
                            row.Append(makeCell(dataList[i].Tem.ToString("f1"), dataWidths[1]));
                            row.Append(makeCell(dataList[i].Hum.ToString("f1"), dataWidths[2]));
                            row.Append(makeCell(dataList[i].RecordTime.ToString("yyyy-MM-dd HH:mm:ss"), dataWidths[3]));
                            table_data.Append(row);
                        }
                        body.Append(table_data);

                        // The section is A4 with one-inch margins, which leaves the 9026 twips
                        // of text width the table columns are laid out for.
                        body.Append(new W.SectionProperties(
                            new W.PageSize() { Width = 11906U, Height = 16838U },
                            new W.PageMargin() { Top = 1440, Right = 1440U, Bottom = 1440, Left = 1440U, Header = 720U, Footer = 720U, Gutter = 0U }));

                        mainPart.Document.Save();
                    }

                    // Disposing the document above completes the package in the memory stream;
                    // only now is the file replaced.
                    File.WriteAllBytes(destFileName, docStream.ToArray());
                }

                return this._ExportSuccess;
            }
            catch (Exception)
            {
                // Every exception in the Word export, including a missing picture, ends here and
                // is reported only as the failure text.
                return this._ExportFailed;
            }
        }
        #endregion
    }
}
