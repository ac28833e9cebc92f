/*
 * Appends timestamped text to a per-day log file in a "log" folder under the application base
 * directory, creating the folder when it is absent. Each call opens the file in append mode as
 * UTF-8, writes its content followed by a dashed separator line, and closes it. Any exception is
 * swallowed, so a failed write never reaches the caller.
 */
using System;
using System.IO;
using System.Text;

namespace SELDANOR.USBLogger.Common
{
    public class AppLog
    {
        public static void Write(string content)
        {
            try
            {


            string logdir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            if (!Directory.Exists(logdir)) Directory.CreateDirectory(logdir);
            // The name is the current local date in yyyyMMdd form plus ".log", so entries written
            // after midnight go to a new file; the line prefix is only the short time, with no
            // date.
            StreamWriter sw = new StreamWriter(Path.Combine(logdir, DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
            sw.WriteLine(DateTime.Now.ToShortTimeString() + "\t" + content);
            sw.WriteLine("------------------------------------------------------------------------------");
            sw.Close();

            }
            catch
            {

            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="fileName">日志名称</param>
        public static void Write(string fileName, string[] lines)
        {
            try
            {


                string logdir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(logdir)) Directory.CreateDirectory(logdir);
                // fileName is placed directly before the date stamp with no separator, and each
                // element of lines is written as-is, without a timestamp.
                StreamWriter sw = new StreamWriter(Path.Combine(logdir, fileName + DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
                foreach (string line in lines)
                    sw.WriteLine(line);
                sw.WriteLine("------------------------------------------------------------------------------");
                sw.Close();
            }
            catch
            {

            }
        }
    }
}
