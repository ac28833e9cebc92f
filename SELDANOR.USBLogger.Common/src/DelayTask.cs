/*
 * Runs a callback on a newly started thread after a wait. Delay keeps the thread it starts in a
 * field so Abort can reach it, while DelayMilli keeps no reference, so its thread cannot be
 * aborted here.
 */
using System;
using System.Threading;

namespace SELDANOR.USBLogger.Common
{
    /// <summary>
    /// 延时任务
    /// </summary>
    public class DelayTask
    {
        /// <summary>
        /// 指定延时期限执行act函数
        /// </summary>
        /// <param name="second">延时长度(单位s)</param>
        public void Delay(int second, Action act)
        {
            // Each call overwrites the stored thread, so after two Delay calls only the second one
            // can be aborted.
            thread = new Thread(delegate()
            {
                //阻塞线程
                Thread.Sleep(second * 1000);
                //调用回调函数
                act.Invoke();
            });
            thread.Start();
        }
        Thread thread;
        /// <summary>
        /// 终止线程执行
        /// </summary>
        public void Abort()
        {
            // Does nothing if Delay was never called or its thread has ended. A thread that is
            // still sleeping counts as alive, so its callback never runs.
            if (thread != null)
                if (thread.IsAlive)
                    thread.Abort();
        }

        /// <summary>
        /// Millisecond goes straight to Thread.Sleep, whereas Delay multiplies seconds by 1000.
        /// </summary>
        public void DelayMilli(int Millisecond, Action act)
        {
            new Thread(delegate()
            {
                //阻塞线程
                Thread.Sleep(Millisecond);
                //调用回调函数
                act.Invoke();
            }).Start();
        }
    }
}
