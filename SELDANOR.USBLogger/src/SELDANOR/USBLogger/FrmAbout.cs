/*
 * Shows the About dialog. On load, it replaces the designer's placeholder version text with the
 * executing assembly's version.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace SELDANOR.USBLogger
{
    public partial class FrmAbout : BaseForm
    {
        public FrmAbout()
        {
            InitializeComponent();
        }

        private void FrmAbout_Load(object sender, EventArgs e)
        {
            lbVersionNum.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
