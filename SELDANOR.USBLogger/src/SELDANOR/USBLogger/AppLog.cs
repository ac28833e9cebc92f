/*
 * Appends a message to a daily file, log\yyyyMMdd.log, under the application directory, creating
 * the folder if needed. Each entry is a short time and a tab before the message, followed by a
 * separator line. Any failure is swallowed, so logging never throws to callers.
 */
using System;
using System.Text;
using System.IO;

namespace SELDANOR.USBLogger
{
    class AppLog
    {
        public static void Write(string content)
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                StreamWriter writer = new StreamWriter(Path.Combine(path, DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
                writer.WriteLine(DateTime.Now.ToShortTimeString() + "\t" + content);
                writer.WriteLine("------------------------------------------------------------------------------");
                writer.Close();
            }
            catch
            {
            }
        }
    }
}
