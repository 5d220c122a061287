/*
 * Writes timestamped log lines for the application into files beside the executable and can also
 * forward each message to a server through RequestManager. InitLog or Enable picks the main log
 * file, and InitErrLog picks the daily error file; these must be set before WriteLine or
 * WriteerrLine can write anything. All state is static and shared, and one mutex serialises the
 * writers. WriteLine may AES-encrypt each line, adds a call stack for errors and exceptions, and
 * starts a new file after 100000 writes. deleteLog removes this logger's older files.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace SoldeMex
{
    public class RuntimeLog
    {
        // Module name that the callers pass as the last argument of WriteLine.
        public const string LOG_MODULE_BUSINESS = "business";
        //用于标注运行错误发生日志序号
        public  static int lognums = 0;
        /// <summary>
        /// When true, WriteLine writes the AES-encrypted form of each line; when false, it writes
        /// plain text.
        /// </summary>
        public static bool Encode = true; 
        /// <summary>
        /// Left at Normal, this lets every filtered type be written; set to Error or Exception,
        /// WriteLine writes only that one type.
        /// </summary>
        public static LogType onlywrite = LogType.Normal;
        private static string m_LogFilePath = "";                                   //  日志文件的名称
        private static string m_errLogFilePath = "";                                   //  日志文件的名称
        private static StreamWriter m_streamLog = null;                             //  日志文件输出流
        private static bool m_bDisableLog = false;                                  //  输出Log功能是否开启
        /// <summary>
        /// WriteLine indexes this array by the enum's integer value, so its order must match
        /// LogType (0 Error, 1 Exception, 2 Normal).
        /// </summary>
        private static string[] m_strMsgType = { "Error", "Exception", "Normal" };  //  输出文本中操作类型所匹配的字符串
        private static List<LogType> m_listLogFilter = new List<LogType>();         //  控制输出日志类型的列表
        /// <summary>
        /// This is an unnamed Mutex, so it serialises writers only within this process.
        /// </summary>
        private static Mutex m_mutexLog = new Mutex();                              //  写日志时，线程互斥使用

        //  日志类型枚举
        public enum LogType : int
        {
            Error = 0,
            Exception,
            Normal,
        }

        //  初始化日志文件，创建日志文件
        public static void InitLog()
        {
            if (false == m_bDisableLog)
            {
                // The name carries a timestamp down to the second, so each call normally gets a
                // new file; deleteLog depends on the "HSlog_" prefix and the leading yyyy-MM-dd.
                m_LogFilePath = Application.StartupPath + "\\HSlog_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".log";

                if (!File.Exists(m_LogFilePath))
                {
                    try
                    {
                        // The file is created empty and closed at once; WriteLine reopens it in
                        // append mode for every write. Creation failures are swallowed, so later
                        // writes may also fail silently.
                        FileStream myFs = File.Create(m_LogFilePath);
                        myFs.Close();
                    }
                    catch (Exception ex)
                    {
                    }
  
                }
                // All three types are enabled by default, and these adds do not check for
                // duplicates.
                m_listLogFilter.Add(LogType.Exception);     //  输出日志类型包含Exception
                m_listLogFilter.Add(LogType.Error);         //  输出日志类型包含Error
                m_listLogFilter.Add(LogType.Normal);       //  输出日志类型包含Normal         
            }
        }
        //删除超过一周的日志
        public static void deleteLog()
        {
            try
            {
                String path=Application.StartupPath;
                if (Directory.Exists(path))
                {
                    DirectoryInfo bigDir = new DirectoryInfo(path);
                    FileInfo[] files = bigDir.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        // Only names that split on '_' into exactly two parts are treated as this
                        // logger's files; any other name containing ".log" is skipped.
                        if (file.Name.Contains(".log"))
                        {
                            //根据生成log的文件名字获得log的生成时间
                            String[] fileNames=file.Name.Split('_');
                            //说明格式是我们生成的log
                            if (fileNames.Length == 2)
                            {
                                // These are the first ten characters after the underscore, meaning
                                // the yyyy-MM-dd part that InitLog writes; if they do not parse as
                                // a date, the file is kept.
                                String fileName = fileNames[1].Substring(0, 10);
                                DateTime loggetDateTime;
                                if (!System.DateTime.TryParse(fileName, out loggetDateTime))
                                {
                                    continue;
                                }
                                DateTime nowtime = System.DateTime.Now;
                                TimeSpan st = new TimeSpan(loggetDateTime.Ticks);
                                TimeSpan et = new TimeSpan(nowtime.Ticks);
                                // Duration makes the difference positive, so a date in the future
                                // is also aged; only whole days over 7, meaning 8 or more, lead to
                                // deletion.
                                TimeSpan delete = et.Subtract(st).Duration();
                                int days = delete.Days;
                                if (days > 7)
                                {
                                    File.Delete(file.FullName);
                                }
                            }
                           
                        }

                    }
                }
                

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns the chosen path through the ref argument. There is one error file per calendar
        /// day, reused if it exists, and unlike InitLog a failure here propagates to the caller.
        /// </summary>
        public static void InitErrLog(ref string path)
        {
            m_errLogFilePath = Application.StartupPath + "\\Error_" + DateTime.Now.ToString("yyyyMMdd") + ".log";
            path = m_errLogFilePath;
            if (!File.Exists(m_errLogFilePath))
            {
                FileStream myFs = File.Create(m_errLogFilePath);
                myFs.Close();
            }
            m_listLogFilter.Add(LogType.Exception);     //  输出日志类型包含Exception
            m_listLogFilter.Add(LogType.Error);         //  输出日志类型包含Error
            m_listLogFilter.Add(LogType.Normal);        //  输出日志类型包含Normal
        }

        //  使能文件操作功能
        public static void Enable(bool bEn = true)
        {
            // Passing false only sets the disable flag, because InitLog then does nothing.
            m_bDisableLog = !bEn;
            InitLog();
        }

        //  根据输入参数添加输出文本中的操作类型
        public static void AddFilter(LogType type)
        {
            // This uses a presence check, so adding a type that is already listed has no effect.
            if (!m_listLogFilter.Contains(type))
            {
                m_listLogFilter.Add(type);
            }
        }

        //  根据输入参数删除输出文本中的操作类型
        public static void RemoveFilter(LogType type)
        {
            if (m_listLogFilter.Contains(type))
            {
                m_listLogFilter.Remove(type);
            }
        }
        
        //  释放日志文件资源
        public static void Dispose()
        {
            m_streamLog.Close();
        }
        /// <summary>
        /// Each character becomes its code plus 20, written as decimal digits; for example 'A' (65)
        /// becomes "85", so "AB" gives "8586".
        /// </summary>
        public static string Encoderstr(string str)
        {
            string strs = "";
            for (int i = 0; i < str.Length; i++)
            {
                strs += str[i] + 20;
            }
            return strs;
        }

        //  根据输入参数输出文本
        public static void WriteLine(LogType type, string strMsg,bool sendserver=false,string systemodel="business")
        {
            if (null == strMsg)
            {
                return;
            }

            // Example: a Normal message "x" becomes "[ <timestamp with milliseconds> Normal ] : x"
            // before any encryption.
            string strLog = "[ " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + " " + m_strMsgType[(int)type] + " ] : " + strMsg;

            // 当m_bDisableLog为true时，不使能文件操作功能
            // 输出文本中不包含该操作类型时，不使能文件操作功能
            if (!m_bDisableLog && m_listLogFilter.Contains(type))
            {
                // The release comes after the try/catch, and the catch absorbs every exception, so
                // a failed write cannot leave the mutex held.
                m_mutexLog.WaitOne();
                try
                {
                    if (type == onlywrite || onlywrite == LogType.Normal)
                    {
                        // The file is opened in append mode for each message and closed below, so
                        // no stream stays open between calls.
                        m_streamLog = new StreamWriter(m_LogFilePath, true);
                        #region 加密编码
                        string orglog = StringEncode.AESEncrypt(strLog);
                        string tmpStr = StringEncode.AESDecrypt(orglog);
                        #endregion
                        if (Encode)
                            m_streamLog.WriteLine(orglog);
                        else
                            m_streamLog.WriteLine(strLog);
                        if (LogType.Exception == type || type == LogType.Error)
                        {
                            //  Exception类型或Error类型，需要追踪错误的堆栈
                            StackTrace track = new System.Diagnostics.StackTrace();
                            StackFrame[] sf = track.GetFrames();
                            string strCallStark = String.Empty;


                            #region 加密编码
                            string tmpstr = StringEncode.AESEncrypt("\tCall Stark : ");
                            if (Encode)
                                m_streamLog.WriteLine(tmpstr);
                            else
                                m_streamLog.WriteLine("\tCall Stark : ");
                            #endregion

                            // The loop starts at 1 to skip frame 0, which is WriteLine itself. It
                            // stops at the first frame that reports no IL offset.
                            for (int i = 1; i < sf.Length; ++i)
                            {
                                if (-1 == sf[i].GetILOffset())
                                {
                                    break;
                                }
                                strCallStark += "\t\t" + sf[i].GetMethod().DeclaringType.FullName + "." + sf[i].GetMethod().Name + "()\r\n";
                            }
                            #region 加密编码
                            string tmpstr1 = StringEncode.AESEncrypt(strCallStark);
                            if (Encode)
                                m_streamLog.WriteLine(tmpstr1);
                            else
                                m_streamLog.WriteLine(strCallStark);
                            #endregion
                        }
                        // Closing here flushes the whole entry, including the stack, before the
                        // mutex is released.
                        m_streamLog.Close();
                        lognums++;//每次写入日志编号加1
                        // After more than 100000 written entries the counter resets, and InitLog
                        // starts a fresh timestamped file.
                        if (lognums > 100000)//作10万次的限制
                        {
                            lognums = 0;//清零
                            RuntimeLog.InitLog();//重生成日志文件
                        }
                    }

                }
                catch (Exception ex)
                {
                }
                m_mutexLog.ReleaseMutex();
            }
            // Forwarding happens whatever the disable flag or filters say, and it uses the raw
            // message without the timestamp or encryption.
            if (sendserver)
            {
                string logstyle = "";
                // The server style is mapped from the type: Error becomes "error", Exception
                // becomes "warning", and Normal becomes "stat".
                if (type == LogType.Error)
                {
                    logstyle = "error";
                }
                else if (type == LogType.Exception)
                {
                    logstyle = "warning";
                }
                else
                {
                    logstyle = "stat";
                }

                RequestManager.SendMSGTOServer("", logstyle, systemodel, 0, strMsg, false, null, null);
            }
           
        }

        /// <summary>
        /// Writes the message exactly as given, with no timestamp, encryption or stack, into the
        /// error file chosen by InitErrLog.
        /// </summary>
        public static void WriteerrLine(LogType type, string strMsg, bool sendserver = false, string systemodel = "business")
        {
            string strLog = strMsg;

                // Unlike WriteLine, this path ignores the disable flag and onlywrite and checks
                // only the filter list.
                if (m_listLogFilter.Contains(type))
                {
                    m_mutexLog.WaitOne();
                    try
                    {
                        // If InitErrLog has not been called, the path is empty, the constructor
                        // throws, and the catch drops the message.
                        m_streamLog = new StreamWriter(m_errLogFilePath, true);
                        m_streamLog.WriteLine(strLog);
                        m_streamLog.Close();
                    }
                    catch (Exception ex)
                    {
                    }
                    m_mutexLog.ReleaseMutex();
                }
            if(sendserver)
            {
                string logstyle = "";
                // This uses the same type-to-style mapping as WriteLine, and forwarding still
                // happens even when the file write is filtered out or fails.
                if (type == LogType.Error)
                {
                    logstyle = "error";
                }
                else if (type == LogType.Exception)
                {
                    logstyle = "warning";
                }
                else
                {
                    logstyle = "stat";
                }

                RequestManager.SendMSGTOServer("", logstyle, systemodel, 0, strMsg, false, null, null);

            }
           

        }

        
        
        
    }
}
