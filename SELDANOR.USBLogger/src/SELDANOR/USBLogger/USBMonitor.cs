/*
 * Watches USB arrivals and removals for the main window. initClass registers the window for HID
 * device-interface notifications; WndProc reads WM_DEVICECHANGE, takes the vendor and product IDs
 * from the device path (for example \\?\HID#VID_0483&PID_0005#...) and raises OnUSBDeviceInsert
 * or OnUSBDeviceRemove with the IDs as hex strings. RaiseDeviceInsert lets a scan raise the same
 * insert event for a logger found without a message. Outside Windows no such message arrives and
 * there is nothing to register with, so initClass only succeeds there.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SELDANOR.USBLogger
{
    public class USBMonitor
    {
        public delegate void OnUSBChangedHandler(string usb_VID, string usb_PID, string usb_Description);

        public event OnUSBChangedHandler OnUSBDeviceInsert;
        public event OnUSBChangedHandler OnUSBDeviceRemove;

        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        /// <summary>
        /// HID device interface class.
        /// </summary>
        private static readonly Guid GUID_DEVINTERFACE_HID = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string dbcc_name;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, ref DEV_BROADCAST_DEVICEINTERFACE notificationFilter, int flags);

        /// <summary>
        /// 注册窗口接收USB设备变化消息
        /// </summary>
        public bool initClass(IntPtr handle)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return true;
            DEV_BROADCAST_DEVICEINTERFACE filter = new DEV_BROADCAST_DEVICEINTERFACE();
            filter.dbcc_size = Marshal.SizeOf(filter);
            filter.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
            filter.dbcc_classguid = GUID_DEVINTERFACE_HID;
            return RegisterDeviceNotification(handle, ref filter, DEVICE_NOTIFY_WINDOW_HANDLE) != IntPtr.Zero;
        }

        /// <summary>
        /// 处理窗口消息
        /// </summary>
        public void WndProc(ref Message m)
        {
            if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero)
                return;
            int eventType = m.WParam.ToInt32();
            if (eventType != DBT_DEVICEARRIVAL && eventType != DBT_DEVICEREMOVECOMPLETE)
                return;
            if (Marshal.ReadInt32(m.LParam, 4) != DBT_DEVTYP_DEVICEINTERFACE)
                return;
            var info = (DEV_BROADCAST_DEVICEINTERFACE)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_DEVICEINTERFACE));
            Match match = Regex.Match(info.dbcc_name ?? "", @"VID_([0-9A-Fa-f]{4}).*PID_([0-9A-Fa-f]{4})");
            if (!match.Success)
                return;
            var handler = eventType == DBT_DEVICEARRIVAL ? OnUSBDeviceInsert : OnUSBDeviceRemove;
            if (handler != null)
                handler(match.Groups[1].Value, match.Groups[2].Value, info.dbcc_name);
        }

        /// <summary>
        /// 触发设备插入事件
        /// </summary>
        public void RaiseDeviceInsert(string usb_VID, string usb_PID, string usb_Description)
        {
            if (OnUSBDeviceInsert != null)
                OnUSBDeviceInsert(usb_VID, usb_PID, usb_Description);
        }
    }
}
