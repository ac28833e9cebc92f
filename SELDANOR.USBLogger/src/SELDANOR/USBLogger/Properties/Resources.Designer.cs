/*
 * Typed access to the pictures in Resources.resx, read through one shared ResourceManager.
 */
using System.Drawing;
using System.Resources;

namespace SELDANOR.USBLogger.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SELDANOR.USBLogger.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap usb_connected { get { return (Bitmap)ResourceManager.GetObject("usb_connected"); } }
        internal static Bitmap usb_disconnected { get { return (Bitmap)ResourceManager.GetObject("usb_disconnected"); } }
        internal static Bitmap device_status { get { return (Bitmap)ResourceManager.GetObject("device_status"); } }
        internal static Bitmap loading { get { return (Bitmap)ResourceManager.GetObject("loading"); } }
        internal static Bitmap join { get { return (Bitmap)ResourceManager.GetObject("join"); } }
    }
}
