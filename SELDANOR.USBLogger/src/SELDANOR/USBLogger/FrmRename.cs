/*
 * Asks for a saved record's new name, with the old one filled in. OK keeps the typed name in
 * Result for the caller, which writes it to the database. FrmSaveRecords asks for a name the same
 * way, so its controls are protected for it.
 */
using System;
using System.Windows.Forms;

namespace SELDANOR.USBLogger
{
    public class FrmRename : BaseForm
    {
        protected Label lbName;
        protected TextBox txtName;
        protected Button btnOK;
        protected Button btnCancel;

        /// <summary>
        /// 新名称
        /// </summary>
        public string Result { get; protected set; }

        public FrmRename(string name)
        {
            InitializeComponent();
            txtName.Text = name;
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            Result = txtName.Text;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lbName = new Label();
            txtName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lbName.AutoSize = true;
            lbName.Location = new System.Drawing.Point(12, 18);
            lbName.Name = "lbName";
            lbName.Text = "记录名称";
            txtName.Location = new System.Drawing.Point(90, 14);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(220, 21);
            btnOK.Location = new System.Drawing.Point(154, 50);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 25);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(235, 50);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 25);
            btnCancel.Text = "取消";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(324, 88);
            Controls.Add(lbName);
            Controls.Add(txtName);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmRename";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "重命名";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
