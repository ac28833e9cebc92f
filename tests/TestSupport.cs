/*
 * Helpers the tests share: reach a form's private members, pump the window messages until a
 * condition holds, answer the modal dialogs (message boxes included) that a job opens, and give the
 * logger stand-in a scratch copy of the example logger file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELDANOR.USBLogger.Tests
{
    internal static class TestSupport
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, Any).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        /// <summary>
        /// Calls a click handler of a form with no sender, as the program's own calls do.
        /// </summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Handles window messages until done() is true or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> done, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// The text of a message box that Mono shows as a form.
        /// </summary>
        public static string MessageText(Form box)
        {
            FieldInfo f = box.GetType().GetField("msgbox_text", Any);
            return f == null ? box.Text : (string)f.GetValue(box);
        }

        /// <summary>
        /// Types a path into a file dialog's name box and presses Save or Open, as a user would.
        /// </summary>
        public static DialogResult AcceptFile(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.StartsWith("*")).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            return DialogResult.None;
        }

        /// <summary>
        /// The window thread's context, which the program has when USBDevice.Connected runs on it
        /// (xunit runs tests under a context of its own).
        /// </summary>
        public static void UseWindowsFormsContext()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>
        /// A scratch copy of stubs/logger.xml, for USBLOGGER_DEVICE to name.
        /// </summary>
        public static string ScratchLogger()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "logger.xml"))) dir = Path.GetDirectoryName(dir);
            string file = Path.Combine(Path.GetTempPath(), "logger-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(dir, "stubs", "logger.xml"), file);
            return file;
        }
    }

    /// <summary>
    /// Answers each modal dialog as it opens: the answer callback gets the form (a message box is a
    /// form under Mono) and closes it by its result, or itself when it gives None. Every dialog seen is kept
    /// with its text, in order.
    /// </summary>
    internal sealed class DialogAnswerer : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly HashSet<Form> seen = new HashSet<Form>();
        public readonly List<string> Texts = new List<string>();

        public DialogAnswerer(Func<Form, string, DialogResult> answer)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
                    seen.Add(f);
                    string text = f.GetType().Name == "MessageBoxForm" ? TestSupport.MessageText(f) : f.Name;
                    Texts.Add(text);
                    DialogResult result = answer(f, text);
                    if (result != DialogResult.None) f.DialogResult = result;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
