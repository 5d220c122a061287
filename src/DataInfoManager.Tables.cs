/*
 * Reads and writes the application's local SQLite tables through the shared static m_db handle,
 * building every statement as SQL text and escaping each quoted value with SqlText. The Create*,
 * Add* and CreateAutoLogin methods set up tables, unique indexes and added columns, while the
 * Insert, Update, Query and Get methods read and change rows. Many account, share, backup and
 * transfer statements are scoped by the current device's serial in m_DeviceInfo, and some also by
 * the signed-in user in m_accountInfo, so those must be set before the calls. Query results come
 * back from m_db as string lists, one entry per row, and the callers here split multi-column rows
 * on '|'.
 */
#region using

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace SoldeMex
{
    public partial class DataInfoManager
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, turning
        /// O'Neil into O''Neil. A null comes back as null, and C# concatenation turns that into an
        /// empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 视频播放记录表
        /*************************视频播放记录表*****************************************/
        public static void InsertVideoTb(string user, string  path ,string dev,int playtime)
        {
            string strSql = "";
            // Nothing is written unless user, path and device are all non-empty, so a blank key
            // never creates a row. The play time is written as a quoted literal.
            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(dev))
            {
                strSql = "insert into videotb (user ,filepath,deviceid,playtime) values('" + SqlText(user) + "','" + SqlText(path) + "','" + SqlText(dev) + "','" + playtime + "')";
                // The full statement is logged before it runs, so the log shows it even when
                // Execute fails.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strSql, false, "business");
               m_db.Execute(strSql);
            }
        }
        /// <summary>
        /// Returns the stored play time for the user, path and device, or 0 when there is no row.
        /// It also returns 0 on any exception, including a stored value that int.Parse rejects,
        /// because the catch block is empty.
        /// </summary>
        public static int GetVideoTime(string user,string path, string dev)
        {
            int playtime = 0;
                   try
                    {
                        string strQuery = "select playtime from videotb where user = '" + SqlText(user)
                            + "' and filepath = '" + SqlText(path)
                        + "'and deviceid = '" + SqlText(dev) + "';";

                        List<string> rls = new List<string>();

                        rls = m_db.ExecuteQuery(strQuery);
                        if (rls.Count > 0)
                        {
                            // Only the first row is used when the same triple was inserted more
                            // than once.
                            playtime = int.Parse (rls[0]);
                        }
                    }
                    catch (Exception e)
                    {
                        
                    }
                    return playtime;
        }
        /// <summary>
        /// Changes the play time of every row that matches the user, path and device. If
        /// InsertVideoTb never wrote that triple, nothing matches and no row is created.
        /// </summary>
        public static void updataPlaytime(string user, string path, string dev,int playtime)
        {
            string strUpdateData= "update videotb set playtime = '" + playtime
                + "' where user = '" + SqlText(user) + "' and filepath = '" + SqlText(path) + "'and deviceid = '" + SqlText(dev) + "';";
           m_db.Execute(strUpdateData);
        }
        public static bool getVideoFilePath(string user, string videopath,string dev)//判断当前 视频路径是否存在
        {

            bool isExit = false;
            try
            {
                // Fetches every path stored for this user and device, and the match is then made
                // in C#, not in the WHERE clause.
                string strQuery = "select filepath from videotb where user = '" + SqlText(user)
               + "'and deviceid = '" + SqlText(dev) + "';";

                List<string> rls = new List<string>();

                rls = m_db.ExecuteQuery(strQuery);
                if (rls.Count > 0)
                {
                    for (int i = 0; i < rls.Count; i++)
                    {
                        // String == is an ordinal, case-sensitive comparison, so a path that
                        // differs only in letter case counts as absent. The loop stops at the
                        // first match, and the method returns false when there are no rows or the
                        // query throws.
                        if (videopath ==rls[i])
                        {
                            isExit = true;
                            break;
                        }
                    }
                }

            }
            catch (Exception e)
            {

            }
            return isExit;
           
        }
        /// <summary>
        /// 获取表中视频记录
        /// </summary>
        /// <returns></returns>
        public static string[] datdaCount()
        {
            // Stays null unless the table holds at least five rows. It is also null when the query
            // throws.
            string[] tb = null;
            try
            {
                string strQuery = "select * from videotb";


                List<string> rls = new List<string>();

                rls = m_db.ExecuteQuery(strQuery);
                // With 4 rows the method returns null, and with 5 or more it returns the fields of
                // the row at index 0. The query has no ORDER BY, so the database decides which row
                // comes first.
                if (rls.Count >= 5)
                {
                    // The row text is split on '|' into one element per column, in the table's
                    // column order, which makes the array ready to pass to deleteFirstCount.
                    tb = rls[0].Split(new char[] { '|' });
                }
            }
            catch(Exception e)
            {
            }
            return tb;
        }
        /// <summary>
        /// Deletes every row that matches all four values, including duplicates, so passing the
        /// fields of one row can remove more than one.
        /// </summary>
        public static void deleteFirstCount(string user,  string filepath, string id,int time)
        {
            string strDeldete = "delete from videotb where user = '" + SqlText(user)
                    + "' and filepath = '" + SqlText(filepath) + "' and deviceid ='" + SqlText(id) + "'and playtime = '" + time + "';";
                m_db.Execute(strDeldete);
        }
        #endregion

        #region 视频音量记录表

        /// <summary>
        /// Creates the per-user, per-device volume table. It returns Execute's result, so a caller
        /// can tell whether the create succeeded.
        /// </summary>
        private static bool CreatVideoVoiceTable()
        {
            string strCreateData = "create table voicetb( user varchar(64), deviceid varchar(64) , oldvoice int , mutevoice int)";
            return m_db.Execute(strCreateData);
        }

       
        public static void InsertVoiceTb(string user,string dev, int voice,int mutevoice,bool ismove0)
        {
            string strSql = "";
            // Nothing is written unless user and device are both non-empty.
            if (!string.IsNullOrEmpty(user) &&  !string.IsNullOrEmpty(dev))
            {
                // The bool is stored as the text True or False from ToString, which
                // GetIsVoicemove0 reads back with bool.Parse.
                strSql = "insert into voicetb (user,deviceid,oldvoice,mutevoice,ismove0) values('" + SqlText(user) + "','" + SqlText(dev) + "','" + voice + "','" + mutevoice + "','" + ismove0.ToString() + "')";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strSql, false, "business");
                m_db.Execute(strSql);
            }
        }
        /// <summary>
        /// Overwrites the volume, mute level and flag on every row for this user and device. If
        /// isExitVoice is false there is no row, and this changes nothing.
        /// </summary>
        public static void updataPlayvoice(string user,string dev,int voice,int mutevoice, bool ismove0)
        {
            string strUpdateData = "update voicetb set oldvoice = '" + voice+"' ,mutevoice = '"+mutevoice+"',ismove0 = '"+ ismove0.ToString ()
               + "'where user = '" + SqlText(user) + "'and deviceid = '" + SqlText(dev) + "';";
            m_db.Execute(strUpdateData);
         
        }
        /// <summary>
        /// True when at least one volume row exists for the user and device. It is false when there
        /// is none or the query throws.
        /// </summary>
        public static bool isExitVoice(string user,string dev)//判断当前是否有音量记录
        {

            bool isExit = false;
            try
            {
                string strQuery = "select oldvoice from voicetb where user = '" + SqlText(user)
               + "'and deviceid = '" + SqlText(dev) + "';";

                List<string> rls = new List<string>();

                rls = m_db.ExecuteQuery(strQuery);
                if (rls.Count > 0)
                {
                    isExit = true;
                }

            }
            catch (Exception e)
            {

            }
            return isExit;

        }
        public static int GetVideovoice(string user, string dev)
        {
            // -1 means no stored volume, which lets a caller tell it apart from a saved volume of
            // 0.
            int oldvoice = -1;
            try
            {
                string strQuery = "select oldvoice from voicetb where user = '" + SqlText(user)
               + "'and deviceid = '" + SqlText(dev) + "';";

                List<string> rls = new List<string>();

                rls = m_db.ExecuteQuery(strQuery);
                if (rls.Count > 0)
                {
                    oldvoice = int.Parse(rls[0]);
                }
            }
            catch (Exception e)
            {
                // Unlike the other getters in this region, a failure here is logged, and the
                // method still returns -1.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "读取音量异常" + e.ToString (), false, "business");
            }
            return oldvoice;
        }
        public static int GetMutevoice(string user, string dev)
        {
            // Also uses -1 for "no row", but a failed query or a failed parse returns -1 without
            // logging.
            int mutevoice = -1;
            try
            {
                string strQuery = "select mutevoice from voicetb where user = '" + SqlText(user)
               + "'and deviceid = '" + SqlText(dev) + "';";

                List<string> rls = new List<string>();

                rls = m_db.ExecuteQuery(strQuery);
                if (rls.Count > 0)
                {
                    mutevoice = int.Parse(rls[0]);
                }
            }
            catch (Exception e)
            {
                
            }
            return mutevoice;
        }
        public static bool GetIsVoicemove0(string user, string dev)
        {
            bool ismove0 = false;
            try
            {
                string strQuery = "select ismove0 from voicetb where user = '" + SqlText(user)
               + "'and deviceid = '" + SqlText(dev) + "';";

                List<string> rls = new List<string>();

                rls = m_db.ExecuteQuery(strQuery);
                if (rls.Count > 0)
                {
                    // bool.Parse accepts True or False in any letter case. Any other text throws,
                    // and the catch leaves the result false.
                    ismove0 = bool.Parse(rls[0]);
                }
            }
            catch (Exception e)
            {

            }
            return ismove0;
        }
        #endregion

        #region BasicInfoTable

        //返回格式
        //strsystem|isoutside|language|setuppath
        public static List<string> GetBasicInfoFromDataBase()
        {
            List<string> lstInfo = new List<string>();

            // Returns every row of the basic-info table, and the query has no WHERE clause. There
            // is no try block, so an exception from m_db reaches the caller.
            string strQuery = "select * from basicinfotable;";

            lstInfo = m_db.ExecuteQuery(strQuery);

            return lstInfo;
        }


        public static void InsertBasicInfo(
            string ossysterm,
            bool isoutside,
            string language,
            string setuppath,
            int netline,
            int DPI)
        {
            string strSql = "";
            // The row is written only when the OS, language and setup path are all non-empty;
            // netline and DPI are not checked.
            if (!string.IsNullOrEmpty(ossysterm) &&  !string.IsNullOrEmpty(language) && !string.IsNullOrEmpty(setuppath))
            {
                // SQLite's insert or replace deletes a row that clashes on a unique key or primary
                // key and then inserts this one. Without such a conflict it adds a new row. The
                // bool is stored as the text True or False.
                strSql = "insert or replace into basicinfotable (ossysterm ,isoutside,language,setuppath,netline,DPI) "
                + "values('" + SqlText(ossysterm) + "','" + isoutside.ToString() + "','" + SqlText(language) + "','" + SqlText(setuppath)
                 + "','" + netline.ToString() + "','" + DPI.ToString () + "')";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strSql, false, "business");
                m_db.Execute(strSql);
            }


        }

        #endregion

        #region PictureTypeInfoTable

        //格式说明
        //jpg|jpeg|png|ico|gif|bmp|other
        //uploadtime

        private static bool CreatePicturetypeInfoTable()
        {
            // One long counter column per picture extension plus other, and an uploadtime text
            // column. Each column name is a valid key for the key-based picture-table methods.
            string strCreateData = "create table picturetypeinfotable("
                + "jpg long ,jpeg long,png long,ico long,gif long,bmp long,livp long,heic long,other long,uploadtime varchar(64))";
            return m_db.Execute(strCreateData);
        }
        #endregion

        #region VideoTypeInfoTable

        //mp4|mov|avi|rmvb|mkv|wmv|m4v|flv|vob|mp3|m4a|wav|wma|flac|other

        private static bool CreateVideotypeInfoTable()
        {
            // Same layout as the picture table, with counters for each video and audio extension
            // plus other, and uploadtime.
            string strCreateData = "create table videotypeinfotable("
                + "mp4 long ,mov long,avi long,rmvb long,mkv long,wmv long,m4v long,flv long,vob long,mp3 long,m4a long,wav long,wma long,flac long,other long,uploadtime varchar(64))";
            return m_db.Execute(strCreateData);
        }
        #endregion

        #region FunctionInfoTable
        //格式
        //copy|cut|upload|download|autobackup|search|recycle|allstart|allstop|videoplay|pictureplay|lockform|share

        private static bool CreateFunctionInfoTable()
        {
            // One long counter per feature plus uploadtime and share. These column names are the
            // only keys the functioninfotable methods can use.
            string strCreateData = "create table functioninfotable("
                + "copy long ,cut long,upload long,download long,autobackup long,search long,recycle long,allstart long,allstop long,videoplay long ,pictureplay long ,lockform long,uploadtime varchar(64),share long)";
            return m_db.Execute(strCreateData);
        }

        public static bool InsertFunctionInfoTable(string key, string value)
        {
            // The key is placed into the SQL as a bare column name, so it must be one of the
            // table's columns; only the value is escaped. Each call adds a new row in which every
            // other column is NULL.
            string strSql = "insert into functioninfotable(" + key + ") values ('" + SqlText(value) + "')";
            return m_db.Execute(strSql);
        }

        public static List<string> QueryFunctionInfoTable(string key)
        {
            List<string> lstInfo = new List<string>();

            // Returns one entry per row, holding only the named column.
            string strQuery = "select " + key + " from functioninfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        public static List<string> QueryFunctionInfoTable()
        {
            List<string> lstInfo = new List<string>();

            // Returns every column of every row, and the callers split each row on '|'.
            string strQuery = "select * from functioninfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        public static void UpdateFunctionInfoTable(string key, string value)
        {
            // There is no WHERE clause, so every row in the table gets the new value. On an empty
            // table nothing changes, which is why an Insert call is needed first.
            string strUpdateData = "update functioninfotable set "
                + key + " = '" + SqlText(value) + "'";
            m_db.Execute(strUpdateData);
        }



        #endregion
        #region videotypeinfotable
        public static List<string> QueryVideotypeInfoTable()
        {
            List<string> lstInfo = new List<string>();

            // Returns whole rows of video counters, one string per row.
            string strQuery = "select * from videotypeinfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }
        #endregion
        #region picturetypeinfotable
        public static List<string> QueryPicturetypeInfoTable()
        {
            List<string> lstInfo = new List<string>();

            // Returns whole rows of picture counters, one string per row.
            string strQuery = "select * from picturetypeinfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }
        #endregion

        #region videotype
        public static List<string> QueryvideoInfoTable(string key)
        {
            List<string> lstInfo = new List<string>();

            // The key must name a column of videotypeinfotable, because it is placed in the SQL
            // unquoted.
            string strQuery = "select " + key + " from videotypeinfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }
        public static List<string> QuerypictureInfoTable(string key)
        {
            List<string> lstInfo = new List<string>();

            // The key must name a column of picturetypeinfotable, because it is placed in the SQL
            // unquoted.
            string strQuery = "select " + key + " from picturetypeinfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        public static void UpdateVideoInfoTable(string key, string value)
        {
            // Updates the column in every row, since there is no WHERE clause.
            string strUpdateData = "update videotypeinfotable set "
                + key + " = '" + SqlText(value) + "'";
            m_db.Execute(strUpdateData);
        }
        public static void UpdatePictureInfoTable(string key, string value)
        {
            // Updates the column in every row, since there is no WHERE clause.
            string strUpdateData = "update picturetypeinfotable set "
                + key + " = '" + SqlText(value) + "'";
            m_db.Execute(strUpdateData);
        }

        public static bool InsertVideoInfoTable(string key, string value)
        {
            // Adds a new row with only this column set, and returns Execute's result.
            string strSql = "insert into videotypeinfotable(" + key + ") values ('" + SqlText(value) + "')";
            return m_db.Execute(strSql);
        }
        public static bool InsertPictureInfoTable(string key, string value)
        {
            // Adds a new row with only this column set, and returns Execute's result.
            string strSql = "insert into picturetypeinfotable(" + key + ") values ('" + SqlText(value) + "')";
            return m_db.Execute(strSql);
        }
        #endregion

        #region Loginoutinfotable

        private static bool CreateLoginoutTable()
        {
            // A single counter column, loginoutcount, which is the only valid key for the methods
            // below.
            string strCreateData = "create table loginoutinfotable("
                + "loginoutcount long)";
            return m_db.Execute(strCreateData);
        }

        public static bool InsertLoginoutTable(string key, string value)
        {
            // Each call adds a row, and the key is placed in the SQL unquoted as a column name.
            string strSql = "insert into loginoutinfotable(" + key + ") values ('" + SqlText(value) + "')";
            return m_db.Execute(strSql);
        }

        public static List<string> QueryLoginoutTable(string key)
        {
            List<string> lstInfo = new List<string>();

            // One entry per row, holding only the named column.
            string strQuery = "select " + key + " from loginoutinfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        public static List<string> QueryLoginoutTable()
        {
            List<string> lstInfo = new List<string>();

            string strQuery = "select * from loginoutinfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        public static void UpdateLoginoutTable(string key, string value)
        {
            // Sets the column on every row of the table. It does nothing while the table is empty.
            string strUpdateData = "update loginoutinfotable set "
                + key + " = '" + SqlText(value) + "'";
            m_db.Execute(strUpdateData);
        }
        #endregion


        #region AutoBackupStatInfoTable

        private static bool CreateAutoBackupStatInfoTable()
        {
            // Backup statistics: directory count, directory depth, start and end times as int, and
            // uploadtime text.
            string strCreateData = "create table autobackupstatinfotable("
                + "dirnum int ,dirfloor int,starttime int,endtime int,uploadtime varchar(64))";
            return m_db.Execute(strCreateData);
        }

        public static bool InsertAutoBackupStatInfoTable(string key, string value)
        {
            // Adds a new row in which only the named column is set; the key must be a real column
            // name.
            string strSql = "insert into autobackupstatinfotable(" + key + ") values ('" + SqlText(value) + "')";
            return m_db.Execute(strSql);
        }

        public static List<string> QueryAutoBackupStatInfoTable(string key)
        {
            List<string> lstInfo = new List<string>();

            // One entry per row, holding the named column.
            string strQuery = "select " + key + " from autobackupstatinfotable";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        public static List<string> QueryAutoBackupStatInfoTable()
        {
            List<string> lstInfo = new List<string>();

            string strQuery = "select * from autobackupstatinfotable";

            // Returns every column of every row.
            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        public static void UpdateAutoBackupStatInfoTable(string key, string value)
        {
            // Updates every row, because there is no WHERE clause.
            string strUpdateData = "update autobackupstatinfotable set "
                + key + " = '" + SqlText(value) + "'";
            m_db.Execute(strUpdateData);
        }
        #endregion

        #region FileInfoTable

        /************************FileInfoTable************************/
        private static void CreateFilesInfoTable()
        {
            // Creates the per-file record table with name, size, source and destination paths,
            // last-modified text and a state string.
            string strCreateData = "create table filesinfo(filename varchar(64) ,size long, srcpath varchar(256),destpath varchar(256),lastmodifytime varchar(64),state varchar(30))";
            m_db.Execute(strCreateData);
        }

        public static void InsertFilesInfo(string filenode)
        {
            if (filenode == null)
            {
                return;
            }
        }
        #endregion

        #region UploadTaskTable

        /*************************DeviceInfotable*****************************************/

        private static void CreatedeviceRctTable()
        {
            // Creates a two-column table of a serial up to 16 characters and an rct value up to 8.
            string strCreateData = "create table devicerct(serial varchar(16) ,rct varchar(8))";
            m_db.Execute(strCreateData);
        }
        #endregion

        #region DeviceInfotable

        /*************************DeviceInfotable*****************************************/

        public static List<string> GetAllDeviceFromDataBase()
        {
            List<string> lstInfo = new List<string>();

            // Returns whole device rows, unfiltered; the MAC column is stored upper-cased by
            // InsertDeviceInfo.
            string strQuery = "select * from deviceinfo;";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        public static void InsertDeviceInfo(DeviceInfo info)
        {
            string strSql = "";

            // Looks up any rct already stored for this serial, so re-inserting a known device
            // keeps the value in the database instead of the one carried by info.
            string rct = ISdeviceinfoSerial(info.m_strSerialNo);
            // Both branches write the same columns. They differ only in the source of rct:
            // info.m_rct when nothing was found, or the stored value otherwise.
            if (string.IsNullOrEmpty(rct))
            {
                // The MAC is upper-cased so the same adapter is written the same way whatever case
                // it arrives in. insert or replace replaces a row only when a unique constraint on
                // deviceinfo clashes; otherwise it adds another row.
                strSql = "insert or replace into deviceinfo (mac,ip,serial,softversion,desc,dspversion,devicetype,port,actived,uuid,userdesc,rct) values('" + SqlText(info.m_strMAC.ToUpper()) + "','"
              + SqlText(info.m_strIPv4Address) + "','" + SqlText(info.m_strSerialNo) + "','"
              + SqlText(info.m_strDeviceSoftVersion) + "','"
              + SqlText(info.m_strDeviceDesc) + "','"
              + SqlText(info.m_strDSPVersion) + "','" + SqlText(info.m_strDeviceType) + "','"  + info.m_nHttpPort + "','"
              + info.m_bActived.ToString() + "','"
              + SqlText(info.m_strUID) + "','"
              + SqlText(info.m_strUserDesc) + "','" + info.m_rct + "')";
            }
            else
            {
                strSql = "insert or replace into deviceinfo (mac,ip,serial,softversion,desc,dspversion,devicetype,port,actived,uuid,userdesc,rct) values('" + SqlText(info.m_strMAC.ToUpper()) + "','"
              + SqlText(info.m_strIPv4Address) + "','" + SqlText(info.m_strSerialNo) + "','"
              + SqlText(info.m_strDeviceSoftVersion) + "','"
              + SqlText(info.m_strDeviceDesc) + "','"
              + SqlText(info.m_strDSPVersion) + "','" + SqlText(info.m_strDeviceType) + "','"  + info.m_nHttpPort + "','"
              + info.m_bActived.ToString() + "','"
              + SqlText(info.m_strUID) + "','"
              + SqlText(info.m_strUserDesc) + "','" + SqlText(rct) + "')";
            }
            m_db.Execute(strSql);
        }

        /// <summary>
        /// Returns the rct of the first row with this serial, or an empty string when there is
        /// none. InsertDeviceInfo relies on that empty string to tell a new device from a known
        /// one.
        /// </summary>
        public static string ISdeviceinfoSerial(string serial)
        {
            string rct = "";
            List<string> lstInfo = new List<string>();

            string strQuery = "select rct from deviceinfo where serial = '" + SqlText(serial) + "'";

            lstInfo = m_db.ExecuteQuery(strQuery);
            if (lstInfo.Count > 0)
            {
                rct = lstInfo[0];
            }
            return rct;
        }
        public static void UpdateDeviceUID(string strUID)
        {
            // Changes the current device in m_DeviceInfo, not a device passed in, so m_DeviceInfo
            // must already hold the target serial.
            string strUpdateData = "update deviceinfo set uuid = '" + SqlText(strUID) + "' where serial= '" + SqlText(m_DeviceInfo.m_strSerialNo) + "'";
            m_db.Execute(strUpdateData);
        }

        public static void UpdateDevicerct(string rct)
        {
            try
            {
                // Also keyed on the current device's serial. An exception is logged and not
                // rethrown.
                string strUpdateData = "update deviceinfo set rct = '" + SqlText(rct) + "' where serial= '" + SqlText(m_DeviceInfo.m_strSerialNo) + "'";
                m_db.Execute(strUpdateData);
            }
            catch(Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }
        public static void UpdateDevicerct1(string rct,string mac,string seril)
        {
            try
            {
                // All three arguments must be non-empty before anything runs, but only the serial
                // is used to choose the row.
                if (!string.IsNullOrEmpty(rct) && !string.IsNullOrEmpty(mac) && !string.IsNullOrEmpty(seril))
                {
                    string strUpdateData = "update deviceinfo set rct = '" + SqlText(rct) + "' where serial= '" + SqlText(seril) + "'";
                    m_db.Execute(strUpdateData);
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }
        #endregion

        public static List<string> Getrctformserial(string serial)
        {
            List<string> lstInfo = new List<string>();

            // Returns every matching rct instead of only the first, so a caller can see how many
            // rows share the serial.
            string strQuery = "select rct from deviceinfo where serial = '" + SqlText(serial) + "'";

            lstInfo = m_db.ExecuteQuery(strQuery);
            return lstInfo;
        }

        #region ShareAccoount

        private static void CreateShareAccountTable()
        {
            // One share-account row per user and device serial. The unique index created next
            // makes (username, seril) the key that insert or replace uses.
            string strCreateData = "create table usershareaccount("
                + "username varchar(64),seril varchar(32),telnumber varchar(64),are_code varchar(32)"
                + ",use_id varchar(64),account_id varchar(64),sessionid varchar(64),role varchar(64))";
            m_db.Execute(strCreateData);
            // Without this index InsertShareAccount would add duplicate rows instead of replacing
            // the existing one.
            strCreateData = "CREATE UNIQUE INDEX shareusernew_u ON usershareaccount(username, seril);";
            m_db.Execute(strCreateData);


        }
        /// <summary>
        /// 获取当前账号所属分享tel
        /// </summary>
        /// <param name="user"></param>
        /// <param name="seri"></param>
        /// <returns></returns>
        public static string GetShareTel(string user,string seri)
        {
            string tel = "";
            try
            {
                List<string> lstInfo = new List<string>();

                // The user and serial come in as arguments here, whereas the UpDate* methods use
                // the current device serial.
                string strQuery = "select telnumber from usershareaccount where  seril= '" + SqlText(seri) + "' and username= '" + SqlText(user) + "';";

                lstInfo = m_db.ExecuteQuery(strQuery);
                // Returns the first match, or an empty string when there is none or the query
                // throws.
                if(lstInfo.Count !=0)
                {
                    tel = lstInfo[0];
                }
            }
            catch(Exception)
            {

            }
            return tel;
        }
        public static string GetShareSessionId(string user, string seri)
        {
            string sessionid = "";
            try
            {
                List<string> lstInfo = new List<string>();

                // Same lookup as GetShareTel, for the sessionid column; it also returns an empty
                // string when there is no row.
                string strQuery = "select sessionid from usershareaccount where  seril= '" + SqlText(seri) + "' and username= '" + SqlText(user) + "';";

                lstInfo = m_db.ExecuteQuery(strQuery);
                if (lstInfo.Count != 0)
                {
                    sessionid = lstInfo[0];
                }
            }
            catch (Exception)
            {

            }
            return sessionid;
        }
        public static  bool UpDateSessionId(string sessionid,string username)
        {
            bool isOk = false;
            try
            {
                // Updates only the row for this user on the current device. It returns Execute's
                // result, or false when building or running the statement throws.
                string strUpdateData = "update usershareaccount set sessionid = '" + SqlText(sessionid)
                + "' where username = '" + SqlText(username) + "' and (seril ='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

                isOk = m_db.Execute(strUpdateData);
            }
            catch (Exception)
            {
                isOk = false;
            }
            return isOk;
        }
        public static bool UpDateTel(string number, string username)
        {
            bool isOk = false;
            try
            {
                // Same scoping and result as UpDateSessionId, for the phone number.
                string strUpdateData = "update usershareaccount set telnumber = '" + SqlText(number)
                + "' where username = '" + SqlText(username) + "' and (seril ='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

                isOk = m_db.Execute(strUpdateData);
            }
            catch (Exception)
            {
                isOk = false;
            }
            return isOk;
        }

        public static bool UpDateArea(string areacode, string username)
        {
            bool isOk = false;
            try
            {
                // Same scoping and result as UpDateSessionId, for are_code.
                string strUpdateData = "update usershareaccount set are_code = '" + SqlText(areacode)
                + "' where username = '" + SqlText(username) + "' and (seril ='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

                isOk = m_db.Execute(strUpdateData);
            }
            catch (Exception)
            {
                isOk = false;
            }
            return isOk;
        }
        public static void InsertShareAccount(string strUserName, string strSeri,string strTel,string  are_code,
            string use_id,string account_id,string seeion,string role)
        {
            // Because of the unique (username, seril) index, a second call for the same pair
            // replaces the whole row with these eight values. Any argument passed as null is
            // stored as an empty string.
            string strSql = "insert or replace into usershareaccount (username,seril,telnumber,are_code"
                + ",use_id,account_id,sessionid,role) values('" + SqlText(strUserName) + "','" + SqlText(strSeri) + "','"
                + SqlText(strTel) + "','" + SqlText(are_code) + "','" + SqlText(use_id) + "','"+ SqlText(account_id) + "','"+ SqlText(seeion) + "','"+SqlText(role)+"')";

            m_db.Execute(strSql);
        }

        public static string GetAreaCode(string user, string seri)
        {
            string areacode = "";
            try
            {
                List<string> lstInfo = new List<string>();

                // Returns the first are_code for the pair, or an empty string.
                string strQuery = "select are_code from usershareaccount where  seril= '" + SqlText(seri) + "' and username= '" + SqlText(user) + "';";

                lstInfo = m_db.ExecuteQuery(strQuery);
                if (lstInfo.Count != 0)
                {
                    areacode = lstInfo[0];
                }
            }
            catch (Exception)
            {

            }
            return areacode;
        }
        public static string GetRole(string user, string seri)
        {
            string role = "";
            try
            {
                List<string> lstInfo = new List<string>();

                // Returns the first role for the pair, or an empty string.
                string strQuery = "select role from usershareaccount where  seril= '" + SqlText(seri) + "' and username= '" + SqlText(user) + "';";

                lstInfo = m_db.ExecuteQuery(strQuery);
                if (lstInfo.Count != 0)
                {
                    role = lstInfo[0];
                }
            }
            catch (Exception)
            {

            }
            return role;
        }
        public static string GetAccountID(string user, string seri)
        {
            string useid = "";
            try
            {
                List<string> lstInfo = new List<string>();

                // Reads the use_id column, not account_id, and returns an empty string when there
                // is no match.
                string strQuery = "select use_id from usershareaccount where  seril= '" + SqlText(seri) + "' and username= '" + SqlText(user) + "';";

                lstInfo = m_db.ExecuteQuery(strQuery);
                if (lstInfo.Count != 0)
                {
                    useid = lstInfo[0];
                }
            }
            catch (Exception)
            {

            }
            return useid;
        }



        #endregion



        #region Accoount


        //username|passwd|remmberaccount|remmberpasswd
        private static void CreateAccountTable()
        {
            // Accounts are stored per user and device serial. The bool columns hold True or False
            // text written by the methods below.
            string strCreateData = "create table useraccountnew("
                + "username varchar(64),createtime varchar(64),passwd varchar(64),remmberaccount bool,remmberpasswd bool"
                + ",devicemac varchar(64),autologin bool,seril varchar(32) ,islock bool )";
            m_db.Execute(strCreateData);
            // The unique (username, seril) index is what makes insert or replace in
            // InsertNewAccount and SaveCurrentAccount replace a row instead of adding one.
            strCreateData = "CREATE UNIQUE INDEX usernew_u ON useraccountnew(username, seril);";
            m_db.Execute(strCreateData);
        }
        /// <summary>
        /// 自动登陆属性1.6.1版本添加以前的版本没有，升级用
        /// </summary>
        private static void CreateAutoLogin()
        {
            List<string> exist = new List<string>();
            // Checks whether the stored CREATE statement of useraccountnew mentions the column.
            // SQLite keeps that statement in sqlite_master and rewrites it after ALTER TABLE ADD,
            // so the check holds on later runs.
            string strCreateData = "select * from sqlite_master where name = 'useraccountnew' and sql like '%autologin%' ";
            exist = m_db.ExecuteQuery(strCreateData);
            // The column is added only when the text is missing, which lets this method run again
            // without an error from adding the same column twice.
            if (exist.Count == 0)
            {
                strCreateData = "alter table useraccountnew add autologin bool null";
                bool ret = m_db.Execute(strCreateData);
            }
            exist.Clear();

            // The same check then add repeats for seril and then islock, and each check stands on
            // its own.
            strCreateData = "select * from sqlite_master where name = 'useraccountnew' and sql like '%seril%' ";
            exist = m_db.ExecuteQuery(strCreateData);
            if (exist.Count == 0)
            {
                strCreateData = "alter table useraccountnew add seril varchar(32) ";
                bool ret = m_db.Execute(strCreateData);
            }
            exist.Clear();

            strCreateData = "select * from sqlite_master where name = 'useraccountnew' and sql like '%islock%' ";
            exist = m_db.ExecuteQuery(strCreateData);
            if (exist.Count == 0)
            {
                strCreateData = "alter table useraccountnew add islock bool null";
                bool ret = m_db.Execute(strCreateData);
            }
        }


        /// <summary>
        /// 自动备份属性1.6.1 seril;1.6.3 添加自动备份方式，升级用
        /// </summary>
        private static void AddSerilAutoback()
        {
            List<string> exist = new List<string>();

            // Adds seril to autobackup only when the table's CREATE text does not contain it. The
            // ALTER runs only when the query returns no rows.
            string strCreateData = "select * from sqlite_master where name = 'autobackup' and sql like '%seril%' ";
            exist = m_db.ExecuteQuery(strCreateData);
            if (exist.Count == 0)
            {
                strCreateData = "alter table autobackup add seril varchar(20) null";
                bool ret = m_db.Execute(strCreateData);
            }
        }
        private static void AddIslock()
        {
            List<string> exist = new List<string>();
            // Performs the same islock check as CreateAutoLogin; the check keeps it harmless when
            // both methods run.
            string strCreateData = "select * from sqlite_master where name = 'useraccountnew' and sql like '%islock%' ";
            exist = m_db.ExecuteQuery(strCreateData);
            if (exist.Count == 0)
            {
                strCreateData = "alter table useraccountnew add islock bool null";
                bool ret = m_db.Execute(strCreateData);
            }
        }
        /// <summary>
        /// 获取当前账号 是否加锁
        /// </summary>
        /// <param name="user"></param>
        /// <param name="seri"></param>
        /// <returns></returns>
        public static bool GetIsLock(string user, string seri)
        {
            bool islock = false;
            try
            {
                List<string> lstInfo = new List<string>();

                // Looks up the account by the serial passed in, not by the current device's
                // serial.
                string strQuery = "select islock from useraccountnew where  seril= '" + SqlText(seri) + "' and username= '" + SqlText(user) + "';";

                lstInfo = m_db.ExecuteQuery(strQuery);
                if (lstInfo.Count != 0)
                {
                    // A value that bool.Parse rejects, such as an empty field, throws and is
                    // caught, leaving islock false.
                    islock = bool.Parse(lstInfo[0]);
                }
            }
            catch (Exception)
            {

            }
            return islock;
        }
        /// <summary>
        /// 设置加锁
        /// </summary>
        /// <param name="islock"></param>
        /// <param name="username"></param>
        public static bool SetLockStatue(bool islock, string username)
        {
            bool isOk = false;
            try
            {
                // Written as the text True or False so that GetIsLock can parse it back. Only the
                // row for the current device's serial is changed.
                string strUpdateData = "update useraccountnew set islock = '" + islock.ToString()
                + "' where username = '" + SqlText(username) + "' and (seril ='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

                isOk = m_db.Execute(strUpdateData);
            }
            catch (Exception)
            {
                isOk = false;
            }
            return isOk;
        }
        #endregion
        
        #region lockdb
        private static void CreateLockDataTable()
        {
            // Creates a table of serial, user and an islock flag.
            string strCreateData = "create table lockinformation(serial varchar(64),user varchar(64),islock bool)";
            m_db.Execute(strCreateData);
        }

        #endregion

        #region filetransmit

        /// <summary>
        /// FileTransmit添加seril 升级用
        /// </summary>
        private static void AddSerilFiletransmit()
        {
            List<string> exist = new List<string>();
            // Adds seril to filetransmit only when the table's CREATE text does not contain it.
            string strCreateData = "select * from sqlite_master where name = 'filetransmit' and sql like '%seril%' ";
            exist = m_db.ExecuteQuery(strCreateData);
            if (exist.Count == 0)
            {
                strCreateData = "alter table filetransmit add seril varchar(20) null";
                bool ret = m_db.Execute(strCreateData);
            }
            exist.Clear();
        }
        /// <summary>
        /// 设备表添加加密字段rct
        /// </summary>
        private static void Adddeviceinforct()
        {
            List<string> exist = new List<string>();
            // Adds rct to deviceinfo only when it is absent. ISdeviceinfoSerial and the rct
            // updates need this column to exist.
            string strCreateData = "select * from sqlite_master where name = 'deviceinfo' and sql like '%rct%' ";
            exist = m_db.ExecuteQuery(strCreateData);
            if (exist.Count == 0)
            {
                strCreateData = "alter table deviceinfo add rct varchar(32) null";//1.6.1更新数据库
                bool re = m_db.Execute(strCreateData);
            }
            exist.Clear();
        }
        #endregion


        public static List<string> GetAllAccount()
        {
            List<string> lstInfo = new List<string>();

            // Lists every account saved for the current device, one '|'-joined row per account.
            string strQuery = "select * from useraccountnew where  seril= '" + SqlText(m_DeviceInfo.m_strSerialNo) + "';";
            lstInfo = m_db.ExecuteQuery(strQuery);

            return lstInfo;
        }

        public static void InsertNewAccount(string strUserName, string strPasswd, string autologin)
        {
            // remmberaccount and remmberpasswd are always written as True. Since REPLACE deletes
            // the old (username, seril) row first, columns not listed here, such as islock, are
            // reset to NULL in the new row.
            string strSql = "insert or replace into useraccountnew (username,createtime,passwd,remmberaccount,remmberpasswd,devicemac,autologin,seril) values('"
                + SqlText(strUserName) + "','"
                + WinApi.GetTimeStamp()
                + "','" + SqlText(strPasswd) + "','True','True','" + SqlText(m_DeviceInfo.m_strMAC.ToUpper()) + "','" + SqlText(autologin) + "','" + SqlText(m_DeviceInfo.m_strSerialNo) + "')";
            m_db.Execute(strSql);
        }

        public static void SaveCurrentAccount()
        {
            // Saves m_accountInfo for the current device. autologin is not in the column list, so
            // a replace also clears the autologin and islock of an existing row.
            string strSql = "insert or replace into useraccountnew (username,createtime,passwd,remmberaccount,remmberpasswd,devicemac,seril) values('"
            + SqlText(m_accountInfo.getUserName()) + "','"
            + WinApi.GetTimeStamp()
            + "','" + SqlText(m_accountInfo.getPasswd()) + "','True','True','" + SqlText(m_DeviceInfo.m_strMAC.ToUpper()) + "','" + SqlText(m_DeviceInfo.m_strSerialNo) + "')";
            m_db.Execute(strSql);
        }

        public static bool UpdateAccount(string strUserName, string strPasswd)
        {
            // Changes only the password for this user on the current device, and returns Execute's
            // result.
            string strUpdateData = "update useraccountnew set passwd = '" + SqlText(strPasswd)
                + "' where username = '" + SqlText(strUserName) + "' and (seril ='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

            return m_db.Execute(strUpdateData);
        }


        public static void RemeberPasswd(bool bRem = false)
        {
            try
            {
                // Acts on the signed-in user from m_accountInfo. Any exception is caught and
                // dropped, so the caller gets no sign of failure.
                string strUpdateData = "update useraccountnew set remmberpasswd = '" + bRem.ToString()
                    + "' where username = '" + SqlText(m_accountInfo.getUserName()) + "' and (seril ='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

                m_db.Execute(strUpdateData);
            }
            catch (Exception)
            {
            }

        }

        public static void RemeberAutoLogin(bool bRem = false)
        {
            try
            {
                // Same as RemeberPasswd, for the autologin flag.
                string strUpdateData = "update useraccountnew set autologin = '" + bRem.ToString()
                    + "' where username = '" + SqlText(m_accountInfo.getUserName()) + "' and (seril ='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

                m_db.Execute(strUpdateData);
            }
            catch (Exception)
            {
            }

        }
        #region createFileIndex

        private static void CreateFileIndexTable()
        {
            // filepath is the primary key, so each path can appear only once in the index table.
            string strSql = "create table filesindex(filepath varchar(256) primary key,createtime varchar(64),modifytime varchar(64),isdir bool,size long,user varchar(64))";
            m_db.Execute(strSql);
        }
        #endregion
        #region autoBackup

        private static void CreateAutoBackupTable()
        {
            // The unique index below makes (directory, user, seril) the identity of a backup
            // entry.
            string strSql = "create table autobackup(directory varchar(256),destpath varchar(256),laststarttime varchar(64),lastcomptime varchar(64),user varchar(64),devicemac varchar(64),seril varchar(20))";
            m_db.Execute(strSql);
            strSql = "CREATE UNIQUE INDEX autobackup_u ON autobackup(directory,user,seril);";
            m_db.Execute(strSql);
        }

        public static List<string> GetBackuptime(string strdirectory)
        {
            List<string> lstBulkupTime = new List<string>();

            // Filters by directory and the current serial but not by user, so the list holds one
            // entry for each user backing up that directory.
            string strSql = "select lastcomptime from autobackup where directory ='" + SqlText(strdirectory) + "' and (seril='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";
            lstBulkupTime = m_db.ExecuteQuery(strSql);

            return lstBulkupTime;
        }

        public static List<string> GetBackupDirectory()
        {
            List<string> lstBulkupInfo = new List<string>();

            // Each row is directory|destpath|laststarttime|lastcomptime, and
            // DeleteBackupDirectory(int) reads field 0 of it as the directory.
            string strSql = "select directory,destpath,laststarttime,lastcomptime from autobackup where user = '"
                + SqlText(m_accountInfo.getUserName()) + "' and (seril='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";
            lstBulkupInfo = m_db.ExecuteQuery(strSql);

            return lstBulkupInfo;
        }

        public static void InsertDirIntoBackupTable(string strDirectory, string strDest)
        {
            // Both times start at '0', and a replace on an existing entry resets them. The two
            // paths are escaped with Replace directly, so unlike SqlText a null path throws here.
            string strSql = "insert or replace into autobackup (directory,destpath,laststarttime,lastcomptime,user,devicemac,seril) values('"
               + strDirectory.Replace("'", "''") + "','"
               + strDest.Replace("'", "''")
               + "','0','0','" + SqlText(m_accountInfo.getUserName()) + "','"+ SqlText(m_DeviceInfo.m_strMAC.ToUpper()) + "','" + SqlText(m_DeviceInfo.m_strSerialNo) + "')";
            m_db.Execute(strSql);
        }

        public static void UpdateBackupStartTime(string strDir, string strTime)
        {
            // Matches on directory, the signed-in user and the current serial, the same three
            // columns as the unique index.
            string strUpdateData = "update autobackup set laststarttime = '" + SqlText(strTime)
                + "' where directory = '" + SqlText(strDir) + "' and user = '" + SqlText(m_accountInfo.getUserName()) + "' and (seril='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

            m_db.Execute(strUpdateData);
        }

        public static void UpdateBackupCompTime(string strDir, string strTime)
        {
            // Same row selection as UpdateBackupStartTime, for the completion time.
            string strUpdateData = "update autobackup set lastcomptime = '" + SqlText(strTime)
                + "' where directory = '" + SqlText(strDir) + "' and user = '" + SqlText(m_accountInfo.getUserName()) + "' and (seril='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

            m_db.Execute(strUpdateData);
        }

        public static void DeleteBackupDirectory(string strDir)
        {
            // Deletes only this user's entry for the directory on the current device.
            string strUpdateData = "delete from autobackup where directory = '" + SqlText(strDir)
                + "' and user = '" + SqlText(m_accountInfo.getUserName()) + "' and (seril='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

            m_db.Execute(strUpdateData);
        }

        public static void DeleteBackupDirectory(int nIdx)
        {
            // The index refers to the list GetBackupDirectory returns at this moment, so it must
            // be below that list's count. Only an empty list is handled.
            List<string> list = GetBackupDirectory();
            if (list.Count > 0)
            {
                // Field 0 of the '|'-joined row is the directory column.
                string[] strDirInfo = list[nIdx].Split(new char[] { '|' });
                if (strDirInfo.Length == 0)
                {
                    return;
                }

                string strUpdateData = "delete from autobackup where directory = '" + SqlText(strDirInfo[0])
                    + "' and user = '" + SqlText(m_accountInfo.getUserName()) + "' and (seril='" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";

                m_db.Execute(strUpdateData);
            }
        }
        #endregion

        #region FileTransmit
        private static void CreateFileTransmitTable()
        {
            // isupload and completed are stored as the text 1 or 0. orderidx holds a value that
            // falls as time passes, so sorting it ascending lists the newest transfers first.
            string strSql = "create table filetransmit(src_path varchar(256),dest_path varchar(256),isupload varchar(8),completed varchar(8),length long,timestamp varchar(32),user varchar(64),devicemac varchar(64),orderidx uint,seril varchar(20))";
            m_db.Execute(strSql);
            // A transfer is identified by its paths, user, MAC and serial, so re-adding the same
            // one replaces its row and resets completed to 0.
            strSql = "CREATE UNIQUE INDEX filetransmit_u ON filetransmit(src_path,dest_path,user, devicemac,seril);";
            m_db.Execute(strSql);
        }

        public static void InsertFileTransmitItem(string strSrcPath, string strDestPath, bool bUpload, long nLength)
        {
            string bUploadStr = "";
            if (bUpload)
            {
                bUploadStr = "1";
            }
            else
            {
                bUploadStr = "0";
            }

            // Seconds since the Unix epoch in UTC, which Convert.ToInt64 rounds to a whole number.
            string strTimeStamp = Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();

            uint tmpOrderIdx = 0;
            try
            {
                // uint.Parse throws when the seconds value is outside the uint range. The catch
                // logs it and leaves tmpOrderIdx at 0.
                tmpOrderIdx = uint.Parse(strTimeStamp);
            }
            catch (Exception e)
            {
                // The file line number comes from debug symbols and reads 0 when none are loaded.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + (new StackTrace(new StackFrame(true))).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }

            // Inverts the timestamp so newer items sort lower: at 1,700,000,000 seconds, orderidx
            // is 4,294,967,295 − 1,700,000,000 = 2,594,967,295. After a parse failure it is
            // 4,294,967,295, which sorts last.
            tmpOrderIdx = UInt32.MaxValue - tmpOrderIdx;

            // length, timestamp and orderidx are inserted as unquoted numbers, and the text
            // columns are quoted and escaped.
            string strSql = "insert or replace into filetransmit (src_path,dest_path,isupload,completed,length,timestamp,user,devicemac,orderidx,seril) values ('" + SqlText(strSrcPath) + "','" + SqlText(strDestPath) + "','" + bUploadStr + "','0'," + nLength + "," + strTimeStamp + ",'" + SqlText(m_accountInfo.getUserName()) + "','" + SqlText(m_DeviceInfo.m_strMAC.ToUpper()) + "'," + tmpOrderIdx + ",'" + SqlText(m_DeviceInfo.m_strSerialNo) + "');";
            m_db.Execute(strSql);
        }
        #endregion


    }
}
