/*
 * A stand-in for the Gecko browser control (GeckoFX), which is not served here. It has only the
 * members Ctrl_Curve and FrmMain call. It renders no page and runs no script: it keeps the page it
 * was sent to and the last script it was asked to run, and paints that script as its text, so a
 * user sees what the chart page was given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gecko
{
    /// <summary>
    /// The browser engine's start-up. The stand-in has no engine to load, so this does nothing.
    /// </summary>
    public static class Xpcom
    {
        public static void Initialize(string binDirectory)
        {
        }
    }

    /// <summary>
    /// The page's window. DomWindow is what a script context is evaluated against; here it is the
    /// window itself.
    /// </summary>
    public class GeckoWindow
    {
        internal GeckoWindow(GeckoWebBrowser browser)
        {
            Browser = browser;
        }

        internal GeckoWebBrowser Browser
        {
            get;
            private set;
        }

        public object DomWindow
        {
            get
            {
                return this;
            }
        }
    }

    /// <summary>
    /// The browser control. Navigate keeps the address and raises DocumentCompleted as a loaded
    /// page would: at once when the control has a window handle, otherwise as soon as it gets
    /// one, so that handlers can Invoke on it.
    /// </summary>
    public class GeckoWebBrowser : Control
    {
        private bool _completionPending = false;

        public GeckoWebBrowser()
        {
            Window = new GeckoWindow(this);
            BackColor = Color.White;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public bool FrameEventsPropagateToMainWindow
        {
            get;
            set;
        }

        public bool NoDefaultContextMenu
        {
            get;
            set;
        }

        public bool UseHttpActivityObserver
        {
            get;
            set;
        }

        public GeckoWindow Window
        {
            get;
            private set;
        }

        /// <summary>
        /// The address of the last Navigate call, or null before the first.
        /// </summary>
        public string Url
        {
            get;
            private set;
        }

        /// <summary>
        /// The last script evaluated in this control's window, or null before the first.
        /// </summary>
        public string LastScript
        {
            get;
            private set;
        }

        public event EventHandler DocumentCompleted;

        public void Navigate(string url)
        {
            Url = url;
            LastScript = null;
            Text = url ?? "";
            if (IsHandleCreated)
            {
                OnDocumentCompleted(EventArgs.Empty);
            }
            else
            {
                _completionPending = true;
            }
        }

        private void OnDocumentCompleted(EventArgs e)
        {
            EventHandler handler = DocumentCompleted;
            if (handler != null)
                handler(this, e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_completionPending)
            {
                _completionPending = false;
                OnDocumentCompleted(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called by AutoJSContext: the script becomes the control's text.
        /// </summary>
        internal void RecordScript(string script)
        {
            LastScript = script;
            Text = script ?? "";
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The text is wrapped at the control's width; what does not fit is cut at the bottom.
            Rectangle area = Rectangle.Inflate(ClientRectangle, -4, -4);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            TextRenderer.DrawText(e.Graphics, Text, Font, area, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>
    /// A script context on a page's window. EvaluateScript runs nothing: it hands the script to
    /// the window's browser, which keeps and shows it, and returns an empty result.
    /// </summary>
    public class AutoJSContext : IDisposable
    {
        private readonly GeckoWindow _window;

        public AutoJSContext(GeckoWindow window)
        {
            _window = window;
        }

        public string EvaluateScript(string script, object domWindow)
        {
            GeckoWindow target = (domWindow as GeckoWindow) ?? _window;
            if (target != null && target.Browser != null)
                target.Browser.RecordScript(script);
            return "";
        }

        public void Dispose()
        {
        }
    }
}
