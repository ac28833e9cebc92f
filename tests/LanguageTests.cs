/*
 * Texts: Help > Language switches every open form's texts at once through BaseForm and
 * MultilanManager (a disposed form no longer listens), and each language file holds the messages
 * the code looks up.
 */
using System;
using System.Windows.Forms;
using SELDANOR.USBLogger.Multilanguage;
using Xunit;
using static SELDANOR.USBLogger.Tests.TestSupport;

namespace SELDANOR.USBLogger.Tests
{
    /// <summary>
    /// MultilanManager.Instance is one shared object, so Dispose sets the language back to zh_CN
    /// after each test; otherwise a test that ends in English would change the texts later tests
    /// see.
    /// </summary>
    public class LanguageTests : IDisposable
    {
        public void Dispose()
        {
            MultilanManager.Instance.Language = "zh_CN";
        }

        [Fact]
        public void TheLanguageMenuSwitchesTheOpenFormsTexts()
        {
            // Starts the form without a logger file named, as the other form tests do.
            Environment.SetEnvironmentVariable("USBLOGGER_DEVICE", null);
            using (var frm = new FrmMain())
            {
                frm.Show();
                Application.DoEvents();
                var query = Get<Button>(frm, "btnQuery");
                var menu = Get<ToolStripMenuItem>(frm, "tsmiDevice");
                Assert.Equal("查询", query.Text);

                // Calls the private menu handler by reflection, with no sender.
                Click(frm, "英文ToolStripMenuItem_Click");
                Assert.Equal("Search", query.Text);
                Assert.Equal("Logger", menu.Text);
                Assert.Equal("Search", Get<TabPage>(frm, "tbpQuery").Text);

                Click(frm, "中文简体ToolStripMenuItem_Click");
                Assert.Equal("查询", query.Text);
                Assert.Equal("设备", menu.Text);

                // A closed and disposed window no longer listens for a change.
                var about = new FrmAbout();
                // Counts the handlers on the manager's private OnLanguageChanged delegate once the
                // FrmAbout constructor has run. Disposing the form must remove exactly one of
                // them.
                int listening = Get<Delegate>(MultilanManager.Instance, "OnLanguageChanged").GetInvocationList().Length;
                about.Dispose();
                Assert.Equal(listening - 1, Get<Delegate>(MultilanManager.Instance, "OnLanguageChanged").GetInvocationList().Length);
            }
        }

        /// <summary>
        /// Each language code loads its own file; the "_TT" files number the temperature name.
        /// </summary>
        [Theory]
        [InlineData("zh_CN", "温度")]
        [InlineData("en_US", "Temperature")]
        [InlineData("zh_CN_TT", "温度1")]
        [InlineData("en_US_TT", "Temperature 1")]
        public void EachLanguageFileHoldsTheMessagesAndNames(string language, string temName)
        {
            MultilanManager.Instance.Language = language;
            Assert.Equal(temName, MultilanManager.Instance["FrmMain", "ctrlCurve", "TemName"]);
            // Comparing with the key's own name rules out a lookup that hands back the key when
            // the message is missing.
            Assert.NotEqual("NeedTimingConfirm", MultilanManager.Instance["Global", "Msg", "NeedTimingConfirm"]);
            // DataCount is a format string that needs a "{0}" slot for its number.
            Assert.Contains("{0}", MultilanManager.Instance["DlgNotice", "Msg", "DataCount"]);
        }
    }
}
