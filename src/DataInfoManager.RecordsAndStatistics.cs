/*
 * Keeps the program's persistent records in one SQLite database through the shared m_db handle,
 * building each SQL statement by string concatenation with values passed through EscapeSql. The
 * transmit part stores one filetransmit row per upload or download and finds it again by source
 * path, destination path, timestamp, account user name and device serial, taken from m_accountInfo
 * and m_DeviceInfo. Other parts track auto-backup progress per file, raise or lower counters in
 * single-row statistics, failure and habit tables, and average stored speed-test timings.
 * DataBaseInit creates any missing table or adds missing columns to an existing one, then counts
 * the launch and empties the in-memory transfer lists. The static uploadstamsg flag is shared by
 * Updatetimes and Updateloginfailtimes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SoldeMex
{
    public partial class DataInfoManager
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal:
        /// "it's" becomes "it''s". Null comes back as null, and concatenating null into the
        /// statement adds nothing, so the literal becomes ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Transmit

        /// <summary>
        /// Adds a transfer row with completed = 0 and an orderidx that makes newer rows sort first.
        /// A null file is ignored.
        /// </summary>
        public static void InsertFileTransmitItem(baseFile file)
        {
            string isUpload = "";
            string source = null;
            string dest = null;
            string timestamp = null;
            if (null == file) { return; }

            long size = file.Size();
            // Local files are read as UploadFile and remote ones as DownloadFile. The as-cast
            // gives null for any other type, and the call after it would then throw.
            if (file.IsLocalFile())
            {
                isUpload = 1.ToString();
                source = (file as UploadFile).FileFullPath();
                dest = (file as UploadFile).GetDestPath();
                timestamp = (file as UploadFile).GetTimeStamp();
            }
            else
            {
                isUpload = 0.ToString();
                source = (file as DownloadFile).FileFullPath();
                dest = (file as DownloadFile).GetDestPath();
                timestamp = (file as DownloadFile).GetTimeStamp();
            }

            // Whole seconds since the Unix epoch in UTC. Convert.ToUInt32 rounds the fractional
            // part to the nearest second.
            TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            uint interval = 0;
            try
            {
                interval = Convert.ToUInt32(span.TotalSeconds);
            }
            catch (Exception e)
            {
                // If the seconds don't fit in a uint, Convert throws, the exception is logged and
                // interval stays 0.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
            // Inverts the time so that "order by orderidx" lists the newest first. At 100 s this
            // gives 4294967195, and at 160 s it gives 4294967135, so the later row sorts ahead. An
            // interval left at 0 becomes UInt32.MaxValue and sorts last.
            interval = System.UInt32.MaxValue - interval;


            // "insert or replace" lets SQLite replace an existing row that clashes on a unique key
            // instead of failing. The MAC address is stored upper-cased.
            string strinsertone = "insert or replace into filetransmit (src_path,dest_path,isupload,completed,length,timestamp,user,devicemac,orderidx,seril) values ('" +
                  EscapeSql(source) + "','" + EscapeSql(dest) + "','" + isUpload + "','" + 0.ToString() + "'," + size + "," + timestamp + ",'" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "','" + EscapeSql(m_DeviceInfo.m_strMAC.ToUpper()) + "'," + interval + ",'" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "');";
            
            DataInfoManager.m_db.Execute(strinsertone);
        }

        /// <summary>
        /// Gives an existing transfer row a fresh orderidx from the current time, which moves it to
        /// the front of the newest-first listings. The row is found by the same five columns the
        /// other update and delete methods use.
        /// </summary>
        public static void UpdateFiletransmitItemOrder(baseFile file)
        {
            string source = null;
            string dest = null;
            string timestamp = null;
            if (null == file) { return; }

            if (file.IsLocalFile())
            {
                source = (file as UploadFile).FileFullPath();
                dest = (file as UploadFile).GetDestPath();
                timestamp = (file as UploadFile).GetTimeStamp();
            }
            else
            {
                source = (file as DownloadFile).FileFullPath();
                dest = (file as DownloadFile).GetDestPath();
                timestamp = (file as DownloadFile).GetTimeStamp();
            }

            //update order field
            TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            uint interval = 0;
            try
            {
                interval = Convert.ToUInt32(span.TotalSeconds);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false,"business");
            }
            interval = System.UInt32.MaxValue - interval;
 
            // If no row matches the five-column key, the update changes nothing and raises no
            // error.
            string strUpdateOrder = "update filetransmit set orderidx = '" + interval + "' where src_path = '" + EscapeSql(source) + "' and dest_path = '" + EscapeSql(dest) + "' and timestamp = '" + EscapeSql(timestamp) + "' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "');";
            DataInfoManager.m_db.Execute(strUpdateOrder);
        }

        /// <summary>
        /// Writes the completion state of a transfer into its row. For downloads it also writes the
        /// current size.
        /// </summary>
        public static void UpdateFiletransmitItem(baseFile file)
        {
            string isComp = "";
            string source = null;
            string dest = null;
            string timestamp = null;
            if (null == file) { return; }

            if (file.IsLocalFile())
            {
                source = (file as UploadFile).FileFullPath();
                dest = (file as UploadFile).GetDestPath();
                timestamp = (file as UploadFile).GetTimeStamp();

                // completed becomes '1' only when the status is exactly TRANS_DONE. Every other
                // status, including failed or paused ones, writes '0', so the row shows up again
                // in the in-progress queries.
                if ((file as UploadFile).GetFileStatus() == FileStatus.TRANS_DONE)
                {
                    isComp = 1.ToString();
                }
                else
                {
                    isComp = 0.ToString();
                }
            }
            else
            {
                source = (file as DownloadFile).FileFullPath();
                dest = (file as DownloadFile).GetDestPath();
                timestamp = (file as DownloadFile).GetTimeStamp();

                if ((file as DownloadFile).GetFileStatus() == FileStatus.TRANS_DONE)
                {
                    isComp = 1.ToString();
                }
                else
                {
                    isComp = 0.ToString();
                }
            }
            string strupdatetwo = "update filetransmit set completed = '" + isComp + "' where src_path = '" + EscapeSql(source) + "' and dest_path = '" + EscapeSql(dest) + "' and timestamp = '" + EscapeSql(timestamp) + "' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='"+EscapeSql(m_DeviceInfo.m_strSerialNo)+"');";
            DataInfoManager.m_db.Execute(strupdatetwo);

            // Only downloads get their length column rewritten from file.Size(). Upload rows keep
            // the length stored by InsertFileTransmitItem.
            if (false == file.IsLocalFile())
            {
                string strupdateone = "update filetransmit set length = '" + file.Size() + "' where src_path = '" + EscapeSql(source) + "' and dest_path = '" + EscapeSql(dest) + "' and timestamp = '" + EscapeSql(timestamp) + "' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "');";
                DataInfoManager.m_db.Execute(strupdateone);
            }           
        }

        /// <summary>
        /// Deletes the single transfer row for this source, destination and timestamp, limited to
        /// the current user and device serial.
        /// </summary>
        public static void DeleteFileTransmitRecord(string strSrcPath, string strDestPath, string strTimeStamp)
        {
            string strDelete = "delete from filetransmit where src_path = '" + EscapeSql(strSrcPath) + "' and dest_path = '" + EscapeSql(strDestPath) + "'and timestamp = '" + EscapeSql(strTimeStamp) + "' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) 
                + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "');";

            DataInfoManager.m_db.Execute(strDelete);
        }

        /// <summary>
        /// Deletes by the file's source and destination only. Every timestamp of that pair is
        /// removed for the current user and device.
        /// </summary>
        public static void DeleteFileTransmitRecord(baseFile file)
        {
            string isComp = "";
            string source = null;
            string dest = null;
            string timestamp = null;
            if (null == file) { return; }

            // The completion flag worked out in this branch does not take part in the delete
            // statement below.
            if (file.IsLocalFile())
            {
                source = (file as UploadFile).FileFullPath();
                dest = (file as UploadFile).GetDestPath();
                timestamp = (file as UploadFile).GetTimeStamp();
                if ((file as UploadFile).GetFileStatus() == FileStatus.TRANS_DONE)
                {
                    isComp = 1.ToString();
                }
                else
                {
                    isComp = 0.ToString();
                }
            }
            else
            {
                source = (file as DownloadFile).FileFullPath();
                dest = (file as DownloadFile).GetDestPath();
                timestamp = (file as DownloadFile).GetTimeStamp();
                if ((file as DownloadFile).GetFileStatus() == FileStatus.TRANS_DONE)
                {
                    isComp = 1.ToString();
                }
                else
                {
                    isComp = 0.ToString();
                }
            }
            string strupdatetwo = "delete from filetransmit where src_path = '" + EscapeSql(source) + "' and dest_path = '" + EscapeSql(dest)
                + "' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "');";

            DataInfoManager.m_db.Execute(strupdatetwo);

        }

        /// <summary>
        /// Same match as the baseFile overload, but takes the two paths directly.
        /// </summary>
        public static void DeleteFileTransmitRecord(string strSrcPath, string strDestPath)
        {
            string strDelete = "delete from filetransmit where src_path = '" + EscapeSql(strSrcPath) + "' and dest_path = '" + EscapeSql(strDestPath) + "' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName())
                + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "');";

            DataInfoManager.m_db.Execute(strDelete);
        }

        /// <summary>
        /// Bulk delete by direction and completion, for example isUpload = true and isCompleted =
        /// true clears finished uploads. There is no user or serial filter, so matching rows of
        /// every account and device are removed.
        /// </summary>
        public static void DeleteFileTransmitRecord(bool isUpload, bool isCompleted)
        {
            string isupl = "";
            if (isUpload)
            {
                isupl = 1.ToString();
            }
            else
            {
                isupl = 0.ToString();
            }

            string iscomp = "";
            if (isCompleted)
            {
                iscomp = 1.ToString();
            }
            else
            {
                iscomp = 0.ToString();
            }         

            string strdeletecomp = "delete from filetransmit where isupload = '" + isupl + "' and completed = '" + iscomp + "';";

            DataInfoManager.m_db.Execute(strdeletecomp);
        }

        public static List<string> GetUploadingRecord()
        {
            List<string> fileRecord = new List<string>();
            // Unfinished uploads of the current user and device, newest first by orderidx. Each
            // list entry is one row as returned by ExecuteQuery.
            string strUploadingQuery = "select * from filetransmit where isupload = '1' and completed = '0' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "') order by orderidx;";
            fileRecord = DataInfoManager.m_db.ExecuteQuery(strUploadingQuery);

            return fileRecord;
        }

        public static List<string> GetUploadCompletedRecord()
        {
            List<string> fileRecord = new List<string>();
            // Finished uploads of the current user and device, in the same newest-first order.
            string strUploadCompletedQuery = "select * from filetransmit where isupload = '1' and completed = '1' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "') order by orderidx;";
            fileRecord = DataInfoManager.m_db.ExecuteQuery(strUploadCompletedQuery);

            return fileRecord;
        }

        public static List<string> GetDownloadingRecord()
        {
            List<string> fileRecord = new List<string>();
            // Unfinished downloads of the current user and device, newest first.
            string strDownloadingQuery = "select * from filetransmit where isupload = '0' and completed = '0' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "') order by orderidx;";
            fileRecord = DataInfoManager.m_db.ExecuteQuery(strDownloadingQuery);

            return fileRecord;
        }

        //获取传输个数
        public static int GetUploaddownnums()
        {
            List<string> fileRecord = new List<string>();
            // Counts unfinished rows in both directions together for this user and device. The
            // query returns one row holding the count.
            string strDownloadingQuery = "select count(*)  from filetransmit where completed = '0' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "');";
            fileRecord = DataInfoManager.m_db.ExecuteQuery(strDownloadingQuery);
            int transnums = 0;
            try
            {
                // Anything other than exactly one non-empty numeric result leaves the count at 0.
                // Parse failures are swallowed, so the caller always gets a number.
                if (fileRecord.Count == 1)
                {
                    if (!string.IsNullOrEmpty(fileRecord[0]))
                    {
                        transnums = int.Parse(fileRecord[0]);
                    }
                }
            }
            catch (Exception)
            { }
            return transnums;
        }

        public static List<string> GetDownloadCompletedRecord()
        {
            List<string> fileRecord = new List<string>();
            // Finished downloads of the current user and device, newest first.
            string strDownloadCompletedQuery = "select * from filetransmit where isupload = '0' and completed = '1' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and (seril='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "') order by orderidx;";
            fileRecord = DataInfoManager.m_db.ExecuteQuery(strDownloadCompletedQuery);

            return fileRecord;
        }

        #endregion

        #region FileIndexBasedUser        

        /// <summary>
        /// Adds one FileInfo row. "insert or ignore" silently skips a row that clashes with an
        /// existing key. bIsDir is stored as the text "True" or "False" from bool.ToString.
        /// </summary>
        public static void InsertFileTale(string name,string CreateTime,string ModifyTime,bool bIsDir,long Size)
        {
            string strinsert = "insert or ignore into FileInfo (Name,CreateTime,ModifyTime,bIsDir,Size) values ('" + EscapeSql(name) + "','" + EscapeSql(CreateTime) + "','" + EscapeSql(ModifyTime) + "','" + bIsDir.ToString() + "'," + Size + ")";

            DataInfoManager.m_db.Execute(strinsert);
        }

        #endregion

        #region auto

        //create autofilestable
        private static void CreateAutoFilesTable()
        {
            // One row per backed-up file. isfinish holds the text of a bool, process holds a byte
            // count, and serial and user tie the row to a device and an account.
            string createTb = @"create table autofileinfo( autodirs varchar(256) ,currentdir varchar(256),sourthpath varchar(256),destpath varchar(256), modifytime varchar(64),isfinish bool,process long,serial varchar(64),user varchar(64))";
            DataInfoManager.m_db.Execute(createTb);
        }

        //insert autofile 
        public static void InsertAutoFile(baseFile file,string autodir,bool isfinish,string user,long size,string current)
        {
            try
            {
                string sourth = null;
                string dest = null;
                string modifytime = null;

                if (null == file)
                {
                    return;
                }

                // autodir, user and current must all be non-null, otherwise nothing is stored. Any
                // exception further down is logged and not rethrown.
                if (null == autodir || null == user || null == current)
                {
                    return;
                }

                long fsize = file.Size();

                // Auto-backup only handles local files, so the file is always read as UploadFile.
                sourth = (file as UploadFile).FileFullPath();
                dest = (file as UploadFile).GetDestPath();
                modifytime = (file as UploadFile).ModifyTime().ToString();

                // The size argument, not file.Size(), goes into process, so callers pass the bytes
                // done so far. The serial comes from the device and the user from the argument.
                string strautofileinfo = "insert or replace into autofileinfo (autodirs,sourthpath,destpath,modifytime,isfinish,process,serial,user,currentdir) values ('" +
                                            EscapeSql(autodir) + "','" + EscapeSql(sourth) + "','" + EscapeSql(dest) + "','" + EscapeSql(modifytime) + "','" + isfinish.ToString() + "'," + size + ",'"+EscapeSql(DataInfoManager.m_DeviceInfo.m_strSerialNo)+"','"+EscapeSql(user)+"','"+EscapeSql(current)+"');";
                DataInfoManager.m_db.Execute(strautofileinfo);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
            }
        }

        //update autofileinfo
        public static void updateAutoFile(baseFile file, string autodir, bool isfinish, string user, long size)
        {
            try
            {
                string sourth = null;
                string dest = null;
                string modifytime = null;

                if (null == file)
                {
                    return;
                }

                // The row is found by source, destination, auto directory, the current account's
                // user name and the device serial.
                sourth = (file as UploadFile).FileFullPath();
                dest = (file as UploadFile).GetDestPath();

                // isfinish and process are changed by two separate statements, so a failure
                // between them can leave one updated and the other not.
                string isfinishUpdate = "update autofileinfo set isfinish = '" +isfinish.ToString()
                         + "' where sourthpath = '" + EscapeSql(sourth) + "' and destpath = '" + EscapeSql(dest) + "' and autodirs = '" + EscapeSql(autodir) + "' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and  serial='" + EscapeSql(DataInfoManager.m_DeviceInfo.m_strSerialNo) + "';";

                DataInfoManager.m_db.Execute(isfinishUpdate);

                // Stores the byte count as text in the process column.
                string updateprocess = "update autofileinfo set process = '" + size
                        + "' where sourthpath = '" + EscapeSql(sourth) + "' and destpath = '" + EscapeSql(dest) + "' and autodirs = '" + EscapeSql(autodir) + "' and user = '" + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and  serial='" + EscapeSql(DataInfoManager.m_DeviceInfo.m_strSerialNo) + "';";

                DataInfoManager.m_db.Execute(updateprocess);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
            }
        }

        //用户操作删除autodir
        public static void deleteAutoFile(int nIdx)
        {
            try
            {
                // Each backup directory entry is a '|'-separated record whose first field is the
                // directory path. nIdx selects an entry from this list.
                List<string> strAutoDir = DataInfoManager.GetBackupDirectory();

                // An index past the end does nothing. A negative index throws, and the exception
                // is logged by the catch below.
                if (strAutoDir.Count > 0 && nIdx < strAutoDir.Count)
                {
                    string[] strSrc = strAutoDir[nIdx].Split(new char[] { '|' });
                    if (strSrc.Length == 0)
                    {
                        return;
                    }

                    // Removes every autofileinfo row under that directory for the current user and
                    // device.
                    string strdelautobakup = "delete from autofileinfo where autodirs = '" + EscapeSql(strSrc[0]) + "' and user = '"
                                          + EscapeSql(DataInfoManager.m_accountInfo.getUserName()) + "' and  serial='" + EscapeSql(DataInfoManager.m_DeviceInfo.m_strSerialNo) + "';";
                    DataInfoManager.m_db.Execute(strdelautobakup);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
            }
        }

        public static List<string> GetAutofileinfo(string current, string user)
        {
            List<string> fileRecord = new List<string>();
            // Rows whose currentdir matches, for the given user and this device. Unlike the update
            // and delete methods, the user comes from the argument rather than from m_accountInfo.
            string strBackupQuery1 = "select * from autofileinfo where currentdir = '" + EscapeSql(current) + "' and user= '" + EscapeSql(user) + "' and serial='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "'";
            fileRecord = DataInfoManager.m_db.ExecuteQuery(strBackupQuery1);
            return fileRecord;
        }
        #endregion

        #region 统计业务
        /// <summary>
        /// Creates the statistics table and seeds the one row that every counter method reads and
        /// updates. Those updates have no WHERE clause, so they rely on there being exactly this
        /// one row.
        /// </summary>
        private static void CreatestatisticalTable()
        {
            //创建表
            string createTb = @"create table statistical( totallogin long , tutklogin long,orbweblogin long,  baseonelogin long,  locallogin long,tutksuc long,orbwebsuc long,baseonesuc long,localsuc long ,date varchar(64),weeks int)";
            DataInfoManager.m_db.Execute(createTb);

            //算一下时间
            int lweek = GetWeekOfYear();

            //insert
            createTb = @"insert  into statistical (totallogin,tutklogin,orbweblogin,baseonelogin,locallogin,tutksuc,orbwebsuc,baseonesuc,localsuc,date,weeks) values (0,0,0,0,0,0,0,0,0,'" + DateTime.Now.ToShortDateString() + "'," + lweek.ToString() + ")";
            // The date is written with the current culture's short date format, so its text
            // depends on the machine's regional settings.
            DataInfoManager.m_db.Execute(createTb);
        }

               
        /// <summary>
        /// Creates the failure counter table with a single all-zero row, which Updateloginfailtimes
        /// later increments in place. The week number computed here is not stored in this table.
        /// </summary>
        private static void CreateLoginfailTable()
        {
            //创建表
            string createTb = @"create table loginfail( baseonefail long , orbwebfail long,tutkfail long,  p2pfail long,  upnpfail long, collapse long)";
            DataInfoManager.m_db.Execute(createTb);

            //算一下时间
            int lweek = GetWeekOfYear();

            //insert
            createTb = @"insert  into loginfail (baseonefail,orbwebfail,tutkfail,p2pfail,upnpfail,collapse) values (0,0,0,0,0,0)";
            DataInfoManager.m_db.Execute(createTb);
        }

        /// <summary>
        /// Adds one to a failure counter in loginfail, picked by type 0 to 5. Any other type
        /// changes nothing.
        /// </summary>
        public static void Updateloginfailtimes(int type)
        {
            string fieldstr = "";
            switch (type)
            { 
            case 0:
                 fieldstr = "baseonefail";
                 break;
             case 1:
                 fieldstr = "orbwebfail";
                 // Types 1 and 2 also set uploadstamsg, and from then on Updatetimes ignores its
                 // own types 1 and 2.
                 uploadstamsg = true;
                 break;
             case 2:
                 fieldstr = "tutkfail";
                 uploadstamsg = true;
                 break;
             case 3:
                 fieldstr = "p2pfail";
                 break;
             case 4:
                 fieldstr = "upnpfail";
                 break;
             case 5:
                 fieldstr = "collapse";
                 break;
            }
            if (fieldstr != "")
            {
                // Reads the current value, adds one and writes it back with a second statement.
                // The two steps are not atomic.
                string nstrlogin = "select " + fieldstr + " from loginfail ";
                    List<string> statitisle = new List<string>();
                    int ncurrenttimes = 0;
                    statitisle = DataInfoManager.m_db.ExecuteQuery(nstrlogin);
                    if (statitisle != null && statitisle.Count > 0)
                    {
                        // An empty value counts as 0. A non-numeric value makes int.Parse throw to
                        // the caller.
                        if (statitisle[0] != "")
                        {
                            ncurrenttimes = int.Parse(statitisle[0]);
                        }

                    }
                    ncurrenttimes++;
                    // There is no WHERE clause, so every row of loginfail gets the same new value.
                    nstrlogin = "update loginfail set " + fieldstr + "=" + ncurrenttimes.ToString();

                    m_db.Execute(nstrlogin);
                
            }

        }

        //获取当前是一年中的第几周
        public static int GetWeekOfYear()
        {
            GregorianCalendar nGregorialCalendar = new GregorianCalendar();
            // FirstDay rule with Monday as week start: week 1 runs from 1 January to the first
            // Sunday. If 1 January is a Sunday, week 1 is that one day and Monday 2 January starts
            // week 2.
            return nGregorialCalendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
        }

        /// <summary>
        /// Adds one to a statistics counter picked by type 0 to 8. Once uploadstamsg is set, types
        /// 1 and 2 are ignored.
        /// </summary>
        public static void Updatetimes(int type)
        {
            // This method only sets the flag and never clears it. So after the first counted call
            // of type 1 or 2, or a failure of type 1 or 2, later calls of either type return here
            // without counting.
            if (DataInfoManager.uploadstamsg && type == 2)
            {
                return;
            }
            else if (DataInfoManager.uploadstamsg && type == 1)
            {
                return;
            }

            string fieldstr = "";
            switch (type)
            { 
            case 0 :
                 fieldstr = "totallogin";
                 break;
            case 1 :
                 fieldstr = "tutklogin";
                 // Example: with the flag clear, a stored value of 5 becomes 6 and the flag is
                 // set. A second Updatetimes(1) then returns at the check above.
                 uploadstamsg = true;
                 break;
            case 2 :
                 fieldstr = "orbweblogin";
                 uploadstamsg = true;
                 break;
             case 3 : 
                 fieldstr = "baseonelogin";
                 break;
             case 4 : 
                 fieldstr = "locallogin";
                 break;
             case 5 : 
                 fieldstr = "tutksuc";
                 break;
             case 6 : 
                 fieldstr = "orbwebsuc";
                 break;
             case 7 : 
                 fieldstr = "baseonesuc";
                 break;
             case 8 : 
                 fieldstr = "localsuc";
                 break;
            
            }

            if (fieldstr != "")
            {
                // Reads the single row's column. An empty value counts as 0, and a non-numeric one
                // makes int.Parse throw to the caller.
                string nstrlogin = "select " + fieldstr + " from statistical ";
                List<string> statitisle = new List<string>();
                int ncurrenttimes = 0;
                statitisle = DataInfoManager.m_db.ExecuteQuery(nstrlogin);
                if (statitisle != null && statitisle.Count > 0)
                {
                    if (statitisle[0] != "")
                    {
                        ncurrenttimes = int.Parse(statitisle[0]);
                    }
                
                }

                ncurrenttimes++;
                //处理数据

                nstrlogin = "update statistical set " + fieldstr + "=" + ncurrenttimes.ToString();

                m_db.Execute(nstrlogin);
            }

        }

        /// <summary>
        /// Takes one off the statistics counter picked by type 0 to 8, using the same mapping as
        /// Updatetimes. It ignores uploadstamsg and never lowers a counter below zero.
        /// </summary>
        public static void decbaseone(int type)
        {
            string fieldstr = "";
            switch (type)
            {
                case 0:
                    fieldstr = "totallogin";
                    break;
                case 1:
                    fieldstr = "tutklogin";
                    break;
                case 2:
                    fieldstr = "orbweblogin";
                    break;
                case 3:
                    fieldstr = "baseonelogin";
                    break;
                case 4:
                    fieldstr = "locallogin";
                    break;
                case 5:
                    fieldstr = "tutksuc";
                    break;
                case 6:
                    fieldstr = "orbwebsuc";
                    break;
                case 7:
                    fieldstr = "baseonesuc";
                    break;
                case 8:
                    fieldstr = "localsuc";
                    break;
            
            }

            if (fieldstr != "")
            {
                string nstrlogin = "select " + fieldstr + " from statistical ";
                List<string> statitisle = new List<string>();
                int ncurrenttimes = 0;
                statitisle = DataInfoManager.m_db.ExecuteQuery(nstrlogin);
                if (statitisle != null && statitisle.Count > 0)
                {
                    if (statitisle[0] != "")
                    {
                        ncurrenttimes = int.Parse(statitisle[0]);
                    }

                }
                // A stored 0, an empty value or a missing row leaves the table unchanged.
                if (ncurrenttimes >0)
                {
                    ncurrenttimes--;
                    nstrlogin = "update statistical set " + fieldstr + "=" + ncurrenttimes.ToString();

                    m_db.Execute(nstrlogin);
                }
            }
        }

        /// <summary>
        /// Adds the weeks column to a statistics table whose schema lacks it, and fills it with the
        /// current week.
        /// </summary>
        private static void Addweeksstatistical()
        {
            List<string> statitisle = new List<string>();
            int weeks = GetWeekOfYear();
            // Checks the table's stored CREATE text for the substring "weeks". An empty result
            // means the column is absent.
            string realist = "select * from sqlite_master where name = 'statistical' and sql like '%weeks%' ";
            statitisle = DataInfoManager.m_db.ExecuteQuery(realist);
            if (statitisle.Count == 0 && statitisle!=null)
            {
                // The new column is null in existing rows until the update below sets it for all
                // of them.
                realist = "alter table statistical add weeks int null";
                bool result = m_db.Execute(realist);
                realist = "update statistical set weeks="+weeks.ToString();
                m_db.Execute(realist);
            }
        }

        /// <summary>
        /// Returns the statistics rows as ExecuteQuery gives them, in table column order because of
        /// select *.
        /// </summary>
        public static List<string> GetloginTimes()
        {
            string logintimestr = "select *  from statistical ";
            List<string> statitisle = new List<string>();
            statitisle = DataInfoManager.m_db.ExecuteQuery(logintimestr);
            return statitisle;
        }

        /// <summary>
        /// Returns the failure counter rows, with all six counters in table column order.
        /// </summary>
        public static List<string> GetloginFailTimes()
        {
            string logintimestr = "select *  from loginfail ";
            List<string> statitisle = new List<string>();
            statitisle = DataInfoManager.m_db.ExecuteQuery(logintimestr);
            return statitisle;
        }

        /// <summary>
        /// Stamps every statistics row with the current week number.
        /// </summary>
        public static void UpdateDATE()
        {
            int ndates = GetWeekOfYear();
                string realy = "update statistical set weeks=" + ndates.ToString();
                    m_db.Execute(realy);
        }

        /// <summary>
        /// Stamps every statistics row with today's date in the current culture's short format.
        /// </summary>
        public static void UpdateDATE_temp()
        {
            string realy = "update statistical set date='" + DateTime.Now.ToShortDateString() + "'";
            m_db.Execute(realy);
        }

        /// <summary>
        /// Resets the statistics to a single all-zero row dated today with the current week. It
        /// deletes first, so the table is briefly empty.
        /// </summary>
        public static void Delete_sta()
        {
            string realy = "delete  from statistical";

            m_db.Execute(realy);
            int lweek = GetWeekOfYear();
            //insert
            realy = @"insert  into statistical (totallogin,tutklogin,orbweblogin,baseonelogin,locallogin,tutksuc,orbwebsuc,baseonesuc,localsuc,date,weeks) values (0,0,0,0,0,0,0,0,0,'" + DateTime.Now.ToShortDateString() + "'," + lweek.ToString() + ")";
            DataInfoManager.m_db.Execute(realy);
        }
        /// <summary>
        /// Resets the failure counters to a single all-zero row. The week number computed here is
        /// not written.
        /// </summary>
        public static void Delete_failesta()
        {
            string realy = "delete  from loginfail";

            m_db.Execute(realy);
            int lweek = GetWeekOfYear();
            //insert
            realy = @"insert  into loginfail (baseonefail,orbwebfail,tutkfail,p2pfail,upnpfail,collapse) values (0,0,0,0,0,0)";
            DataInfoManager.m_db.Execute(realy);
        }
        #endregion
        #region  测试速度
        public static void CreateTimetestTable()
        {
            //create table
            //timestamp 时间戳，timetype:业务类型  0 baseone 1 tutk 2 orbweb,serial:序列
            string createTb = @"create table timetest( timespan long ,timetype int,serial varchar(64))";
            DataInfoManager.m_db.Execute(createTb);
        }

        //插入
        public static void InserttimetestlTable(long timespanstr, int type)
        {
            try
            {
                // Insert errors are swallowed, so a failed measurement is simply lost.
                string strtimetest = @"insert  into timetest (timespan,timetype,serial) values (" + timespanstr.ToString() + "," + type.ToString() + ",'" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "')";
                //插入
                DataInfoManager.m_db.Execute(strtimetest);
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Clears this device's timings. Nothing is deleted when the serial is null or empty.
        /// </summary>
        public static void deletetimetest()
        {
            if (!string.IsNullOrEmpty(m_DeviceInfo.m_strSerialNo))
            {
                string trealt = "delete from timetest where serial='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "'";

                m_db.Execute(trealt);
            }
        }

        /// <summary>
        /// Averages the timespan column over at most the first ten of this device's rows, in
        /// whatever order the query returns them. Returns 0 when the serial is empty, there are no
        /// rows, or a value fails to parse.
        /// </summary>
        public static long GetTimetest()
        {
            long tspan = 0;
            if (!string.IsNullOrEmpty(m_DeviceInfo.m_strSerialNo))
            {
                string timetestr = " select * from timetest where serial='" + EscapeSql(m_DeviceInfo.m_strSerialNo) + "' ";
                List<string> statitisle = new List<string>();
                statitisle = DataInfoManager.m_db.ExecuteQuery(timetestr);
                long ntimespan = 0;
                try
                {
                    if (statitisle != null && statitisle.Count > 0)
                    {
                        // Example: 12 rows average only the first 10. 3 rows of 120, 80 and 100
                        // give 300 / 3 = 100.
                        int count = 10;
                        if (statitisle.Count < 10)
                        {
                            count = statitisle.Count;
                        }
                        for (int nIdx = 0; nIdx < count; nIdx++)
                        {
                            string[] lineTxt = statitisle[nIdx].Split(new char[] { '|' });
                            // A row without exactly three '|' fields adds nothing to the sum but
                            // is still counted in the divisor.
                            if (lineTxt.Length == 3)
                            {
                                long temptimespan = long.Parse(lineTxt[0]);
                                ntimespan += temptimespan;
                            }
                        }
                        // This is integer division, so the fraction is dropped: 301 / 3 = 100.
                        tspan = ntimespan / count;
                    }
                }
                catch (Exception)
                { }
            }
            return tspan;
        }
        #endregion


        #region  软件用户习惯分析
        //创建表 
        private static void CreateUserHabitTable()
        {

             //insert  timestamp
            //create table 
            //sotftware actiontimes 软件启动次数
            //space clicktimes .... 

            string createTb = @"create table userhabit(softactiontimes long,spaceclicktimes long,timestamp varchar(32))";
            // One-row table: launch count, click count and the date of the last reset. The
            // timestamp column starts null.
            DataInfoManager.m_db.Execute(createTb);

            // The seed row starts the launch count at 1 and the click count at 0.
            createTb = @"insert  into userhabit (softactiontimes,spaceclicktimes) values (1,0)";
            DataInfoManager.m_db.Execute(createTb);            

        }
        //更新软件启动次数
        public static void UpdateHabit_actiontimes()
        {
            try
            {
                string querysotftwareactiontimes = "select softactiontimes  from userhabit ";
                List<string> useractiontimes = new List<string>();
                useractiontimes = DataInfoManager.m_db.ExecuteQuery(querysotftwareactiontimes);
                // Does nothing when the table has no row. Parse and database errors are swallowed.
                if (useractiontimes != null && useractiontimes.Count > 0)
                {
                    int ncurrenttimes = 0;
                    if (!string.IsNullOrEmpty(useractiontimes[0]))
                    {
                        ncurrenttimes = int.Parse(useractiontimes[0]);
                    }
                    ncurrenttimes++;
                    querysotftwareactiontimes = "update userhabit set softactiontimes=" + ncurrenttimes.ToString();

                    m_db.Execute(querysotftwareactiontimes);
                }
            }
            catch (Exception)
            {}

        }

        /// <summary>
        /// Returns true when the stored habit timestamp falls in the current calendar month. Only
        /// the month number is compared, not the year.
        /// </summary>
        public static bool GetLastSendhabittime()
        {
            bool issones = false;
            try
            {
                string timestamp = "select timestamp  from userhabit ";
                List<string> tstamplist = new List<string>();
                tstamplist = DataInfoManager.m_db.ExecuteQuery(timestamp);
                if (tstamplist.Count > 0)
                {
                    string recorddate = tstamplist[0];
                    if (!string.IsNullOrEmpty(recorddate))
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "对比微信上传 数据库记录=" + recorddate, false, "business");

                        // DateTime.Parse uses the current culture, which matches the
                        // ToShortDateString text written by UpdateHabit_Date as long as the
                        // culture has not changed. A null, empty or unparsable value leaves the
                        // result false.
                        DateTime decorddate = DateTime.Parse(recorddate);
                        int recordmonth = decorddate.Month;
                        if (DateTime.Now.Month == recordmonth)
                        {
                            issones = true;
                        }
                    }
                }
            }
            catch (Exception)
            { }
            return issones;
        }

        //更新点击pin的次数
        public static void UpdateHabit_spacetimes()
        {
            try
            {
                string spaceclicktimestr = "select spaceclicktimes  from userhabit ";
                List<string> spacetimes = new List<string>();
                spacetimes = DataInfoManager.m_db.ExecuteQuery(spaceclicktimestr);
                // Adds one to the click counter in place. Errors are logged, unlike in
                // UpdateHabit_actiontimes where they are swallowed.
                if (spacetimes != null && spacetimes.Count > 0)
                {
                    int ncurrenttimes = 0;
                    if (!string.IsNullOrEmpty(spacetimes[0]))
                    {
                        ncurrenttimes = int.Parse(spacetimes[0]);
                    }
                    ncurrenttimes++;
                    spaceclicktimestr = "update userhabit set spaceclicktimes=" + ncurrenttimes.ToString();

                    m_db.Execute(spaceclicktimestr);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
            }
        }

       
        //更新时间
        public static void UpdateHabit_Date()
        {
            // Replaces the habit row with zeroed counters stamped with today's date. That date is
            // what GetLastSendhabittime compares against.
            string trealt = "delete from userhabit ";

            m_db.Execute(trealt);

            string updatesql = "insert or replace into userhabit (softactiontimes,spaceclicktimes,timestamp) values (0,0,'" + DateTime.Now.ToShortDateString() + "')";

            m_db.Execute(updatesql);
            
        }

        //获取用户习惯分析数据信息
        public static string[] Gethabitinfo()
        {

            string newstr = "select *  from userhabit ";
            List<string> habits = new List<string>();
            string[] habitlinkslong = null;
            habits = DataInfoManager.m_db.ExecuteQuery(newstr);
            if (habits.Count > 0)
            {
                // Splits the first row into its '|' fields, in table order: launch count, click
                // count, timestamp. Returns null when the table is empty.
                habitlinkslong = habits[0].Split(new char[] { '|' });
            }

            return habitlinkslong;
        }
        #endregion

        #region init

        //数据库初始化
        private static void DataBaseInit()
        {

            //useraccountnew, just create new user account Table
            //cause compatibility for old version data ,so  prefix Tablename changed from useraccount to  useraccountnew
            if (!DataInfoManager.m_db.IsTableExist("useraccountnew"))
            {
                // Each table is created only when missing. Existing tables go through the matching
                // column or key migration in the else branch instead.
                CreateAccountTable();
            }
            else
            {
                //use a flag to choose auto login or not  useraccountnew
                CreateAutoLogin();
            }

            if (!DataInfoManager.m_db.IsTableExist("usershareaccount"))
            {
                CreateShareAccountTable();
            }

            //软件用户习惯
            if (!DataInfoManager.m_db.IsTableExist("userhabit"))
            {
                CreateUserHabitTable();
            }

            //auto
            if (!DataInfoManager.m_db.IsTableExist("filesindex"))
            {
                CreateFileIndexTable();
            }

            // for video
            if (!DataInfoManager.m_db.IsTableExist("videotb"))
            {
                //create videotb
                CreatVideoTable();
            }

            //music play 写声音的SQLite
            if (!DataInfoManager.m_db.IsTableExist("voicetb"))
            {
                //create voicetb
                CreatVideoVoiceTable();
                // Called after creating voicetb as well as for an existing one, so both paths end
                // with the two extra columns checked.
                addmuteVoice();
            }
            else
            { 
                //add mutevoice
                addmuteVoice();
            }

            if (!DataInfoManager.m_db.IsTableExist("autofileinfo"))
            {
                CreateAutoFilesTable();
            }

            //创建统计信息的业务数据表
            if (!DataInfoManager.m_db.IsTableExist("statistical"))
            {
                // A new statistics table already has the weeks column. Only an existing one is
                // checked by Addweeksstatistical.
                CreatestatisticalTable();
            }
            else
            {
                //检查是否增加week字段（2014 9月加入）
                Addweeksstatistical();
            }

            //创建测试速度
            if (!DataInfoManager.m_db.IsTableExist("timetest"))
            {
                CreateTimetestTable();
            }

            if (!DataInfoManager.m_db.IsTableExist("autobackup"))
            {
                CreateAutoBackupTable();
            }
            else
            {
                // These existing-table branches add the serial column through methods not shown in
                // this document.
                AddSerilAutoback();
            }

            if (!DataInfoManager.m_db.IsTableExist("filetransmit"))
            {
                CreateFileTransmitTable();
            }
            else
            {
                AddSerilFiletransmit();
            }
            
            
            if (!DataInfoManager.m_db.IsTableExist("deviceinfo"))
            {
                if (!CreateDeviceInfoTable())
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####创建表1失败", false, "business");
                }
            }
            else
            {
                //deviceinfo
                if (GetTableKey("deviceinfo") == "mac")
                {
                    // When GetTableKey reports "mac" as the key, the device table is dropped and
                    // rebuilt. Its rows are lost, and each failure is only logged.
                    if (!DelateDeviceInfoTable())
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####删除表失败", false, "business");
                    }
                    if (!CreateDeviceInfoTable())
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####创建表2失败", false, "business");
                    }
                }

                //2014 加入返回了rct 字段故修正 2014～09
                Adddeviceinforct();
            }
            if (!DataInfoManager.m_db.IsTableExist("filesinfo"))
            {
                CreateFilesInfoTable();
            }

            if (!DataInfoManager.m_db.IsTableExist("devicerct"))
            {
                //add 2013-02-25  增加存储当前rct时间戳表
                //create devicerct
                CreatedeviceRctTable();
            }

            //add 2013-07-03
            if (!DataInfoManager.m_db.IsTableExist("basicinfotable"))
            {
                //create basicinfotable
                CreateBasicInfoTable();
            }

            //add 2013-07-03
            if (!DataInfoManager.m_db.IsTableExist("functioninfotable"))
            {
                //create functioninfotable
                CreateFunctionInfoTable();
            }
            else
            {
                // Each call adds its column only if the table's CREATE text lacks it, so running
                // them on every start changes nothing once the columns exist.
                Addvideofunction();
                Addpicfunction();
                Addlockfunction();
                Addsharefunction();
            }

            //add 2013-07-03
            if (!DataInfoManager.m_db.IsTableExist("loginoutinfotable"))
            {
                //create loginoutinfotable
                CreateLoginoutTable();
            }

            if (!DataInfoManager.m_db.IsTableExist("autobackupstatinfotable"))
            {
                //create autobackupstatinfotable
                CreateAutoBackupStatInfoTable();
            }

            if (!DataInfoManager.m_db.IsTableExist("videotypeinfotable"))
            {
                //create videotypeinfotable
                CreateVideotypeInfoTable();
            }
            else
            {
                // This migration rebuilds the table instead of altering it.
                Addmusictype();
            }

            if (!DataInfoManager.m_db.IsTableExist("picturetypeinfotable"))
            {
                //create picturetypeinfotable
                CreatePicturetypeInfoTable();
            }

            if (!DataInfoManager.m_db.IsTableExist("loginfail"))
            {
                CreateLoginfailTable();
            }


            //数据库操作

            //记录打开本次系统行为
            UpdateHabit_actiontimes();

            //add 2013-07-01   实例化对象
            m_listSysFileInfo.Clear();

            //上传传输队列列表
            m_TransUpload.Clear();
            m_AllUploadFile.Clear();


            //下载传输队列列表
            m_TransDownload.Clear();
            m_AllDownloadFile.Clear();
        }

        //查看是否有addmuteVoice 
        public static void addmuteVoice()
        {
            List<string> fedms = new List<string>();
            // Looks for the column name as a substring of voicetb's CREATE text. No match means
            // the column must be added.
            string realy = "select * from sqlite_master where name = 'voicetb' and sql like '%mutevoice%' ";

                fedms = DataInfoManager.m_db.ExecuteQuery(realy);
                if (fedms.Count == 0)
                {
                    realy = "alter table voicetb add mutevoice int null";
                    bool result = m_db.Execute(realy);
                }
                fedms.Clear();
                // The second column is checked and added separately, so a table that has only one
                // of the two still gets the other.
                realy = "select * from sqlite_master where name = 'voicetb' and sql like '%ismove0%' ";
                fedms = DataInfoManager.m_db.ExecuteQuery(realy);
                if (fedms.Count == 0)
                {
                    realy = "alter table voicetb add ismove0 bool null ";
                    bool result = m_db.Execute(realy);
                }

        }

        /// <summary>
        /// Adds videoplay to functioninfotable when the name does not appear in its CREATE text.
        /// </summary>
        private static void Addvideofunction()
        {
            List<string> statitisle = new List<string>();
            string realistr = "select * from sqlite_master where name = 'functioninfotable' and sql like '%videoplay%' ";
            statitisle = DataInfoManager.m_db.ExecuteQuery(realistr);
            if (statitisle.Count == 0 && statitisle != null)
            {
                realistr = "alter table functioninfotable add videoplay long null";
                bool result = m_db.Execute(realistr);
            }
        }

        /// <summary>
        /// If the stored CREATE text does not mention mp3, the table is dropped and rebuilt by
        /// CreateVideotypeInfoTable. Dropping it discards its existing rows.
        /// </summary>
        private static void Addmusictype()
        {
            List<string> statitisle = new List<string>();
            string realistr = "select * from sqlite_master where name = 'videotypeinfotable' and sql like '%mp3%' ";
            statitisle = DataInfoManager.m_db.ExecuteQuery(realistr);
            if (statitisle.Count == 0 && statitisle != null)
            {
                realistr = "drop table videotypeinfotable";
                bool result = m_db.Execute(realistr);
                CreateVideotypeInfoTable();
            }
        }

        /// <summary>
        /// Adds pictureplay when the name does not appear in the table's CREATE text.
        /// </summary>
        private static void Addpicfunction()
        {
            List<string> statitisle = new List<string>();
            string realistr = "select * from sqlite_master where name = 'functioninfotable' and sql like '%pictureplay%' ";
            statitisle = DataInfoManager.m_db.ExecuteQuery(realistr);
            if (statitisle.Count == 0 && statitisle != null)
            {
                realistr = "alter table functioninfotable add pictureplay long null";
                bool result = m_db.Execute(realistr);
            }
        }

        /// <summary>
        /// Adds lockform when the name does not appear in the table's CREATE text.
        /// </summary>
        private static void Addlockfunction()
        {
            List<string> statitisle = new List<string>();
            string realistr = "select * from sqlite_master where name = 'functioninfotable' and sql like '%lockform%' ";
            statitisle = DataInfoManager.m_db.ExecuteQuery(realistr);
            if (statitisle.Count == 0 && statitisle != null)
            {
                realistr = "alter table functioninfotable add lockform long null";
                bool result = m_db.Execute(realistr);
            }
        }

        private static void Addsharefunction()
        {
            List<string> statitisle = new List<string>();
            // The substring test matches "share" anywhere in the CREATE text, not only as a whole
            // column name.
            string realistr = "select * from sqlite_master where name = 'functioninfotable' and sql like '%share%' ";
            statitisle = DataInfoManager.m_db.ExecuteQuery(realistr);
            if (statitisle.Count == 0 && statitisle != null)
            {
                realistr = "alter table functioninfotable add share long null";
                bool result = m_db.Execute(realistr);
            }

        }



        //插入表
        public static bool InsertFileIndex(baseFile newFileItem)
        {
            // Passes the item's name, times, directory flag and size as strings, plus the current
            // account's user name, to m_db.InsertIntoFileIndexTable and returns its result. A null
            // item throws before the insert.
            bool bRet = false;

            //insert into sqlite table
            bRet = DataInfoManager.m_db.InsertIntoFileIndexTable(newFileItem.FileName(), newFileItem.CreateTime().ToString(),
                                                                       newFileItem.ModifyTime().ToString(), newFileItem.IsDirectory().ToString(),
                                                                       newFileItem.Size().ToString(), DataInfoManager.m_accountInfo.getUserName());

            return bRet;
        }

        #endregion
    }
}
