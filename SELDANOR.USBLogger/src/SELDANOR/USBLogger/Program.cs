/*
 * Starts the program: visual styles, then the main window on a single-threaded apartment.
 */
using System;
using System.Windows.Forms;

namespace SELDANOR.USBLogger
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
