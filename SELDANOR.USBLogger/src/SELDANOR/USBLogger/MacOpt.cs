/*
 * The node address of a logger (1 to 65536) lives in its MAC: the address less one, as four hex
 * digits, is split into the MAC's first two and last two digits. GetMac gives those two parts for
 * an address and GetNodeId reads them back, whatever the four digits between them.
 */
using System;

namespace SELDANOR.USBLogger
{
    public static class MacOpt
    {
        /// <summary>
        /// "01AABB2B" gives 0x012B + 1 = 300.
        /// </summary>
        public static int GetNodeId(string mac)
        {
            return Convert.ToInt32(mac.Substring(0, 2) + mac.Substring(mac.Length - 2, 2), 16) + 1;
        }

        /// <summary>
        /// 300 gives { "01", "2B" }.
        /// </summary>
        public static string[] GetMac(int nodeId)
        {
            int value = nodeId - 1;
            return new string[] { (value >> 8).ToString("X2"), (value & 0xFF).ToString("X2") };
        }
    }
}
