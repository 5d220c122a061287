/*
 * Collects usage statistics in a local store through DataInfoManager and writes summaries of them
 * to RuntimeLog under the "business" category. The update methods are called from usage points to
 * bump or set counters in the function, disconnect, backup, picture and video tables.
 * uploadBuriedPointInfo later reads those tables back and logs them. Most readers are gated by an
 * "uploadtime" row in the same table, so each summary is logged at most once per day, or once per
 * week for backups. Rows come back as '|'-joined strings, and each reader depends on fixed field
 * positions within them. A separate background thread samples CPU load and process memory every
 * delaytime milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using WebRequestAPP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SoldeMex
{
    /// <summary>
    /// Static-only holder; all state lives in the DataInfoManager tables, apart from the sampling
    /// interval below.
    /// </summary>
    public class BuriedPoint
    {
        /// <summary>
        /// Sleep between CPU and memory samples in milliseconds: 30000 ms is one sample every 30
        /// seconds.
        /// </summary>
        static int delaytime = 30000;
        /// <summary>
        /// Runs the six collectors in a fixed order. Only uploadbasicinfo and uploadBackupStatInfo
        /// catch their own failures. An exception escaping uploadFunctionInfo, uploadLoginoutinfo,
        /// uploadpicturetypeInfo or uploadvideotypeInfo therefore skips every collector after it.
        /// </summary>
        public static void uploadBuriedPointInfo()
        {
            uploadbasicinfo();
            uploadFunctionInfo();
            uploadLoginoutinfo();
            uploadBackupStatInfo();
            uploadpicturetypeInfo();
            uploadvideotypeInfo();
        }

        /// <summary>
        /// Logs the machine and environment profile only when it differs from the first stored
        /// basic-info row, or when no six-field row exists. Otherwise nothing is written. Any
        /// failure is swallowed.
        /// </summary>
        static void uploadbasicinfo()
        {
            try
            {
                string ossystem = WinApi.GetOSVersion();                               //操作系统
                bool isoutside = true;                               //外网（true）内网（false）环境开发  与测试环境功能差异埋点
                if (HttpUtility.GetServerIP() != "127.0.0.1")
                {
                    isoutside = false;
                }
                LanguageResx.Language vlanguage = LanguageResx.GetLanguage();
                string languagename = vlanguage.ToString();                       //语言
                string appPath = Application.StartupPath;                              //安装路径
                int netline = WinApi.GetisNetLine();                                   /*网络带宽*/
                int dip = DataInfoManager.getDPI();                                    //机器显示分辨率

                List<string> bufferlist = DataInfoManager.GetBasicInfoFromDataBase();
                bool isDataRefreshdiff = true;
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    // A stored row must split into exactly six '|' fields in this order: OS,
                    // isoutside, language, path, netline, dpi. Any other count leaves
                    // isDataRefreshdiff true, so a fresh row is inserted.
                    string[] items = bufferlist[0].Split('|');
                    if (items != null && items.Length == 6)
                    {
                        string oldossystem = items[0];
                        string oldisoutside = items[1];
                        string oldlanguagename = items[2];
                        string oldappPath = items[3];
                        string oldnetline = items[4];
                        string oldapointdpi = items[5];
                        // Fields are compared as strings, so the bool, netline and dpi values are
                        // compared through their ToString forms. The bool form is "True" or
                        // "False", so a stored row only matches if it holds the same text.
                        if (ossystem == oldossystem && oldisoutside == isoutside.ToString() && languagename == oldlanguagename && appPath == oldappPath && oldnetline == netline.ToString() && oldapointdpi == dip.ToString())
                        {
                            isDataRefreshdiff = false;
                        }
                    }
                }
                if (isDataRefreshdiff)
                {
                    // The insert happens before the log write, so the next run compares against
                    // this new profile even if logging then fails.
                    DataInfoManager.InsertBasicInfo(ossystem, isoutside, languagename, appPath,netline,dip);
                    string context = "基本信息 ossysterm :" + ossystem + "; isoutside :" + isoutside + ";language:" + languagename + "; appPath:" + appPath + "; netline :" + netline + "; dip:" + dip;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, context, true, "business");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Logs the per-feature usage counters at most once per 86400 seconds (24 hours), measured
        /// from the "uploadtime" row of the function table. Example: saved time 1000 and now 80000
        /// give a difference of 79000, which is below 86400, so nothing is logged. At now 90000 the
        /// difference is 89000 and the summary is logged.
        /// </summary>
        static void uploadFunctionInfo()
        {
            var bufferlist1 = DataInfoManager.QueryFunctionInfoTable("uploadtime");
            bool isdateupload = true;
            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                string[] functionitems1 = bufferlist1[0].Split('|');
                // The gate only applies when the uploadtime query yields a single-field row. A
                // missing row, an unparseable value or a timestamp beyond int range leaves
                // isdateupload true, so the summary is logged.
                if (functionitems1 != null && functionitems1.Length == 1)
                {
                    try
                    {
                        int nowtime = int.Parse(WinApi.GetTimeStamp());
                        int saveLastUploadtime = int.Parse(functionitems1[0]);
                        if ((nowtime - saveLastUploadtime) < 86400)
                        {
                            isdateupload = false;
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
            }
            if (isdateupload)
            {
                var bufferlist = DataInfoManager.QueryFunctionInfoTable();
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    // The full counter row is read by position: fields 0 to 8 and field 13. Fields
                    // 9 to 12 are not reported.
                    string[] functionitems = bufferlist[0].Split('|');
                    if (functionitems != null)
                    {
                        // A row with fewer than 14 fields throws inside this try and is swallowed.
                        // In that case neither the timestamp nor the log entry is written, and the
                        // next call tries again.
                        try
                        {
                            string copycount = string.IsNullOrEmpty(functionitems[0]) ? "0" : functionitems[0].ToString();
                            string cutcount = string.IsNullOrEmpty(functionitems[1]) ? "0" : functionitems[1].ToString();
                            string uploadcount = string.IsNullOrEmpty(functionitems[2]) ? "0" : functionitems[2].ToString();
                            string downloadcount = string.IsNullOrEmpty(functionitems[3]) ? "0" : functionitems[3].ToString();
                            string autobackup = string.IsNullOrEmpty(functionitems[4]) ? "0" : functionitems[4].ToString();
                            string searchcount = string.IsNullOrEmpty(functionitems[5]) ? "0" : functionitems[5].ToString();
                            string recyclecount = string.IsNullOrEmpty(functionitems[6]) ? "0" : functionitems[6].ToString();
                            string allstart = string.IsNullOrEmpty(functionitems[7]) ? "0" : functionitems[7].ToString();
                            string allstop = string.IsNullOrEmpty(functionitems[8]) ? "0" : functionitems[8].ToString();
                            string sharecount = string.IsNullOrEmpty(functionitems[13]) ? "0" : functionitems[13].ToString();
                            // The new uploadtime is stored before the log write, which starts the
                            // next 24-hour window even if RuntimeLog then throws.
                            DataInfoManager.UpdateFunctionInfoTable("uploadtime", WinApi.GetTimeStamp());
                            var context = "用户模块使用统计： copy：" + copycount + ",cut:" + cutcount + ",uploadtime:" + uploadcount + ",download:" + downloadcount
                                + ",autobackup:" + autobackup + ",search:" + searchcount + ",recycle:" + recyclecount
                                + ",allstart:" + allstart + ",allstop:" + allstop + ",share:" + sharecount;
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, context, true,"business");
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Increments the counter stored under key in the function table. If the table has no rows
        /// at all, it inserts key with "1". If the table has rows but none for key, it writes "1"
        /// through the update call. A stored value that is not an integer makes int.Parse throw to
        /// the caller.
        /// </summary>
        public static void updateFunctionInfo(string key)   //功能使用频次统计  copy cut uploadfile downloadfile autobackup search recycle allstart allstop
        {

            var bufferlist1 = DataInfoManager.QueryFunctionInfoTable();
            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                var bufferlist = DataInfoManager.QueryFunctionInfoTable(key);
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    string[] functionitems = bufferlist[0].Split('|');
                    if (functionitems != null && functionitems.Length == 1)
                    {

                        // An empty stored value counts as 0, so the first increment stores "1".
                        int typefrequncy = string.IsNullOrEmpty(functionitems[0]) ? 0 : int.Parse(functionitems[0]);
                        typefrequncy++;
                        DataInfoManager.UpdateFunctionInfoTable(key, typefrequncy.ToString());
                    }
                }
                else
                {
                    DataInfoManager.UpdateFunctionInfoTable(key, "1");
                }
            }
            else
            {
                DataInfoManager.InsertFunctionInfoTable(key, "1");
            }

        }

        /// <summary>
        /// Logs the current disconnect count on every call with no time gate. The counter is not
        /// reset, so each log entry shows the running total. Nothing is logged when the table or
        /// the key row is missing.
        /// </summary>
        public static void uploadLoginoutinfo()
        {
            var key = "loginoutcount";
            var bufferlist1 = DataInfoManager.QueryLoginoutTable();
            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                var bufferlist = DataInfoManager.QueryLoginoutTable(key);
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    string[] functionitems = bufferlist[0].Split('|');
                    if (functionitems != null && functionitems.Length == 1)
                    {
                        int typefrequncy = string.IsNullOrEmpty(functionitems[0]) ? 0 : int.Parse(functionitems[0]);

                        var context = "断线次数 loginoutcount :" + typefrequncy;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, context, true, "business");
                    }
                }
            }
        }
        /// <summary>
        /// 统计用户状态数据 异常断网次数
        /// </summary>
        public static void updateLoginoutInfo()
        {
            // Uses the same key as uploadLoginoutinfo, so the two stay paired through this string.
            var key = "loginoutcount";
            // Increments the disconnect counter with the same three cases as updateFunctionInfo:
            // the table is empty, the key is missing, or the key exists.
            var bufferlist1 = DataInfoManager.QueryLoginoutTable();
            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                var bufferlist = DataInfoManager.QueryLoginoutTable(key);
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    string[] functionitems = bufferlist[0].Split('|');
                    if (functionitems != null && functionitems.Length == 1)
                    {
                        int typefrequncy = string.IsNullOrEmpty(functionitems[0]) ? 0 : int.Parse(functionitems[0]);
                        typefrequncy++;
                        DataInfoManager.UpdateLoginoutTable(key, typefrequncy.ToString());
                    }
                }
                else
                {
                    DataInfoManager.UpdateLoginoutTable(key, "1");
                }
            }
            else
            {
                DataInfoManager.InsertLoginoutTable(key, "1");
            }
        }

        /// <summary>
        /// The sampler runs on a background thread, so it never keeps the process alive on exit
        /// even though its loop does not end.
        /// </summary>
        public static void uploadCPUinfo()
        {
            Thread thread = new Thread(checkCPUthread);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs for the life of the process. Each pass takes one sample, logs over-threshold values
        /// as Exception entries, then sleeps for delaytime, also after a failed sample.
        /// </summary>
        public static void checkCPUthread()  //统计用户系统cpu和内存状审 异常使用情况（存在死循环）
        {
            while (true)
            {
                try
                {
                    // A new SystemInfo is created on each pass, and CpuLoad is read from that
                    // instance. A load above 30 is logged as an Exception entry.
                    SystemInfo mSystemInfo = new SystemInfo();
                    if (mSystemInfo.CpuLoad > 30)
                    {
                        var context = "cpu占用率超过阈值"+mSystemInfo.CpuLoad;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, context, true, "business");
                    }
                    // The memory threshold is in mebibytes, as returned by GetProcessUsedMemory.
                    // Exactly 500.0 is not over the threshold, because the check is strictly
                    // greater than.
                    double mem = GetProcessUsedMemory();//单位是M
                    if (mem > 500)
                    {
                        var context = "内存占用率超过阈值"+ mem;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, context, true, "business");
                    }
                    var context1 = "占用内存"+ mem;
                    var context2 = "cpu占用率" + mSystemInfo.CpuLoad;
                    // The CPU value is written on every pass with flag false, whether or not it
                    // crossed the threshold.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, context2, false, "business");
                }
                catch (Exception ex)
                {
                }
                // Sleeping outside the try keeps the 30-second pace even when a sample throws, so
                // a repeating failure does not spin the CPU.
                Thread.Sleep(delaytime);
            }

        }

        //返回进程使用的内存大小
        public static double GetProcessUsedMemory()
        {
            // Returns the working set of the current process, not of the whole system. Example:
            // 524288000 bytes / 1024 / 1024 = 500.0.
            double ramUsage = 0;
            Process thisProc = Process.GetCurrentProcess();
            ramUsage = thisProc.WorkingSet64 / 1024d / 1024d;
            return ramUsage;
        }

        /// <summary>
        /// First records the current number of backup directories on every call. It then logs the
        /// four backup-stat fields at most once per 604800 seconds (seven days), using the same
        /// uploadtime gating as the daily collectors.
        /// </summary>
        static void uploadBackupStatInfo()
        {
            var autobackuplist = DataInfoManager.GetBackupDirectory();
            // This call runs before the gate and outside the try. The stored dirnum therefore
            // rises on every run, and a failure here is not caught in this method.
            updateBackupStatInfo("dirnum", autobackuplist.Count.ToString());                      //统计用户备份的文件夹个数
            var bufferlist1 = DataInfoManager.QueryAutoBackupStatInfoTable("uploadtime");        //控制上传自动备份统计信息条件
            bool isdateupload = true;
            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                var functionitems1 = bufferlist1[0].Split('|');
                if (functionitems1 != null && functionitems1.Length == 1)
                {
                    try
                    {
                        int nowtime = int.Parse(WinApi.GetTimeStamp());
                        int savetime = int.Parse(functionitems1[0]);
                        // 604800 is 7 × 86400. Example: saved time 0 and now 500000 give 500000,
                        // which is below 604800, so nothing is logged.
                        if ((nowtime - savetime) < 604800)
                        {
                            isdateupload = false;
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            try
            {
                if (isdateupload)
                {
                    var bufferlist = DataInfoManager.QueryAutoBackupStatInfoTable();
                    if (bufferlist != null && bufferlist.Count > 0)
                    {
                        // The row is read by position, fields 0 to 3. A row with fewer than four
                        // fields throws, and the outer catch swallows it before the uploadtime is
                        // refreshed.
                        string[] statitems = bufferlist[0].Split('|');
                        if (statitems != null)
                        {
                            var dirnum = string.IsNullOrEmpty(statitems[0]) ? "0" : statitems[0].ToString();
                            var dirfloor = string.IsNullOrEmpty(statitems[1]) ? "0" : statitems[1].ToString();
                            var starttime = string.IsNullOrEmpty(statitems[2]) ? "0" : statitems[2].ToString();
                            var endtime = string.IsNullOrEmpty(statitems[3]) ? "0" : statitems[3].ToString();
                            DataInfoManager.UpdateAutoBackupStatInfoTable("uploadtime", WinApi.GetTimeStamp());
                            var context = "用户自动备份统计： dirnum：" + dirnum + ",dirfloor:" + dirfloor + ",starttime:" + starttime + ",endtime:" + endtime;
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, context, true, "business");
                        }
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Sets a backup statistic, ignoring empty keys or values. If the backup table has no rows,
        /// it inserts the pair as given. For "dirnum" and "dirfloor" it keeps the largest value
        /// seen. Any other key is written only when the value differs from the one read back.
        /// Failures are logged as Exception entries instead of being thrown.
        /// </summary>
        public static void updateBackupStatInfo(string key, string value)  //自动备份使用统计
        {

            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(value))
            {
                return;
            }
            try
            {
                var bufferlist = DataInfoManager.QueryAutoBackupStatInfoTable();
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    // Keep-the-maximum rule: with stored 3, a new value of 5 is written, while a
                    // new value of 2 or 3 leaves 3 in place.
                    if (key == "dirnum" || key == "dirfloor")
                    {
                        var bufferlist1 = DataInfoManager.QueryAutoBackupStatInfoTable(key);
                        if (bufferlist1 != null && bufferlist1.Count > 0)
                        {
                            string[] functionitems = bufferlist1[0].Split('|');
                            if (functionitems != null && functionitems.Length == 1)
                            {
                                var count = string.IsNullOrEmpty(functionitems[0]) ? 0 : int.Parse(functionitems[0]);
                                // The value must parse as an integer on both branches. A
                                // non-numeric value, such as a time string, throws here and ends
                                // in the catch below without writing anything.
                                var newcount = int.Parse(value);
                                if (count < newcount)
                                {
                                    DataInfoManager.UpdateAutoBackupStatInfoTable(key, value);
                                }
                                else
                                {

                                }
                            }
                        }
                        else
                        {
                            // The table has rows but none for this key, so the value is written
                            // without any comparison.
                            DataInfoManager.UpdateAutoBackupStatInfoTable(key, value);

                        }
                    }
                    else
                    {
                        // For other keys the current value is read from the function table, not
                        // from the backup-stat table. The write still goes to the backup-stat
                        // table, whenever that function-table value differs from the new one or
                        // has no row.
                        var bufferlist1 = DataInfoManager.QueryFunctionInfoTable(key);
                        if (bufferlist1 != null && bufferlist1.Count > 0)
                        {
                            string[] functionitems = bufferlist1[0].Split('|');
                            if (functionitems != null && functionitems.Length == 1)
                            {
                                var count = string.IsNullOrEmpty(functionitems[0]) ? 0 : int.Parse(functionitems[0]);
                                var newcount = int.Parse(value);
                                if (count != newcount)
                                {
                                    DataInfoManager.UpdateAutoBackupStatInfoTable(key, value);

                                }
                                else
                                {

                                }
                            }
                        }
                        else
                        {
                            DataInfoManager.UpdateAutoBackupStatInfoTable(key, value);

                        }
                    }

                }
                else
                {
                    DataInfoManager.InsertAutoBackupStatInfoTable(key, value);

                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message, false, "business");
            }

        }

        /// <summary>
        /// Counts how often each picture extension is used. The key is the text after the last '.'
        /// when WinApi.IsPiclist accepts the name, otherwise "other". Example: "a.b.JPG" gives key
        /// "JPG", with case kept, so "jpg" and "JPG" are counted separately.
        /// </summary>
        public static void updatePicTypeInfo(string name)   //图片类型使用频次统计
        {
            var bufferlist1 = DataInfoManager.QueryPicturetypeInfoTable();
            var key = "other";
            if (WinApi.IsPiclist(name))
            {
                try
                {
                    // When the name has no '.', pos is -1, so Substring(0, Length) returns the
                    // whole name as the key.
                    int pos = name.LastIndexOf('.');
                    key = name.Substring(pos + 1, name.Length - pos - 1);
                }
                catch
                {
                    key = "other";
                }
            }
            // The emptiness check uses the picture-type table, while the per-key read and write
            // use the picture-info calls. On an empty table the key is inserted with "1", and a
            // missing key is written as "1".
            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                var bufferlist = DataInfoManager.QuerypictureInfoTable(key);
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    string[] picitems = bufferlist[0].Split('|');
                    if (picitems != null && picitems.Length == 1)
                    {
                        // An empty stored count counts as 0. A non-numeric count makes int.Parse
                        // throw to the caller, because this part has no try.
                        int typefrequncy = string.IsNullOrEmpty(picitems[0]) ? 0 : int.Parse(picitems[0]);
                        typefrequncy++;
                        DataInfoManager.UpdatePictureInfoTable(key, typefrequncy.ToString());
                    }
                }
                else
                {
                    DataInfoManager.UpdatePictureInfoTable(key, "1");
                }
            }
            else
            {
                DataInfoManager.InsertPictureInfoTable(key, "1");
            }

        }

        /// <summary>
        /// Same counting scheme as updatePicTypeInfo, for the names accepted by WinApi.IsVideolist.
        /// Unmatched names, and names whose extension cannot be cut, are counted under "other".
        /// </summary>
        public static void updatevideoTypeInfo(string name)   //视频类型使用频次统计
        {
            var bufferlist1 = DataInfoManager.QueryVideotypeInfoTable();
            var key = "other";
            if (WinApi.IsVideolist(name))
            {
                try
                {
                    // As with pictures, a name without '.' becomes its own key, because pos is -1.
                    int pos = name.LastIndexOf('.');
                    key = name.Substring(pos + 1, name.Length - pos - 1);
                }
                catch
                {
                    key = "other";
                }
            }

            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                var bufferlist = DataInfoManager.QueryvideoInfoTable(key);
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    string[] functionitems = bufferlist[0].Split('|');
                    if (functionitems != null && functionitems.Length == 1)
                    {
                        int typefrequncy = string.IsNullOrEmpty(functionitems[0]) ? 0 : int.Parse(functionitems[0]);
                        typefrequncy++;
                        DataInfoManager.UpdateVideoInfoTable(key, typefrequncy.ToString());
                    }
                }
                else
                {
                    DataInfoManager.UpdateVideoInfoTable(key, "1");
                }
            }
            else
            {
                DataInfoManager.InsertVideoInfoTable(key, "1");
            }
        }

        /// <summary>
        /// Logs the per-extension video and audio counters at most once per 86400 seconds, gated on
        /// the "uploadtime" row read through QueryvideoInfoTable.
        /// </summary>
        static void uploadvideotypeInfo()  //上传视频使用统计信息
        {
            var bufferlist1 = DataInfoManager.QueryvideoInfoTable("uploadtime");
            bool isdateupload = true;
            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                string[] functionitems1 = bufferlist1[0].Split('|');
                if (functionitems1 != null && functionitems1.Length == 1)
                {
                    try
                    {
                        int nowtime = int.Parse(WinApi.GetTimeStamp());
                        int saveLastUploadtime = int.Parse(functionitems1[0]);
                        if ((nowtime - saveLastUploadtime) < 86400)
                        {
                            isdateupload = false;
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            if (isdateupload)
            {
                var bufferlist = DataInfoManager.QueryVideotypeInfoTable();
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    // The row is read by position and needs at least 15 fields, 0 to 14. This
                    // block has no try, so a shorter row throws IndexOutOfRangeException out of
                    // this method and out of uploadBuriedPointInfo.
                    string[] functionitems = bufferlist[0].Split('|');
                    if (functionitems != null)
                    {

                        var mp4count = string.IsNullOrEmpty(functionitems[0]) ? "0" : functionitems[0].ToString();
                        var movcount = string.IsNullOrEmpty(functionitems[1]) ? "0" : functionitems[1].ToString();
                        var avicount = string.IsNullOrEmpty(functionitems[2]) ? "0" : functionitems[2].ToString();
                        var rmvbcount = string.IsNullOrEmpty(functionitems[3]) ? "0" : functionitems[3].ToString();
                        var mkvcount = string.IsNullOrEmpty(functionitems[4]) ? "0" : functionitems[4].ToString();
                        var wmvcount = string.IsNullOrEmpty(functionitems[5]) ? "0" : functionitems[5].ToString();
                        var m4vcount = string.IsNullOrEmpty(functionitems[6]) ? "0" : functionitems[6].ToString();
                        var flvcount = string.IsNullOrEmpty(functionitems[7]) ? "0" : functionitems[7].ToString();
                        var vobcount = string.IsNullOrEmpty(functionitems[8]) ? "0" : functionitems[8].ToString();
                        var mp3count = string.IsNullOrEmpty(functionitems[9]) ? "0" : functionitems[9].ToString();
                        var m4acount = string.IsNullOrEmpty(functionitems[10]) ? "0" : functionitems[10].ToString();
                        var wavcount = string.IsNullOrEmpty(functionitems[11]) ? "0" : functionitems[11].ToString();
                        var wmacount = string.IsNullOrEmpty(functionitems[12]) ? "0" : functionitems[12].ToString();
                        var flaccount = string.IsNullOrEmpty(functionitems[13]) ? "0" : functionitems[13].ToString();
                        var othercount = string.IsNullOrEmpty(functionitems[14]) ? "0" : functionitems[14].ToString();
                        // The uploadtime row is refreshed before logging, which starts the next
                        // 24-hour window.
                        DataInfoManager.UpdateVideoInfoTable("uploadtime", WinApi.GetTimeStamp());
                        var context = "用户视频类型统计： mp4：" + mp4count + ",mov:" + movcount + ",avi:" + avicount + ",rmvb:" + rmvbcount
                            + ",mkv:" + mkvcount + ",wmv:" + wmvcount + ",m4v:" + m4vcount
                            + ",flv:" + flvcount + ",vob:" + vobcount + ",mp3:" + mp3count + ",m4a:" + m4acount
                            + ",wav:" + wavcount + ",wma:" + wmacount + ",flac:" + flaccount + ",other:" + othercount;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, context, true, "business");
                    }
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Logs the per-extension picture counters at most once per 86400 seconds, gated on the
        /// "uploadtime" row read through QuerypictureInfoTable. Any failure to read or parse that
        /// row leaves the gate open.
        /// </summary>
        static void uploadpicturetypeInfo()  //上传图片使用统计信息
        {
            var bufferlist1 = DataInfoManager.QuerypictureInfoTable("uploadtime");
            bool isdateupload = true;
            if (bufferlist1 != null && bufferlist1.Count > 0)
            {
                string[] functionitems1 = bufferlist1[0].Split('|');
                if (functionitems1 != null && functionitems1.Length == 1)
                {
                    try
                    {
                        int nowtime = int.Parse(WinApi.GetTimeStamp());
                        int saveLastUploadtime = int.Parse(functionitems1[0]);
                        if ((nowtime - saveLastUploadtime) < 86400)
                        {
                            isdateupload = false;
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            if (isdateupload)
            {
                var bufferlist = DataInfoManager.QueryPicturetypeInfoTable();
                if (bufferlist != null && bufferlist.Count > 0)
                {
                    // The row needs at least nine fields, 0 to 8. There is no try here, so a
                    // shorter row throws to uploadBuriedPointInfo and the video collector after it
                    // does not run.
                    string[] functionitems = bufferlist[0].Split('|');
                    if (functionitems != null)
                    {
                        var jpgcount = string.IsNullOrEmpty(functionitems[0]) ? "0" : functionitems[0].ToString();
                        var jpegcount = string.IsNullOrEmpty(functionitems[1]) ? "0" : functionitems[1].ToString();
                        var pngcount = string.IsNullOrEmpty(functionitems[2]) ? "0" : functionitems[2].ToString();
                        var icocount = string.IsNullOrEmpty(functionitems[3]) ? "0" : functionitems[3].ToString();
                        var gifcount = string.IsNullOrEmpty(functionitems[4]) ? "0" : functionitems[4].ToString();
                        var bmpcount = string.IsNullOrEmpty(functionitems[5]) ? "0" : functionitems[5].ToString();
                        var livephotocount = string.IsNullOrEmpty(functionitems[6]) ? "0" : functionitems[6].ToString();
                        var heiccount = string.IsNullOrEmpty(functionitems[7]) ? "0" : functionitems[7].ToString();
                        var othercount = string.IsNullOrEmpty(functionitems[8]) ? "0" : functionitems[8].ToString();
                        // The timestamp is written before the log line, matching the other daily
                        // collectors.
                        DataInfoManager.UpdatePictureInfoTable("uploadtime", WinApi.GetTimeStamp());
                        var context = "用户图片类型统计： jpg：" + jpgcount + ",jpeg:" + jpegcount + ",png:" + pngcount + ",ico:" + icocount
                            + ",gif:" + gifcount + ",bmp:" + bmpcount + ",livephoto:" + livephotocount + ",heic:" + heiccount + ",other:" + othercount ;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, context, true, "business");

                    }
                }
                else
                {

                }
            }
        }
    }
}
