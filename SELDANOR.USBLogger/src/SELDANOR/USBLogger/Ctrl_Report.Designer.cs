using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELDANOR.USBLogger.Common;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using SELDANOR.USBLogger.Model;
using SELDANOR.USBLogger;
using SELDANOR.USBLogger.Multilanguage;

namespace SELDANOR.USBLogger
{
    partial class Ctrl_Report
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtHumLowerLimit = new System.Windows.Forms.TextBox();
            this.txtRecordInterval = new System.Windows.Forms.TextBox();
            this.txtHumAvg = new System.Windows.Forms.TextBox();
            this.txtTemAvg = new System.Windows.Forms.TextBox();
            this.txtHumUpperLimit = new System.Windows.Forms.TextBox();
            this.txtStartDelay = new System.Windows.Forms.TextBox();
            this.txtHumMin = new System.Windows.Forms.TextBox();
            this.txtHumMax = new System.Windows.Forms.TextBox();
            this.txtTemMin = new System.Windows.Forms.TextBox();
            this.txtTemMax = new System.Windows.Forms.TextBox();
            this.txtTemLowerLimit = new System.Windows.Forms.TextBox();
            this.txtTemUpperLimit = new System.Windows.Forms.TextBox();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.txtDeviceModel = new System.Windows.Forms.TextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lbEndTime = new System.Windows.Forms.Label();
            this.lbDeviceName = new System.Windows.Forms.Label();
            this.lbRecordInterval = new System.Windows.Forms.Label();
            this.lbHumLowerLimit = new System.Windows.Forms.Label();
            this.lbHumUpperLimit = new System.Windows.Forms.Label();
            this.lbTemLowerLimit = new System.Windows.Forms.Label();
            this.lbHumAvg = new System.Windows.Forms.Label();
            this.lbHumMin = new System.Windows.Forms.Label();
            this.lbTemAvg = new System.Windows.Forms.Label();
            this.lbHumMax = new System.Windows.Forms.Label();
            this.lbTemMin = new System.Windows.Forms.Label();
            this.lbTemMax = new System.Windows.Forms.Label();
            this.lbTemUpperLimit = new System.Windows.Forms.Label();
            this.lbStartDelay = new System.Windows.Forms.Label();
            this.lbDeviceModel = new System.Windows.Forms.Label();
            this.lbStartTime = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 176);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(1384, 311);
            this.zedGraphControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.txtHumLowerLimit);
            this.panel1.Controls.Add(this.txtRecordInterval);
            this.panel1.Controls.Add(this.txtHumAvg);
            this.panel1.Controls.Add(this.txtTemAvg);
            this.panel1.Controls.Add(this.txtHumUpperLimit);
            this.panel1.Controls.Add(this.txtStartDelay);
            this.panel1.Controls.Add(this.txtHumMin);
            this.panel1.Controls.Add(this.txtHumMax);
            this.panel1.Controls.Add(this.txtTemMin);
            this.panel1.Controls.Add(this.txtTemMax);
            this.panel1.Controls.Add(this.txtTemLowerLimit);
            this.panel1.Controls.Add(this.txtTemUpperLimit);
            this.panel1.Controls.Add(this.txtDeviceName);
            this.panel1.Controls.Add(this.txtDeviceModel);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.dtpEnd);
            this.panel1.Controls.Add(this.dtpStart);
            this.panel1.Controls.Add(this.lbEndTime);
            this.panel1.Controls.Add(this.lbDeviceName);
            this.panel1.Controls.Add(this.lbRecordInterval);
            this.panel1.Controls.Add(this.lbHumLowerLimit);
            this.panel1.Controls.Add(this.lbHumUpperLimit);
            this.panel1.Controls.Add(this.lbTemLowerLimit);
            this.panel1.Controls.Add(this.lbHumAvg);
            this.panel1.Controls.Add(this.lbHumMin);
            this.panel1.Controls.Add(this.lbTemAvg);
            this.panel1.Controls.Add(this.lbHumMax);
            this.panel1.Controls.Add(this.lbTemMin);
            this.panel1.Controls.Add(this.lbTemMax);
            this.panel1.Controls.Add(this.lbTemUpperLimit);
            this.panel1.Controls.Add(this.lbStartDelay);
            this.panel1.Controls.Add(this.lbDeviceModel);
            this.panel1.Controls.Add(this.lbStartTime);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1384, 176);
            this.panel1.TabIndex = 1;
            // 
            // txtHumLowerLimit
            // 
            this.txtHumLowerLimit.BackColor = System.Drawing.Color.White;
            this.txtHumLowerLimit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHumLowerLimit.Location = new System.Drawing.Point(1215, 71);
            this.txtHumLowerLimit.Name = "txtHumLowerLimit";
            this.txtHumLowerLimit.ReadOnly = true;
            this.txtHumLowerLimit.Size = new System.Drawing.Size(157, 14);
            this.txtHumLowerLimit.TabIndex = 11;
            // 
            // txtRecordInterval
            // 
            this.txtRecordInterval.BackColor = System.Drawing.Color.White;
            this.txtRecordInterval.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRecordInterval.Location = new System.Drawing.Point(1215, 41);
            this.txtRecordInterval.Name = "txtRecordInterval";
            this.txtRecordInterval.ReadOnly = true;
            this.txtRecordInterval.Size = new System.Drawing.Size(157, 14);
            this.txtRecordInterval.TabIndex = 11;
            // 
            // txtHumAvg
            // 
            this.txtHumAvg.BackColor = System.Drawing.Color.White;
            this.txtHumAvg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHumAvg.Location = new System.Drawing.Point(877, 131);
            this.txtHumAvg.Name = "txtHumAvg";
            this.txtHumAvg.ReadOnly = true;
            this.txtHumAvg.Size = new System.Drawing.Size(157, 14);
            this.txtHumAvg.TabIndex = 11;
            // 
            // txtTemAvg
            // 
            this.txtTemAvg.BackColor = System.Drawing.Color.White;
            this.txtTemAvg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTemAvg.Location = new System.Drawing.Point(877, 101);
            this.txtTemAvg.Name = "txtTemAvg";
            this.txtTemAvg.ReadOnly = true;
            this.txtTemAvg.Size = new System.Drawing.Size(157, 14);
            this.txtTemAvg.TabIndex = 11;
            // 
            // txtHumUpperLimit
            // 
            this.txtHumUpperLimit.BackColor = System.Drawing.Color.White;
            this.txtHumUpperLimit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHumUpperLimit.Location = new System.Drawing.Point(877, 71);
            this.txtHumUpperLimit.Name = "txtHumUpperLimit";
            this.txtHumUpperLimit.ReadOnly = true;
            this.txtHumUpperLimit.Size = new System.Drawing.Size(157, 14);
            this.txtHumUpperLimit.TabIndex = 11;
            // 
            // txtStartDelay
            // 
            this.txtStartDelay.BackColor = System.Drawing.Color.White;
            this.txtStartDelay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStartDelay.Location = new System.Drawing.Point(877, 41);
            this.txtStartDelay.Name = "txtStartDelay";
            this.txtStartDelay.ReadOnly = true;
            this.txtStartDelay.Size = new System.Drawing.Size(157, 14);
            this.txtStartDelay.TabIndex = 11;
            // 
            // txtHumMin
            // 
            this.txtHumMin.BackColor = System.Drawing.Color.White;
            this.txtHumMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHumMin.Location = new System.Drawing.Point(539, 131);
            this.txtHumMin.Name = "txtHumMin";
            this.txtHumMin.ReadOnly = true;
            this.txtHumMin.Size = new System.Drawing.Size(157, 14);
            this.txtHumMin.TabIndex = 11;
            // 
            // txtHumMax
            // 
            this.txtHumMax.BackColor = System.Drawing.Color.White;
            this.txtHumMax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHumMax.Location = new System.Drawing.Point(201, 131);
            this.txtHumMax.Name = "txtHumMax";
            this.txtHumMax.ReadOnly = true;
            this.txtHumMax.Size = new System.Drawing.Size(157, 14);
            this.txtHumMax.TabIndex = 11;
            // 
            // txtTemMin
            // 
            this.txtTemMin.BackColor = System.Drawing.Color.White;
            this.txtTemMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTemMin.Location = new System.Drawing.Point(539, 101);
            this.txtTemMin.Name = "txtTemMin";
            this.txtTemMin.ReadOnly = true;
            this.txtTemMin.Size = new System.Drawing.Size(157, 14);
            this.txtTemMin.TabIndex = 11;
            // 
            // txtTemMax
            // 
            this.txtTemMax.BackColor = System.Drawing.Color.White;
            this.txtTemMax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTemMax.Location = new System.Drawing.Point(201, 101);
            this.txtTemMax.Name = "txtTemMax";
            this.txtTemMax.ReadOnly = true;
            this.txtTemMax.Size = new System.Drawing.Size(157, 14);
            this.txtTemMax.TabIndex = 11;
            // 
            // txtTemLowerLimit
            // 
            this.txtTemLowerLimit.BackColor = System.Drawing.Color.White;
            this.txtTemLowerLimit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTemLowerLimit.Location = new System.Drawing.Point(539, 71);
            this.txtTemLowerLimit.Name = "txtTemLowerLimit";
            this.txtTemLowerLimit.ReadOnly = true;
            this.txtTemLowerLimit.Size = new System.Drawing.Size(157, 14);
            this.txtTemLowerLimit.TabIndex = 11;
            // 
            // txtTemUpperLimit
            // 
            this.txtTemUpperLimit.BackColor = System.Drawing.Color.White;
            this.txtTemUpperLimit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTemUpperLimit.Location = new System.Drawing.Point(201, 71);
            this.txtTemUpperLimit.Name = "txtTemUpperLimit";
            this.txtTemUpperLimit.ReadOnly = true;
            this.txtTemUpperLimit.Size = new System.Drawing.Size(157, 14);
            this.txtTemUpperLimit.TabIndex = 11;
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.BackColor = System.Drawing.Color.White;
            this.txtDeviceName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDeviceName.Location = new System.Drawing.Point(539, 41);
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.ReadOnly = true;
            this.txtDeviceName.Size = new System.Drawing.Size(157, 14);
            this.txtDeviceName.TabIndex = 11;
            // 
            // txtDeviceModel
            // 
            this.txtDeviceModel.BackColor = System.Drawing.Color.White;
            this.txtDeviceModel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDeviceModel.Location = new System.Drawing.Point(201, 41);
            this.txtDeviceModel.Name = "txtDeviceModel";
            this.txtDeviceModel.ReadOnly = true;
            this.txtDeviceModel.Size = new System.Drawing.Size(157, 14);
            this.txtDeviceModel.TabIndex = 11;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(877, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(539, 6);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(157, 21);
            this.dtpEnd.TabIndex = 9;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(201, 6);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(157, 21);
            this.dtpStart.TabIndex = 8;
            // 
            // lbEndTime
            // 
            this.lbEndTime.Location = new System.Drawing.Point(365, 12);
            this.lbEndTime.Name = "lbEndTime";
            this.lbEndTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbEndTime.Size = new System.Drawing.Size(170, 16);
            this.lbEndTime.TabIndex = 0;
            this.lbEndTime.Text = "结束时间";
            // 
            // lbDeviceName
            // 
            this.lbDeviceName.Location = new System.Drawing.Point(365, 42);
            this.lbDeviceName.Name = "lbDeviceName";
            this.lbDeviceName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbDeviceName.Size = new System.Drawing.Size(170, 16);
            this.lbDeviceName.TabIndex = 0;
            this.lbDeviceName.Text = "设备名称";
            // 
            // lbRecordInterval
            // 
            this.lbRecordInterval.Location = new System.Drawing.Point(1041, 42);
            this.lbRecordInterval.Name = "lbRecordInterval";
            this.lbRecordInterval.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbRecordInterval.Size = new System.Drawing.Size(170, 16);
            this.lbRecordInterval.TabIndex = 0;
            this.lbRecordInterval.Text = "记录间隔";
            // 
            // lbHumLowerLimit
            // 
            this.lbHumLowerLimit.Location = new System.Drawing.Point(1041, 72);
            this.lbHumLowerLimit.Name = "lbHumLowerLimit";
            this.lbHumLowerLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbHumLowerLimit.Size = new System.Drawing.Size(170, 16);
            this.lbHumLowerLimit.TabIndex = 0;
            this.lbHumLowerLimit.Text = "湿度下限";
            // 
            // lbHumUpperLimit
            // 
            this.lbHumUpperLimit.Location = new System.Drawing.Point(703, 72);
            this.lbHumUpperLimit.Name = "lbHumUpperLimit";
            this.lbHumUpperLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbHumUpperLimit.Size = new System.Drawing.Size(170, 16);
            this.lbHumUpperLimit.TabIndex = 0;
            this.lbHumUpperLimit.Text = "湿度上限";
            // 
            // lbTemLowerLimit
            // 
            this.lbTemLowerLimit.Location = new System.Drawing.Point(365, 72);
            this.lbTemLowerLimit.Name = "lbTemLowerLimit";
            this.lbTemLowerLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbTemLowerLimit.Size = new System.Drawing.Size(170, 16);
            this.lbTemLowerLimit.TabIndex = 0;
            this.lbTemLowerLimit.Text = "温度下限";
            // 
            // lbHumAvg
            // 
            this.lbHumAvg.Location = new System.Drawing.Point(703, 132);
            this.lbHumAvg.Name = "lbHumAvg";
            this.lbHumAvg.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbHumAvg.Size = new System.Drawing.Size(170, 16);
            this.lbHumAvg.TabIndex = 0;
            this.lbHumAvg.Text = "平均湿度";
            // 
            // lbHumMin
            // 
            this.lbHumMin.Location = new System.Drawing.Point(365, 132);
            this.lbHumMin.Name = "lbHumMin";
            this.lbHumMin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbHumMin.Size = new System.Drawing.Size(170, 16);
            this.lbHumMin.TabIndex = 0;
            this.lbHumMin.Text = "最低湿度";
            // 
            // lbTemAvg
            // 
            this.lbTemAvg.Location = new System.Drawing.Point(703, 102);
            this.lbTemAvg.Name = "lbTemAvg";
            this.lbTemAvg.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbTemAvg.Size = new System.Drawing.Size(170, 16);
            this.lbTemAvg.TabIndex = 0;
            this.lbTemAvg.Text = "平均温度";
            // 
            // lbHumMax
            // 
            this.lbHumMax.Location = new System.Drawing.Point(27, 132);
            this.lbHumMax.Name = "lbHumMax";
            this.lbHumMax.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbHumMax.Size = new System.Drawing.Size(170, 16);
            this.lbHumMax.TabIndex = 0;
            this.lbHumMax.Text = "最高湿度";
            // 
            // lbTemMin
            // 
            this.lbTemMin.Location = new System.Drawing.Point(365, 102);
            this.lbTemMin.Name = "lbTemMin";
            this.lbTemMin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbTemMin.Size = new System.Drawing.Size(170, 16);
            this.lbTemMin.TabIndex = 0;
            this.lbTemMin.Text = "最低温度";
            // 
            // lbTemMax
            // 
            this.lbTemMax.Location = new System.Drawing.Point(27, 102);
            this.lbTemMax.Name = "lbTemMax";
            this.lbTemMax.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbTemMax.Size = new System.Drawing.Size(170, 16);
            this.lbTemMax.TabIndex = 0;
            this.lbTemMax.Text = "最高温度";
            // 
            // lbTemUpperLimit
            // 
            this.lbTemUpperLimit.Location = new System.Drawing.Point(27, 72);
            this.lbTemUpperLimit.Name = "lbTemUpperLimit";
            this.lbTemUpperLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbTemUpperLimit.Size = new System.Drawing.Size(170, 16);
            this.lbTemUpperLimit.TabIndex = 0;
            this.lbTemUpperLimit.Text = "温度上限";
            // 
            // lbStartDelay
            // 
            this.lbStartDelay.Location = new System.Drawing.Point(703, 42);
            this.lbStartDelay.Name = "lbStartDelay";
            this.lbStartDelay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbStartDelay.Size = new System.Drawing.Size(170, 16);
            this.lbStartDelay.TabIndex = 0;
            this.lbStartDelay.Text = "启动延时";
            // 
            // lbDeviceModel
            // 
            this.lbDeviceModel.Location = new System.Drawing.Point(27, 42);
            this.lbDeviceModel.Name = "lbDeviceModel";
            this.lbDeviceModel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbDeviceModel.Size = new System.Drawing.Size(170, 16);
            this.lbDeviceModel.TabIndex = 0;
            this.lbDeviceModel.Text = "设备型号";
            // 
            // lbStartTime
            // 
            this.lbStartTime.Location = new System.Drawing.Point(27, 12);
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbStartTime.Size = new System.Drawing.Size(170, 16);
            this.lbStartTime.TabIndex = 0;
            this.lbStartTime.Text = "开始时间";
            // 
            // Ctrl_Report
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.panel1);
            this.Name = "Ctrl_Report";
            this.Size = new System.Drawing.Size(1384, 487);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZedGraph.ZedGraphControl zedGraphControl1;
        private Panel panel1;
        private Label lbEndTime;
        private Label lbStartTime;
        private Button btnRefresh;
        private DateTimePicker dtpEnd;
        private DateTimePicker dtpStart;
        private Label lbDeviceName;
        private Label lbDeviceModel;
        private Label lbRecordInterval;
        private Label lbStartDelay;
        private Label lbHumLowerLimit;
        private Label lbHumUpperLimit;
        private Label lbTemLowerLimit;
        private Label lbTemUpperLimit;
        private Label lbHumAvg;
        private Label lbHumMin;
        private Label lbTemAvg;
        private Label lbHumMax;
        private Label lbTemMin;
        private Label lbTemMax;
        private TextBox txtDeviceModel;
        private TextBox txtHumLowerLimit;
        private TextBox txtRecordInterval;
        private TextBox txtHumAvg;
        private TextBox txtTemAvg;
        private TextBox txtHumUpperLimit;
        private TextBox txtStartDelay;
        private TextBox txtHumMin;
        private TextBox txtHumMax;
        private TextBox txtTemMin;
        private TextBox txtTemMax;
        private TextBox txtTemLowerLimit;
        private TextBox txtTemUpperLimit;
        private TextBox txtDeviceName;
        

    }
}
