using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace SoldeMex
{
    class NetLog
    {
        #region 发送启动异常日志
        /// <summary>
        /// This sends the second-to-last *.log in the startup folder, in the order
        /// Directory.GetFiles returns them. With fewer than two logs nothing is sent. Every
        /// exception is swallowed.
        /// </summary>
        public static void getlog()
        {
            try
            {

                string path = System.Windows.Forms.Application.StartupPath;

                string[] bb = Directory.GetFiles(path, "*.log");


                string logpath = "";
                if (bb.Length >= 2)
                {
                    logpath = bb[bb.Length - 2];
                }

                if (logpath != "")
                {

                    string strRuntimeLog = "fatal";

                    string strLogPath = "system";

                    if (logpath != "" && File.Exists(logpath))
                    {
                        FileStream fs = new FileStream(logpath, FileMode.Open, FileAccess.Read, FileShare.Read);

                        Dictionary<string, Stream> dicStream = new Dictionary<string, Stream>();

                        // The whole file is read into memory and the file is closed before
                        // packing.
                        byte[] bcompress = new byte[fs.Length];
                        fs.Read(bcompress, 0, bcompress.Length);
                        fs.Close();
                        Stream stream = new MemoryStream(bcompress);
                        // The dictionary key is the full log path.
                        dicStream.Add(logpath, stream);


                        Stream packageZipStream = null;
                        if (dicStream.Count > 0)
                        {
                            // PackageManyZip fills packageZipStream through the ref argument, and
                            // that stream is sent next to the returned descriptor.
                            string jStruct = ServerMsg.PackageManyZip(dicStream, ref packageZipStream, true);


                            //0x20201010补包通道
                            RequestManager.SendMSGTOServer("", strRuntimeLog, strLogPath, 0, "异常崩溃", false, jStruct, packageZipStream);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 启动后多次流程信息统计程序
        /// <summary>
        /// This sends only when the first login record has exactly 11 '|' fields and field 9
        /// differs from today's date. At least one failure record must also exist, or nothing is
        /// sent and nothing is cleared. The counters and timer are deleted only after a successful
        /// send, so a failed send is retried on a later call.
        /// </summary>
        public static void sendTotal()
        {
            try
            {
                List<string> login = new List<string>();
                List<string> loginfail = new List<string>();
                //登录总次数
                login = DataInfoManager.GetloginTimes();
                loginfail = DataInfoManager.GetloginFailTimes();
                if (login.Count > 0)
                {
                    string[] sum = login[0].Split('|');
                    if (sum.Length == 11)
                    {
                        // ToShortDateString follows the current culture, so the stored date must
                        // have been written in the same format to match.
                        if (sum[9] != DateTime.Now.ToShortDateString())
                        {
                            long timetest2 = DataInfoManager.GetTimetest();
                            string test2 = "totallogin:" + sum[0] + "|tutklogin:" + sum[1] + "|orbweblogin:" + sum[2]
                                        + "|baseonelogin:" + sum[3] + "|locallogin:" + sum[4] +
                                        "|tutksuc:" + sum[5] + "|orbwebsuc:" + sum[6] + "|baseonesuc:" + sum[7] + "|localsuc:" + sum[8]
                                        + "|timespan:" + timetest2;
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上传登录数据" + test2, false, "business");

                            if (loginfail.Count > 0)
                            {
                                string[] strfail = loginfail[0].Split('|');
                                bool bSuc = RequestManager.SendtotalinfoMsg(
                                    113,
                                    sum,
                                    strfail, timetest2.ToString());
                                if (bSuc)
                                {
                                    DataInfoManager.Delete_sta();
                                    DataInfoManager.Delete_failesta();

                                    DataInfoManager.deletetimetest();

                                }
                            }


                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region 发送设备操作习惯
        /// <summary>
        /// The habit record must have exactly three fields. Only the first two are sent.
        /// </summary>
        public static void sendhabit()
        {
            try
            {
                string[] habit = DataInfoManager.Gethabitinfo();
                if ((habit != null) && (habit.Length == 3))
                {
                    RequestManager.SendhabitinfoMsg(113,
                        habit[0], habit[1]);

                }
            }
            catch (Exception)
            {
            }

        }
        #endregion
    }
}
