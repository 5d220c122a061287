/*
 * Restores one recycle-bin entry with a single GET request and reads the response line by line
 * until one carries a "code" that parses. Code 0 queues a FILE_RECOVERY success message, and any
 * parsed code removes the local record and the buffered recycle entry through ParseDelete.
 * DataInfoManager.isRecyRecoverTask is set while the response is read and cleared at the end, and
 * the status is DONE when FileTaskRun returns normally.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Reflection;
using System.Diagnostics;
using ParseManage;
using WebRequestAPP;

namespace SoldeMex
{
    /// <summary>
    /// 还原回收站文件任务
    /// </summary>
    class FileRecoveryTask : FileTask
    {

        /// <summary>
        /// Recycle path, used for the recovery URL and, with "%2f" decoded, for the buffered
        /// recycle entry.
        /// </summary>
        private string recyclepath;
        /// <summary>
        /// Local record passed to DeleteFileItem when the entry is removed.
        /// </summary>
        private System.Tuple<string, long> PathAndTime;
        /// <summary>
        /// Data source given by the collection, used when the local record is deleted.
        /// </summary>
        private ActiveDataSource firstSource;
        /// <summary>
        /// 返回码
        /// </summary>
        private int nRetValue = -1;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="nID">任务ID</param>
        /// <param name="strFilePath">路径</param>
        /// <returns>true成功，false失败</returns>
        public bool InitFile(int nID,string recclefile, System.Tuple<string, long> pathandtime, ActiveDataSource asource)
        {
            // Rejects an empty path or a null record without changing any field. On success it
            // also clears the shared isRecyRecoverTask flag.
            if (string.IsNullOrEmpty(recclefile) || null == pathandtime)
            {
                return false;
            }

            m_nTaskID = nID;
            recyclepath = recclefile;
            PathAndTime = pathandtime;
            firstSource = asource;
            m_taskStatus = FileTask.TaskStatus.TASK_INIT;
            DataInfoManager.isRecyRecoverTask = false;
            return true;
        }
        
        /// <summary>
        /// 错误码
        /// </summary>
        /// <returns>包含错误码</returns>
        public int Geterrorcode()
        {
            // -1 until a code is parsed from the response.
            return nRetValue;
        }
        /// <summary>
        /// 删除本地数据库中文件
        /// </summary>
        /// <param name="strInfo">解析得到的路径信息</param>
        /// <returns>0解析成功，其他失败</returns>
        public static int ParseDelete(string strInfo, System.Tuple<string, long> pathandtime, ActiveDataSource s)
        {
            // Returns -1 with nothing deleted when the path is empty or the record is null;
            // otherwise it returns 0 after both deletions.
            if (string.IsNullOrEmpty(strInfo) || pathandtime == null)
            {
                return -1;
            }
            // For example "dir%2fa.txt" becomes "dir\a.txt" for the buffered recycle entry.
            strInfo = strInfo.Replace("%2f", "\\");
            string fileName = "";
            // Passes an empty file name, so the only item details given are the path-and-time
            // record and the source.
            DataInfoManager.DeleteFileItem(fileName,pathandtime,s);
            DataInfoManager.DeleteFileFromBufferRecy(strInfo);

            return 0;
        }
        /// <summary>
        /// 执行下载任务
        /// </summary>
        public override void FileTaskRun()
        {
            m_taskStatus = FileTask.TaskStatus.TASK_RUNNING;
            m_WebRequest = null;
            HttpWebResponse response = null;
            STR_URL strUrl = RequestManager.MakeFileRecoveryTaskUrl(recyclepath);
            
            HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(1),false,false);
            try
            {
                if (null == m_WebRequest)
                {
                    // Without a request the task ends as DONE with the code still -1, which the
                    // collection counts as a failure.
                    m_taskStatus = FileTask.TaskStatus.TASK_DONE;
                    return;
                }

                //增加设置头
                m_WebRequest.Method = "GET";
                m_WebRequest.AllowWriteStreamBuffering = false;
                // A 3 s timeout; a timeout lands in the catch below and ends the task the same
                // way.
                m_WebRequest.Timeout = 3000;

                response = m_WebRequest.GetResponse() as HttpWebResponse;
                m_HttpStream = response.GetResponseStream();
            }
            catch (System.Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName +
                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name +
                    " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "+e.Message, false, "business");
                // Marking DONE here skips the read loop, and the code stays -1.
                m_taskStatus = FileTask.TaskStatus.TASK_DONE;
            }
            // The shared flag is raised only when a response stream was obtained.
            if (m_taskStatus != FileTask.TaskStatus.TASK_DONE && m_taskStatus != FileTask.TaskStatus.TASK_BREAK)
            {
                DataInfoManager.isRecyRecoverTask = true;
            }
            else
            {
                DataInfoManager.isRecyRecoverTask = false;
            }
            StreamReader streamRead = null;
            while (m_taskStatus != FileTask.TaskStatus.TASK_DONE && m_taskStatus != FileTask.TaskStatus.TASK_BREAK)
            {
                if (null == streamRead)
                {
                    streamRead = new StreamReader(m_HttpStream);
                }
                string readStr = "";
                try
                {
                    readStr = streamRead.ReadLine();
                }
                catch (System.Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName +
                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name +
                    " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "+e.Message, false, "business");
                    break; 
                }
                
                // The end of the stream stops reading with no code, while an empty line is skipped
                // and the next one read.
                if (null == readStr)
                {
                    break;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "还原结果" + readStr, false, "business");
                if (!string.IsNullOrEmpty(readStr))
                {
                    string retValue = ParseManager.ParseKeyValue("code", readStr, false);
                    try
                    {
                        // A line without "code" makes int.Parse throw; the catch logs it and
                        // continues with the next line.
                        nRetValue = int.Parse(retValue);
                        if (0 == nRetValue)
                        {
                            MSG msg = new MSG();
                            msg.cmdType = CmdType.FILE;
                            msg.paramType = PARAM_TYPE.ACTION;
                            msg.actionType = ACTION_TYPE.FILE_RECOVERY;
                            msg.errCode = ERR_CODE.OPERATION_SUCCESS;
                            msg.from = ACTION_FROM.FROM_DEFAULT;
                            try
                            {
                                System.Tuple<string, long> t = this.PathAndTime;
                            }
                            catch (System.Exception)
                            {
                            }
                            MessageManager.AddMsg(msg);
                            ParseDelete(recyclepath, PathAndTime, firstSource);
                        }
                        else
                        {
                            // A non-zero code still removes the local record, and nRetValue keeps
                            // that code, so the collection counts a failure.
                            ParseDelete(recyclepath, PathAndTime,firstSource);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "还原失败" + readStr, false, "business");
                        }
                    }
                    catch(System.Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                            MethodBase.GetCurrentMethod().DeclaringType.FullName +
                            "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name +
                            " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : nRetValue异常：" + e.Message, false, "business");
                        continue;
                    }
                    // Reading stops after the first line whose code parses.
                    break;
                }
            }
            if (response != null)
            {
                response.Close();
            }
            // Every normal path clears the flag and sets DONE here.
            DataInfoManager.isRecyRecoverTask = false;
            m_taskStatus = FileTask.TaskStatus.TASK_DONE;
        }
    }
}
