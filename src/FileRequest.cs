using System;
using System.Collections.Generic;
using System.Linq;


namespace SoldeMex
{
    public class FileRequest
    {
        /// <summary>
        /// The epoch start in UTC. GetTimeStamp converts a local DateTime to UTC before
        /// subtracting, so it gives seconds since the epoch. For example, one hour past it gives 3600.
        /// </summary>
        private static DateTime m_timeStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Holds the last numeric "code" seen by FileIsExisted or VideoFileIsExisted. It is static
        /// and shared by every caller.
        /// </summary>
        private static int m_nLastCode = 0;
        public static long GetTimeStamp(DateTime tm)
        {
            TimeSpan ts = tm.ToUniversalTime() - m_timeStart;
            // The cast drops fractional seconds.
            return (long)ts.TotalSeconds;
        }

        public static int GetLastCode()
        {
            return m_nLastCode;
        }

        /*
        远程方法：GetFileInfo
        参数 （path）:文件指定路径
        返回值：
        {
            "file": {
                "name": "C1.PNG",
                "time": "2014-06-16 10:51:22",	//创建时间
                "mtime": "2014-06-16 10:51:22",	//修改时间
                "mode": 1,						//文件属性
                "size": 52565,						//文件大小
                "path": "/mnt/user/C1.PNG",			//文件路径
                "ischild": 0						//目录是否有自文件
            }
        }
         */

