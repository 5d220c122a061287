using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace SoldeMex
{
    /// <summary>
    /// Controls the hiko helper process. Its state is read from a 140-byte shared view: an int at
    /// offset 0 is the stop flag, at offset 4 the state and at offset 8 the local mapped port.
    /// </summary>
    class orbweb
    {
        private Process m_progOrbweb = null;

        private MemoryMappedViewAccessor viewAccessor = null;

        private string m_strMapName = string.Empty;

        //初始化映射
        public bool InitMemMap()
        {
            bool ret = false;
            try
            {

                // This must run after the helper has created the map. Otherwise OpenExisting
                // throws and the method returns false. The accessor is kept in a field while the
                // map object itself is disposed.
                using (var mmf = MemoryMappedFile.OpenExisting(m_strMapName))
                {
                    viewAccessor = mmf.CreateViewAccessor(0, 140);

                    if (viewAccessor != null)
                    {
                        ret = true;
                    }
                }
            }
            catch (System.Exception)
            {

            }

            return ret;
        }

        //停止orbweb
        public void Stop()
        {
            if (viewAccessor != null)
            {
                try
                {
                    // This writes 1 at offset 0, the same value IsStop tests for.
                    viewAccessor.Write(0, 1);
                }
                catch (System.Exception ex)
                {                                        
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class ["+ MethodBase.GetCurrentMethod().DeclaringType.FullName
                        + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" +
                        new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");                    
                }
            }
        }

        //判断orbweb是否停止
        public bool IsStop()
        {
            // With no view, or when the read fails, the helper counts as stopped.
            bool ret = true;
            if (viewAccessor != null)
            {
                try
                {                    
                    if (viewAccessor.ReadInt32(0) == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (System.Exception)
                {

                }


            }
            return ret;
        }

        //获取本机映射端口
        public int LocalMapPort()
        {
            // This returns 0 when there is no view or the read fails.
            int ret = 0;
            if (viewAccessor != null)
            {
                try
                {
                    ret = viewAccessor.ReadInt32(8);

                }
                catch (System.Exception)
                {

                }
            }
            return ret;
        }

        //判断orbweb是否存活
        public bool IsAlive()
        {
            bool ret = false;
            if (viewAccessor != null)
            {
                try
                {
                    // State 2 counts as alive. IsReconnect reads the same int and looks for 7.
                    int nRet = viewAccessor.ReadInt32(4);
                    if (nRet == 2)
                    {
                        ret = true;
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return ret;
        }

        public bool IsReconnect()
        {
            bool ret = false;
            if (viewAccessor != null)
            {
                try
                {
                    int nRet = viewAccessor.ReadInt32(4);
                    if (nRet == 7)
                    {
                        ret = true;
                    }

                }
                catch (System.Exception)
                {
                }
            }

            return ret;
        }

        //执行orbweb程序
        public bool Exec(int nLocalPort, int nRemotePort, string strUID, string strMemMapName = "DorderixMemMap")
        {
            bool bRet = false;

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "orbweb路径1=", false, "business");
            // The spaces around the host are argument separators. The argument order is: client,
            // local port, UID, remote port, host, map name. For example: "client 8080 UID 80 host
            // DorderixMemMap".
            string strOrbwebHTTP = " rdz.orbwebsys.com.cn ";
            
            //德国服务器域名
            if (DataInfoManager.Device_Area == 1)
            {
                strOrbwebHTTP = " rdz.orbwebsys.com ";
            }

            string path = Application.StartupPath + "\\hiko\\hiko.exe";
            // The map name is stored before the existence check, so InitMemMap uses it even when
            // the helper is missing.
            m_strMapName = strMemMapName;

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "orbweb路径=" + path, false, "business");
            if (File.Exists(path))
            {
                if (m_progOrbweb != null)
                {
                    try
                    {
                        m_progOrbweb.Kill();
                        m_progOrbweb.WaitForExit(5000);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "杀掉orbweb", false, "business");
                    }
                    catch (System.Exception ex)
                    {                       
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class ["+ MethodBase.GetCurrentMethod().DeclaringType.FullName
                            + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" +
                            new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");                        
                    }

                    if (m_progOrbweb != null)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "orbweb没杀掉", false, "business");
                    }
                }
                try
                {
                    // A new process starts only when none is held or the previous one has exited,
                    // and only with a non-empty UID.
                    if (m_progOrbweb == null || m_progOrbweb.HasExited)
                    {
                        if (File.Exists(path) && !string.IsNullOrEmpty(strUID))
                        {
                            m_progOrbweb = new Process();
                            m_progOrbweb.StartInfo.FileName = path;
                            m_progOrbweb.StartInfo.Arguments = "client " + nLocalPort + " " + strUID + 
                                " " + nRemotePort + strOrbwebHTTP + strMemMapName;
                            m_progOrbweb.StartInfo.CreateNoWindow = true;
                            m_progOrbweb.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "orbweb外网地址：" + strOrbwebHTTP, false, "business");

                            if (m_progOrbweb.Start())
                            {
                                bRet = true;
                            }
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "orbweb未打开：" + path + " uuid="+path, false, "business");
                        }
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "orbweb未打开2222：" + path + " uuid=" + path, false, "business");
                    }
                }
                catch (System.Exception ex)
                {                    
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class ["+ MethodBase.GetCurrentMethod().DeclaringType.FullName
                        + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" +
                        new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");                    
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "orbweb调用完成" + path, false, "business");
                // Every call where the executable exists blocks the caller for one second, whether
                // or not a process started.
                System.Threading.Thread.Sleep(1000);
            }

            return bRet;
        }

        //判断orbweb是否自杀
        public bool HasExisted()
        {
            // Both the no-process case and the exception case report false.
            try
            {
                if (m_progOrbweb != null)
                {
                    return m_progOrbweb.HasExited;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public void CheckOrbwebIsAlive()
        {
            try
            {
                // This kills every process named hiko, not only the one started here. The second
                // pass checks the same snapshot array, not a fresh list.
                Process[] aryProcess = Process.GetProcesses();

                foreach (Process prog in aryProcess)
                {
                    if (prog.ProcessName.Equals("hiko", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        prog.Kill();
                        prog.WaitForExit(3000);
                    }
                }
                foreach (Process prog in aryProcess)
                {
                    if (prog.ProcessName.Equals("hiko", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "存在未杀掉hiko", false, "business");
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // The reference is dropped so the next Exec starts a new process instead of reusing
            // this one.
            m_progOrbweb = null;
        }

    }
}
