/*
 * The start: the main window opens laid out, in Chinese, and Help > About shows the program's
 * version.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static SELDANOR.USBLogger.Tests.TestSupport;

namespace SELDANOR.USBLogger.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Returns true when the text holds any CJK unified ideograph. Null is treated as empty, so
        /// it gives false.
        /// </summary>
        private static bool Chinese(string text)
        {
            return Regex.IsMatch(text ?? "", @"\p{IsCJKUnifiedIdeographs}");
        }

        [Fact]
        public void MainWindowOpensWithMenuToolStripTabsAndStatusInChinese()
        {
            // Starts the form without a logger file named.
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", null);
            using (var frm = new FrmMain())
            {
                frm.Show();
                // Lets the load and layout messages run before sizes and texts are read.
                Application.DoEvents();
                var menu = Get<MenuStrip>(frm, "menuStrip1");
                var tools = Get<ToolStrip>(frm, "toolStripMain");
                var tabs = Get<TabControl>(frm, "tbcMain");
                var status = Get<StatusStrip>(frm, "statusStrip1");

                // The menu strip has exactly five top-level items, and each must show Chinese. The
                // failure message names the offending item.
                Assert.Equal(5, menu.Items.Count);
                Assert.All(menu.Items.Cast<ToolStripItem>(), i => Assert.True(Chinese(i.Text), i.Name));
                Assert.True(Chinese(Get<ToolStripButton>(frm, "tsbtnLoadData").Text));
                // The tab pages are checked by name and in order.
                Assert.Equal(new[] { "tbpQuery", "tbpCurve", "tbpReport" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                Assert.All(tabs.TabPages.Cast<TabPage>(), p => Assert.True(Chinese(p.Text), p.Name));
                Assert.True(Chinese(frm.Text));

                // Menu and tool strip on top, status strip at the bottom, tabs filling the rest.
                Assert.True(menu.Bottom <= tools.Top && tools.Bottom <= tabs.Top);
                // The tabs end exactly where the status strip begins and span the whole client
                // width, so they fill the space between the strips.
                Assert.Equal(status.Top, tabs.Bottom);
                Assert.Equal(frm.ClientSize.Width, tabs.Width);
            }
        }

        [Fact]
        public void AboutShowsTheAssemblyVersion()
        {
            using (var frm = new FrmAbout())
            {
                frm.Show();
                Application.DoEvents();
                // The label must show the four-part version of the program's own assembly.
                Assert.Equal(typeof(FrmMain).Assembly.GetName().Version.ToString(), Get<Label>(frm, "lbVersionNum").Text);
            }
        }
    }
}
