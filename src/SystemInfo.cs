using System;
using System.Diagnostics;
using System.Threading;

namespace SoldeMex
{
    /// <summary>
    /// CPU load of the client. threadcpu starts one background sampler; CpuLoad returns its last
    /// value in percent of all processors.
    /// </summary>
    public class SystemInfo
    {
        private static int m_nCpuLoad = 0;
        private static Thread m_thread = null;
        private static object m_lock = new object();

        public int CpuLoad
        {
            get { return m_nCpuLoad; }
        }

        public static void threadcpu()
        {
            lock (m_lock)
            {
                if (m_thread != null)
                {
                    return;
                }
                m_thread = new Thread(SampleCpu);
                m_thread.IsBackground = true;
                m_thread.Start();
            }
        }

        private static void SampleCpu()
        {
            try
            {
                Process process = Process.GetCurrentProcess();
                TimeSpan lastCpu = process.TotalProcessorTime;
                DateTime lastTime = DateTime.UtcNow;
                while (true)
                {
                    Thread.Sleep(1000);
                    process.Refresh();
                    TimeSpan cpu = process.TotalProcessorTime;
                    DateTime now = DateTime.UtcNow;
                    double wall = (now - lastTime).TotalMilliseconds * Environment.ProcessorCount;
                    if (wall > 0)
                    {
                        m_nCpuLoad = (int)Math.Min(100, (cpu - lastCpu).TotalMilliseconds * 100 / wall);
                    }
                    lastCpu = cpu;
                    lastTime = now;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }
    }
}
