/*
 * Stand-in for the USB logger device: the logger found by DeviceList. TryOpen gives a HidStream
 * whose commands are answered from the logger's XML file.
 */
using System.IO;

namespace HidSharp
{
    /// <summary>
    /// The stand-in logger as a HID device.
    /// </summary>
    public class HidDevice
    {
        private readonly string _Path;

        internal HidDevice(string path)
        {
            _Path = path;
        }

        /// <summary>
        /// Opens the logger; false when its file has gone since it was listed.
        /// </summary>
        public bool TryOpen(out HidStream stream)
        {
            stream = File.Exists(_Path) ? new HidStream(_Path) : null;
            return stream != null;
        }

        /// <summary>
        /// Length of an input report, report ID byte included.
        /// </summary>
        public int GetMaxInputReportLength()
        {
            return LoggerMemory.ReportLength;
        }

        /// <summary>
        /// Length of an output report, report ID byte included.
        /// </summary>
        public int GetMaxOutputReportLength()
        {
            return LoggerMemory.ReportLength;
        }
    }
}
