/*
 * Calls run a fixed number of times on one new thread, sleeping interval milliseconds after each
 * call, then calls exit once.
 */
using System;
using System.Threading;

namespace SELDANOR.USBLogger.Common
{
    /// <summary>
    /// 定时任务
    /// </summary>
    public class IntervalTask
    {
        /// <summary>
        /// 定时执行IOT任务
        /// </summary>
        public static void Interval(int interval/*间隔时间(单位:ms)*/,int count/*次数*/,Action<int/*次数计数器*/> run,Action exit)
        {
            Thread thread = new Thread(delegate()
            {
                for (int i= 0;i<count;i++)
                {
                    // The counter is 1-based: with count 3, run gets 1, 2, 3, and a sleep still
                    // follows the last call before exit. With count 0 or less, only exit runs.
                    run.Invoke(i + 1);
                    Thread.Sleep(interval);
                }
                exit.Invoke();

            });
            thread.Start();
        }
    }
}