        public static long GetFileSize(string strFile,bool bDir=false)
        {
            long nSize = 0;
            if (string.IsNullOrEmpty(strFile))
            {
                return nSize;
            }
            STR_URL strUrl;
            // For folders, the directory-count request is used, and its "total_size" supplies the
            // value.
            if (bDir)
            {
                strUrl = RequestManager.MakeDirCountUrl(strFile);
            }
            else
            {
                strUrl = RequestManager.MakeGetFileInfoUrl(strFile);
            }
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));            
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取文件长度" +strInfo, false, "business");
            if (null != strInfo)
            {
                // This is a flat parse, not a JSON parser. Quotes, braces, brackets and spaces are
                // stripped and the rest is split on ',' and ':'. A value containing either
                // separator is cut apart.
                strInfo = strInfo.Replace("\"", "");
                strInfo = strInfo.Replace("{", "");
                strInfo = strInfo.Replace("}", "");
                strInfo = strInfo.Replace(@" ", "");
                strInfo = strInfo.Replace("]", "");
                strInfo = strInfo.Replace("[", "");

                // The first "size" or "total_size" found wins. For example,
                // {"file":{"size":52565}} becomes "file:size:52565", and the second part "size" is
                // read as the key.
                string[] lines = strInfo.Split(new Char[] { ',' });
                foreach (var line in lines)
                {
                    string[] sLine = line.Split(new Char[] { ':' });
                    if (sLine.Length < 2)
                    {
                        continue;

                    }
                    if (sLine[0] == "size"||sLine[0]=="total_size")
                    {
                        nSize = (Int64)Double.Parse(sLine[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    }
                    else if (sLine[0] == "code" && sLine[1] == "-2005")
                    {
                        nSize = -1;
                        break;
                    }
                }
                
            }
            return nSize;
        }


        /// <summary>
        /// Same parse as GetFileSize, but a missing reply returns -2. This separates "no answer"
        /// (-2) from "not found" (-1) and "no size key" (0).
        /// </summary>
        public static long GetFileSizetemp(string strFile, bool bDir = false)
        {
            long nSize = 0;
            if (string.IsNullOrEmpty(strFile))
            {
                return nSize;
            }
            STR_URL strUrl;
            if (bDir)
            {
                strUrl = RequestManager.MakeDirCountUrl(strFile);
            }
            else
            {
                strUrl = RequestManager.MakeGetFileInfoUrl(strFile);
            }
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if (null != strInfo)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取文件长度" + strInfo, false, "business");
                strInfo = strInfo.Replace("\"", "");
                strInfo = strInfo.Replace("{", "");
                strInfo = strInfo.Replace("}", "");
                strInfo = strInfo.Replace(@" ", "");
                strInfo = strInfo.Replace("]", "");
                strInfo = strInfo.Replace("[", "");

                string[] lines = strInfo.Split(new Char[] { ',' });
                foreach (var line in lines)
                {
                    string[] sLine = line.Split(new Char[] { ':' });
                    if (sLine.Length < 2)
                    {
                        continue;

                    }
                    if (sLine[0] == "size" || sLine[0] == "total_size")
                    {
                        nSize = (Int64)Double.Parse(sLine[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    }
                    else if (sLine[0] == "code" && sLine[1] == "-2005")
                    {
                        //文件不存在
                        nSize = -1;
                        break;
                    }
                }

            }
            else
            {
                nSize = -2;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取文件长度失败", false, "business");
            }
            return nSize;
        }
        /// <summary>
        /// Returns 0 for an empty path, no reply, or no "mtime" key. The value must be numeric,
        /// since Int64.Parse throws otherwise and nothing here catches it.
        /// </summary>
        public static long GetFileMTime(string strFile)
        {
            long nSize = 0;
            if (string.IsNullOrEmpty(strFile))
            {
                return nSize;
            }
            STR_URL strUrl = RequestManager.MakeGetFileInfoUrl(strFile);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if(string.IsNullOrEmpty(strInfo))
            {
                return nSize;
            }
            strInfo = strInfo.Replace("\"", "");
            strInfo = strInfo.Replace("{", "");
            strInfo = strInfo.Replace("}", "");
            strInfo = strInfo.Replace(@" ", "");
            strInfo = strInfo.Replace("]", "");
            strInfo = strInfo.Replace("[", "");

            string[] lines = strInfo.Split(new Char[] { ',' });
            foreach (var line in lines)
            {
                string[] sLine = line.Split(new Char[] { ':' });
                if (sLine.Length < 2)
                {
                    continue;

                }
                if (sLine[0] == "mtime")
                {
                    nSize = Int64.Parse(sLine[1]);
                    break;
                }
            }

           
            return nSize;
        }
        public static baseFile GetFileItem(string strFile)
        {
            try
            {
                baseFile pBaseFile;
                long nSize = 0;
                long nCTime=0;
                long nMTime = 0;
                int nInfo = 0;
                if (string.IsNullOrEmpty(strFile))
                {
                    return null;
                }
                STR_URL strUrl = RequestManager.MakeGetFileInfoUrl(strFile);
                string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
                if (string.IsNullOrEmpty(strInfo))
                {
                    return null;
                }
                strInfo = strInfo.Replace("\"", "");
                strInfo = strInfo.Replace("{", "");
                strInfo = strInfo.Replace("}", "");
                strInfo = strInfo.Replace(@" ", "");
                strInfo = strInfo.Replace("]", "");
                strInfo = strInfo.Replace("[", "");

                string[] lines = strInfo.Split(new Char[] { ',' });
                // There is no early break, so when a key repeats, the last occurrence wins.
                foreach (var line in lines)
                {
                    string[] sLine = line.Split(new Char[] { ':' });
                    if (sLine.Length < 2)
                    {
                        continue;

                    }
                    if (sLine[0] == "mtime")
                    {
                        nMTime = Int64.Parse(sLine[1]);
                    }
                    else if (sLine[0] == "size" || sLine[0] == "total_size")
                    {
                        nSize = Int64.Parse(sLine[1]);
                    }
                    else if (sLine[0] == "ctime")
                    {
                        nCTime = Int64.Parse(sLine[1]);
                    }
                    else if (sLine[0] == "isdir")
                    {
                        nInfo = Int32.Parse(sLine[1]);
                    }
                }
                // A missing or zero "ctime" is treated as not found and returns null.
                if (nCTime != 0)
                {
                    


                    // Always builds a RemoteDirectory, then sets the directory flag from "isdir".
                    // A plain file is therefore a RemoteDirectory whose flag is false.
                    pBaseFile = FileFactory.Instance().CreateRemoteDirectory(strFile,nCTime,nMTime,nSize);
                    if (nInfo == 0)
                    {
                        //文件
                       pBaseFile.SetDirectory(false);
                    }
                    else
                    {
                        //文件夹
                        pBaseFile.SetDirectory(true);

                    }
                    return pBaseFile;

                }
                return null;
            }
            catch(Exception e)
            {
                // Any parse or request exception is logged and turned into null.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(),false,"business");
                return null;
            }
        }
        /*
     远程方法：CreateDir
     参数 (path):目录的全路径 + &type=dir&isdir=1； ----如： http://localhost/cgi-bin/api/data/fenlei8/test1&type=dir&isdir=1
     返回值：	{
                 "path": "/mnt/user/fenlei8/test1"  //创建目录路径
               }
      */
        public static bool CreateDirectory(string strDir)
        {
            bool bRet = false;
            if(string.IsNullOrEmpty(strDir))
            {
                return bRet;
            }

            STR_URL strUrl = RequestManager.MakeCreateDirUrl(strDir);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if (string.IsNullOrEmpty(strInfo))
            {
                return bRet;
            }
            // Success means the reply contains "path" anywhere. Its value is not checked.
            if (strInfo.Contains("path"))
            {
                bRet=true;
            }
            return bRet;
        }


        /// <summary>
        /// Returns true only when the server reports the same path that was asked for. When it
        /// reports another path, that path is written to createDir and the result is false. With no
        /// usable path, createDir is left unchanged.
        /// </summary>
        public static bool CreateAutoDirectory(string strdir, ref string createDir)
        {
            bool bRet = false;
            if (string.IsNullOrEmpty(strdir))
            {
                return bRet;
            }

            STR_URL strUrl = RequestManager.MakeCreateDirUrl(strdir);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if (string.IsNullOrEmpty(strInfo))
            {
                return bRet;
            }
            if (strInfo.Contains("path"))
            {
                string newdir = ParseManage.ParseManager.ParseKeyValue("path", strInfo, true);
                if (!string.IsNullOrEmpty(newdir))
                {
                    // JSON-escaped "\/" is turned into "%2f" so the path compares against the
                    // encoded request. For example, a reply of "a\/c" becomes "a%2fc".
                    newdir = newdir.Replace("\\/", "%2f");
                    if (newdir == strdir)
                    {
                        bRet = true;
                    }
                    else
                    {
                        createDir = newdir;
                        bRet = false;
                    }
                }
                
            }
            return bRet;
        }

        /*
         远程方法：GetDirList
         参数：（flag）：Left_Clould_Disk_List_Flag,   （path）：文件目录的完整路径on_sum=1 获取目录的容量信息和目录数（不支持缩略图信息via=ffmpeg&fd=2）
         示例URL：http://192.168.1.130/cgi-bin/api/data?flag=Left_Clould_Disk_List_Flag&path=fenlei8/tstWeb&on_sum=1&via=ffmpeg&fd=2
         返回值为：
         {
          "file_count": 3,
          "total_size": 557464		//已上传容量
         }
         */
        public static long GetDirectoryLength(string strDir)
        {
            // Reads only "total_size" from the directory info. An empty path or empty reply gives
            // 0.
            long nSize = 0;
            if (string.IsNullOrEmpty(strDir))
            {
                return nSize;
            }
            STR_URL strUrl = RequestManager.MakeGetDirInfoUrl(strDir);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if (string.IsNullOrEmpty(strInfo))
            {
                return nSize;
            }
            strInfo = strInfo.Replace("\"", "");
            strInfo = strInfo.Replace("{", "");
            strInfo = strInfo.Replace("}", "");
            strInfo = strInfo.Replace(@" ", "");
            strInfo = strInfo.Replace("]", "");
            strInfo = strInfo.Replace("[", "");

            string[] lines = strInfo.Split(new Char[] { ',' });
            foreach (var line in lines)
            {
                string[] sLine = line.Split(new Char[] { ':' });
                if (sLine.Length < 2)
                {
                    continue;

                }
                if (sLine[0] == "total_size")
                {
                    nSize = (Int64)Double.Parse(sLine[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                }
            }
            return nSize;
        }
        /*
         远程方法：GetDirList
         参数：（flag）：Left_Clould_Disk_List_Flag,   （path）：文件目录的完整路径on_sum=1 获取目录的容量信息和目录数（不支持缩略图信息via=ffmpeg&fd=2）
         示例URL：http://192.168.1.130/cgi-bin/api/data?flag=Left_Clould_Disk_List_Flag&path=fenlei8/tstWeb&on_sum=1&via=ffmpeg&fd=2
         返回值为：
         {
          "file_count": 3,
          "total_size": 557464		//已上传容量
         }
         file_count : 0表示空文件夹
         */
        public static int GetDirectoryFileCount(string strDir)
        {
            // A count of 0 covers both an empty folder and a reply without "file_count".
            int nSize = 0;

            if (string.IsNullOrEmpty(strDir))
            {
                return nSize;
            }
            STR_URL strUrl =  RequestManager.MakeGetDirInfoUrl(strDir);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            string strLine = ParseManage.ParseManager.ParseKeyValue("file_count", strInfo);
            if (!string.IsNullOrEmpty(strLine))
            {
                nSize = Int32.Parse(strLine);
            }
            return nSize;
        }
        /*
远程方法：GetFileInfo
参数 （path）:文件指定路径
返回值：
{
    "file": {
        "name": "C1.PNG",
        "time": "2014-06-16 10:51:22",	//创建时间
        "mtime": "2014-06-16 10:51:22",	//修改时间
        "mode": 1,						//文件属性
        "size": 52565,						//文件大小
        "path": "/mnt/user/C1.PNG",			//文件路径
        "ischild": 0						//目录是否有自文件
    }
}
 记录了请求最近一次服务器返回码
 */
        public static bool FileIsExisted(string strFile)
        {
            // Returns true when the reply has no "code" or has code "0". Any other code, or no
            // reply at all, returns false.
            bool bRet = false;

            if(string.IsNullOrEmpty(strFile))
            {
                return bRet;
            }

            STR_URL strUrl = RequestManager.MakeGetFileInfoUrl(strFile);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if (null != strInfo)
            {
                string strLine1 = ParseManage.ParseManager.ParseKeyValue("code", strInfo);
                if (null == strLine1 || "0" == strLine1)
                {
                    bRet = true;
                }

                if (!string.IsNullOrEmpty(strLine1))
                {
                    try
                    {
                        // A non-numeric code leaves the previous m_nLastCode in place.
                        m_nLastCode = Int32.Parse(strLine1);
                    }
                    catch(Exception)
                    {

                    }
                    
                }

            }

            return bRet;
        }

        public static bool VideoFileIsExisted(string strFile)
        {
            bool bRet = false;

            if (string.IsNullOrEmpty(strFile))
            {
                return bRet;
            }

            STR_URL strUrl = RequestManager.MakeGetFileInfoUrl(strFile);
            // Unlike FileIsExisted, a null reply here counts as existing.
            string strInfo = WebRequestAPP.HttpUtility.RequestGetVideo(strUrl.GetUrl(0), false, 3000);
            if (null != strInfo)
            {
                string strLine1 = ParseManage.ParseManager.ParseKeyValue("code", strInfo);
                if (null == strLine1 || "0" == strLine1)
                {
                    bRet = true;
                }

                if (!string.IsNullOrEmpty(strLine1))
                {
                    try
                    {
                        m_nLastCode = Int32.Parse(strLine1);
                    }
                    catch (Exception)
                    {

                    }

                }

            }
            else
            {
                bRet = true;
            }

            return bRet;
        }

        /*
        远程方法：Rename
        参数：（path）：指定原文件路径的目录（含文件名）
        （newname）：新文件路径的目录（含文件名）
        */
        public static bool RenameFile(string strFullPathOldName, string strFullPathNewName)
        {
            bool bRet = false;

            if(string.IsNullOrEmpty(strFullPathOldName)||string.IsNullOrEmpty(strFullPathNewName))
            {
                return bRet;
            }

            STR_URL strUrl = RequestManager.MakeRenameFileUrl(strFullPathOldName, strFullPathNewName);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if (null != strInfo)
            {
                // Any reply that does not contain "-2009" anywhere counts as success. A null reply
                // counts as failure.
                if (!strInfo.Contains("-2009"))
                {
                    bRet = true;
                }
            }
            return bRet;
        }
        /*
        远程方法：Delete
        参数：(path)：文件或文件夹的全路径
        返回值：删除成功返回 {"path": "/tstWeb/2.PNG"}
        */
        public static bool DeleteFileOrDir(string strPath)
        {
            bool bRet = false;

            if (string.IsNullOrEmpty(strPath))
            {
                return bRet;
            }

            STR_URL strUrl = RequestManager.MakeDeleteFileUrl(strPath);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if (null != strInfo)
            {
                // Same rule as RenameFile: success unless the reply contains "-2009", and failure
                // on a null reply.
                if (!strInfo.Contains("-2009"))
                {
                    bRet = true;
                }
                
            }

            return bRet;
        }
        /// <summary>
        ///  文件列表
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static List<baseFile> GetFileList(string strPath)
        {
            List<baseFile> pliFileList = new List<baseFile>();
            // Null means no path or no reply. An empty list means the reply was parsed but
            // produced no entries.
            if(string.IsNullOrEmpty(strPath))
            {
                return null;
            }
            STR_URL strUrl = RequestManager.MakeGetFileListUrl(strPath);
            string strInfo = WebRequestAPP.HttpUtility.RequestGet(strUrl.GetUrl(0));
            if (string.IsNullOrEmpty(strInfo))
            {
                return null;
            }

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取下载文件列表信息：" + strInfo, false, "business");

            ParseManage.ParseManager.ParseFileList(strInfo, ACTION_FROM.FROM_NONE, pliFileList);

            return pliFileList;
        }
    };

}
