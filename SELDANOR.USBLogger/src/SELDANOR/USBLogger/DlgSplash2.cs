/*
 * The one progress window of a download, shown over its Holder (the main window) while readings
 * arrive. Every member may be called from FrmMain's worker thread: the work is handed to the
 * window's thread. Showing it again while it is up changes nothing, so two ShowSplash calls in a
 * row leave one window. The main window disposes it when it closes; Instance then makes a new one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELDANOR.USBLogger
{
    public class DlgSplash2 : BaseForm
    {
        private static DlgSplash2 _Instance;
        private Label lbInfo;
        private Label lbProgress;
        private ProgressBar pbProgress;

        public static DlgSplash2 Instance
        {
            get
            {
                if (_Instance == null || _Instance.IsDisposed)
                    _Instance = new DlgSplash2();
                return _Instance;
            }
        }

        /// <summary>
        /// 显示在其上的窗口
        /// </summary>
        public Form Holder { get; set; }

        private DlgSplash2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs act on the Holder's thread, waiting for it; without a Holder it runs here.
        /// </summary>
        private void OnHolderThread(Action act)
        {
            if (Holder != null && Holder.InvokeRequired)
                Holder.Invoke(act);
            else
                act();
        }

        public void ShowSplash()
        {
            OnHolderThread(() =>
            {
                if (Visible)
                    return;
                pbProgress.Value = 0;
                lbProgress.Text = "";
                if (Holder != null)
                    Location = new Point(Holder.Left + (Holder.Width - Width) / 2, Holder.Top + (Holder.Height - Height) / 2);
                Show(Holder);
                Refresh();
            });
        }

        public void HideSplash()
        {
            OnHolderThread(Hide);
        }

        /// <summary>
        /// 120 of 500 fills the bar to 24% and shows "120/500".
        /// </summary>
        public void SetProgress(int current, int total)
        {
            OnHolderThread(() =>
            {
                pbProgress.Maximum = Math.Max(total, 1);
                pbProgress.Value = Math.Min(Math.Max(current, 0), pbProgress.Maximum);
                lbProgress.Text = current + "/" + total;
            });
        }

        private void InitializeComponent()
        {
            lbInfo = new Label();
            lbProgress = new Label();
            pbProgress = new ProgressBar();
            SuspendLayout();
            lbInfo.AutoSize = true;
            lbInfo.Location = new Point(12, 12);
            lbInfo.Name = "lbInfo";
            lbInfo.Text = "正在下载数据，请稍候...";
            pbProgress.Location = new Point(12, 36);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new Size(300, 20);
            lbProgress.AutoSize = true;
            lbProgress.Location = new Point(12, 62);
            lbProgress.Name = "lbProgress";
            ClientSize = new Size(324, 86);
            ControlBox = false;
            Controls.Add(lbInfo);
            Controls.Add(pbProgress);
            Controls.Add(lbProgress);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "DlgSplash2";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "下载数据";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
