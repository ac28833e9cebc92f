/*
 * Stand-in for the USB logger device: this assembly takes the place of the HidSharp package in a
 * build given -p:LoggerStandIn=true and holds only the HidSharp members that USBDevice calls.
 * DeviceList.Local lists the one logger described by the XML file that the environment variable
 * USBLOGGER_DEVICE names; no variable, no file or an unreadable file means no logger is plugged in.
 */
using System.Collections.Generic;

namespace HidSharp
{
    /// <summary>
    /// The devices plugged in: the stand-in logger, when its file is there.
    /// </summary>
    public class DeviceList
    {
        private static readonly DeviceList _Local = new DeviceList();

        internal DeviceList()
        {
        }

        /// <summary>
        /// The devices of this computer.
        /// </summary>
        public static DeviceList Local
        {
            get { return _Local; }
        }

        /// <summary>
        /// The stand-in logger when its vendor and product ID match the given ones (null matches
        /// any); otherwise nothing. The release number and serial number are not kept.
        /// </summary>
        public IEnumerable<HidDevice> GetHidDevices(int? vendorID = null, int? productID = null, int? releaseNumberBcd = null, string serialNumber = null)
        {
            string path = LoggerMemory.FilePath;
            int vid, pid;
            if (!LoggerMemory.TryReadIds(path, out vid, out pid))
                return new HidDevice[0];
            if ((vendorID.HasValue && vendorID.Value != vid) || (productID.HasValue && productID.Value != pid))
                return new HidDevice[0];
            return new HidDevice[] { new HidDevice(path) };
        }
    }
}
