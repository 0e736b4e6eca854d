/*
 * Measures elapsed wall time with the high-resolution performance counter. Start records one
 * count, Stop records another, and Duration divides their difference by the counter frequency read
 * once in the constructor. Call Start before Stop. Reading Duration before Stop uses a stop count
 * of zero.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace GARSAVO.LM.Utilities
{
    /// <summary>
    /// 性能计时器。
    /// </summary>
    public class PerformanceTimer
    {
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        private long startTime, stopTime;
        private long frequency;

        //构造函数
        public PerformanceTimer()
        {
            startTime = 0;
            stopTime = 0;

            if (QueryPerformanceFrequency(out frequency) == false)
            {
                //计数器不被支持
                throw new Exception("Timer not supported.");
            }
        }

        //起始值
        public void Start()
        {
            //让当前线程放弃剩余时间片
            Thread.Sleep(0);
            QueryPerformanceCounter(out startTime);
        }

        //终止值
        public void Stop(bool showMessageBox)
        {
            QueryPerformanceCounter(out stopTime);

            if (showMessageBox)
                MessageBox.Show(string.Format("用时:{0}s", Duration));
        }

        //返回秒数
        public double Duration
        {
            get
            {
                // Example: 3,000,000 counts at a frequency of 10,000,000 per second give 0.3
                // seconds.
                return (double)(stopTime - startTime) / (double)frequency;
            }
        }
    }
}
