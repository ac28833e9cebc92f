/*
 * Shows the progress text of a download that arrives as parsed lists (FrmMain's
 * Device_OnReceiveHistory) in the caption of the progress window, DlgSplash2.
 */
namespace SELDANOR.USBLogger
{
    public class ProgressLayerManager
    {
        private static ProgressLayerManager _Instance;

        public static ProgressLayerManager Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new ProgressLayerManager();
                return _Instance;
            }
        }

        /// <summary>
        /// count is the size of the part just received; text says how far the download is.
        /// </summary>
        public void SetProgress(int count, string text)
        {
            DlgSplash2.Instance.Text = text;
        }
    }
}
