/*
 * Represents a file on the local disk. Its creation time, modification time and size are read when
 * it is constructed, and an MD5 digest of its content is computed on demand. It also keeps two
 * flags that callers set.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace SoldeMex
{
    public class LocalFile : baseFile
    {
        bool m_bLoadFileInfo = false;   // 是否已经成功加载文件的信息
        bool m_bInUse = false;  // 文件是否正在传输
        bool m_bdispos = false;
        public LocalFile(string strFilePath)
        {
            // Only an existing regular file is loaded. A missing path or a folder leaves the path
            // unset, the size at -1 and the loaded flag false. Any exception, such as a timestamp
            // that long.Parse rejects, is swallowed and also leaves the flag false.
            try
            {
                if (System.IO.File.Exists(strFilePath))
                {
                    FileInfo info = new FileInfo(strFilePath);
                    string strTime = string.Empty;
                    try
                    {
                        strTime = WinApi.GetTimeStamp(info.CreationTime);
                    }
                    catch(Exception)
                    {
                        // If the creation time cannot be converted, the current time is used
                        // instead.
                        strTime = WinApi.GetTimeStamp();
                    }
                    if (!string.IsNullOrEmpty(strTime))
                    {
                        SetFileCTime(long.Parse(strTime));
                    }
                    strTime = WinApi.GetTimeStamp(info.LastWriteTime);
                    if (!string.IsNullOrEmpty(strTime))
                    {
                        SetFileMTime(long.Parse(strTime));
                    }
                    SetFileSize(info.Length);
                    SetDirectory(false);
                    SetFilePath(strFilePath);
                    m_bLocal = true;
                    m_bLoadFileInfo = true;
                }
            }
            catch
            {
            }
        }
        public void SetInUse(bool bUse)
        {
            m_bInUse = bUse;
        }
        public bool IsInUse()
        {
            return m_bInUse;
        }
        public void SetIndispos(bool bUse)
        {
            m_bdispos = bUse;
        }
        public bool IsIndispos()
        {
            return m_bdispos;
        }
        /// <summary>
        /// Returns the loaded flag, which is true only when the constructor read the file's info.
        /// </summary>
        public bool Invaild()
        {
            return m_bLoadFileInfo;
        }
        public string GetMD5()
        {
            string retString = string.Empty;
            try
            {
                FileStream file = new FileStream(FileFullPath(), FileMode.Open, FileAccess.Read, FileShare.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                retString = "";
                // Each of the 16 digest bytes becomes two lowercase hex digits, giving a
                // 32-character string. On any failure the result stays empty and the error is
                // logged.
                for (int i = 0; i < retVal.Length; i++)
                {
                    retString += string.Format("{0:x2}", retVal[i]);
                }
                retString = retString.ToLower();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "Open File Exception: " + ex.Message, false, "business");
            }
            return retString;
        }
    }
}
