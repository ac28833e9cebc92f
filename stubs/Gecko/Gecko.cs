// SKELETON
using System;
using System.Windows.Forms;
namespace Gecko
{
    public static class Xpcom { public static void Initialize(string path) { } }
    public class GeckoWindow { public object DomWindow { get; set; } }
    public class GeckoWebBrowser : Control
    {
        public bool FrameEventsPropagateToMainWindow { get; set; }
        public bool NoDefaultContextMenu { get; set; }
        public bool UseHttpActivityObserver { get; set; }
        public GeckoWindow Window { get; } = new GeckoWindow();
        public event EventHandler DocumentCompleted;
        public void Navigate(string url) { DocumentCompleted?.Invoke(this, EventArgs.Empty); }
    }
    public class AutoJSContext : IDisposable
    {
        public AutoJSContext(GeckoWindow w) { }
        public string EvaluateScript(string script, object window) { return ""; }
        public void Dispose() { }
    }
}
