/*
 * Tells how many readings the logger holds and asks whether to download them. FrmMain starts the
 * download when this dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace SELDANOR.USBLogger
{
    /// <summary>
    /// Modal prompt. btnOK returns OK and btnCancel returns Cancel, and as AcceptButton and
    /// CancelButton they also answer Enter and Esc.
    /// </summary>
    public class DlgNotice : BaseForm
    {
        /// <summary>
        /// Kept so the Load handler set up in the constructor can put the count into the label
        /// text.
        /// </summary>
        private int _Count;
        private Label lbInfo;
        private Button btnOK;
        private Button btnCancel;

        public DlgNotice(int count)
        {
            InitializeComponent();
            _Count = count;
            // Runs after BaseForm's own Load handler, so the count goes into the current language's
            // text.
            Load += (s, e) => lbInfo.Text = string.Format(Lan[Name, "Msg", "DataCount"], _Count);
        }

        private void InitializeComponent()
        {
            lbInfo = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lbInfo.Location = new System.Drawing.Point(12, 15);
            lbInfo.Name = "lbInfo";
            lbInfo.Size = new System.Drawing.Size(300, 40);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(156, 62);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.Text = "下载";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(237, 62);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 25);
            btnCancel.Text = "取消";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(324, 99);
            Controls.Add(lbInfo);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgNotice";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "提示";
            ResumeLayout(false);
        }
    }
}
