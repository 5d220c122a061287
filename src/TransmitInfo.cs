/*
 * Keeps a queue of upload and download transfers as a linked list in insertion order, plus three
 * dictionaries that index the same entries by source path, by destination path and by a combined
 * "src|dest" key. AddFile appends to the list and fills each index only when its key is still
 * free, so on a clash the earliest added file stays indexed. The delete methods take an entry out
 * of the list and then drop its keys from all three indexes. Queries walk the list and sort each
 * entry by testing whether it is an UploadFile or a DownloadFile. The class takes no locks around
 * this shared state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace SoldeMex
{
    /// <summary>
    /// 传输队列列表操作
    /// </summary>
    public class TransmitInfo
    {
        /// <summary>
        /// 增加传输单个新文件
        /// </summary>
        /// <param name="newFile">新文件信息baseFile</param>
        public void AddFile(baseFile newFile)
        {
            // Any exception from the steps below is caught, logged with class, method and line,
            // and then swallowed. A failed add can therefore leave partial state, such as a list
            // entry without its index entries, and the caller gets no error.
            try
            {
                // IsLocalFile picks the direction: true is treated as an upload and anything else
                // as a download. Each side checks its own cancel flag.
                if (newFile.IsLocalFile())//上传
                {
                    // When DataInfoManager's upload cancel flag is set, the file is dropped
                    // silently: it is neither queued nor indexed.
                    if (DataInfoManager.GetUpCancelTransmitFile())//中断传输
                    {
                        return;
                    }
                    // Once past the cancel check the list is always appended to. The same object,
                    // or a second file with identical paths, gets its own list entry even though
                    // the indexes below keep only the first.
                    m_listTransmitFile.AddLast(newFile);//加入链表

                    // If this cast fails, the file stays in the list but can only be found by list
                    // walks, never through the three dictionaries.
                    UploadFile newUpFile = newFile as UploadFile;
                    if (newUpFile != null)
                    {
                        // The combined key joins source and destination with a pipe, so source
                        // "a.txt" and destination "b%2fa.txt" give "a.txt|b%2fa.txt". DeleteFile
                        // and the other delete methods build the same shape, so the format must
                        // stay in step everywhere.
                        string strFullKey = newUpFile.GetSrcPath() + "|" + newUpFile.GetDestPath();
                        // ContainsKey guards each Add because Dictionary.Add throws on a duplicate
                        // key. With the guard, a later file that shares the key leaves the earlier
                        // mapping in place.
                        if (!m_TransMapOfSrcAndDest.ContainsKey(strFullKey))//增加字典，加速查找
                        {
                            m_TransMapOfSrcAndDest.Add(strFullKey, newFile);
                        }
                        if (!m_TransMapOfSrcPath.ContainsKey(newUpFile.GetSrcPath()))//增加字典，加速查找
                        {
                            m_TransMapOfSrcPath.Add(newUpFile.GetSrcPath(), newFile);
                        }
                        if (!m_TransMapOfDestPath.ContainsKey(newUpFile.GetDestPath()))//增加字典，加速查找
                        {
                            m_TransMapOfDestPath.Add(newUpFile.GetDestPath(), newFile);
                        }
                    }
                }
                else//下载
                {
                    // Download counterpart of the upload cancel check, driven by the separate
                    // download flag.
                    if (DataInfoManager.GetDownCancelTransmitFile())//中断传输
                    {
                        return;
                    }
                    m_listTransmitFile.AddLast(newFile);//加入链表

                    // Indexing mirrors the upload branch, using DownloadFile's source and
                    // destination paths.
                    DownloadFile newDnFile = newFile as DownloadFile;
                    if (newDnFile != null)
                    {
                        string strFullKey = newDnFile.GetSrcPath() + "|" + newDnFile.GetDestPath();
                        if (!m_TransMapOfSrcAndDest.ContainsKey(strFullKey))//增加字典，加速查找
                        {
                            m_TransMapOfSrcAndDest.Add(strFullKey, newFile);
                        }
                        if (!m_TransMapOfSrcPath.ContainsKey(newDnFile.GetSrcPath()))//增加字典，加速查找
                        {
                            m_TransMapOfSrcPath.Add(newDnFile.GetSrcPath(), newFile);
                        }
                        if (!m_TransMapOfDestPath.ContainsKey(newDnFile.GetDestPath()))//增加字典，加速查找
                        {
                            m_TransMapOfDestPath.Add(newDnFile.GetDestPath(), newFile);
                        }
                    }
                }
            }
            catch (Exception systemEx)
            {
                // The line number comes from a StackFrame created with file info. It is only
                // meaningful when debug symbols are available; otherwise GetFileLineNumber yields
                // 0.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + systemEx.Message, false, "business");

            }
        }

        /// <summary>
        /// 获取传输队列srcfile+destfile-》baseFilte
        /// </summary>
        /// <returns>Dictionary<string, baseFile></returns>
        public Dictionary<string, baseFile> GetTransMapOfSrcAndDest()
        {
            // The field is initialized with the object and never reassigned in this class, so this
            // returns the live dictionary, not a copy. Changes a caller makes to it alter the
            // queue's index directly.
            if (m_TransMapOfSrcAndDest == null)
            {
                return null;
            }
            return m_TransMapOfSrcAndDest;
        }

        /// <summary>
        /// 获取传输队列srcpath-》baseFilte
        /// </summary>
        /// <returns>Dictionary<string, baseFile></returns>
        public Dictionary<string, baseFile> GetTransMapOfSrcPath()
        {
            // Returns the live source-path index under the same terms as the combined-key getter.
            if (m_TransMapOfSrcPath == null)
            {
                return null;
            }
            return m_TransMapOfSrcPath;
        }

        /// <summary>
        /// 获取传输队列destpath-》baseFilte
        /// </summary>
        /// <returns>Dictionary<string, baseFile></returns>
        public Dictionary<string, baseFile> GetTransMapOfDestPath()
        {
            if (m_TransMapOfDestPath == null)
            {
                return null;
            }
            return m_TransMapOfDestPath;
        }

        /// <summary>
        /// 删除单个文件
        /// </summary>
        /// <param name="newFile">新文件信息baseFile</param>
        /// <returns>操作成功true或false</returns>
        public bool DeleteFile(baseFile newFile)
        {
            // Removes the file from the list and the dictionary entries that point to it.
            bool IsSucc = false;
            // Contains and Remove each walk the list, so deletion is linear in queue length.
            // Remove(T) drops only the first node equal to the file.
            if (m_listTransmitFile.Contains(newFile))
            {
                m_listTransmitFile.Remove(newFile);//删除该文件
                UploadFile tempUpFile = newFile as UploadFile;
                DownloadFile tempDnFile = newFile as DownloadFile;
                // Files that are neither uploads nor downloads were never indexed by AddFile, so
                // for them only the list removal applies.
                if (tempUpFile != null || tempDnFile != null)
                {
                    string strSrcPath = tempUpFile != null ? tempUpFile.GetSrcPath() : tempDnFile.GetSrcPath();
                    string strDestPath = tempUpFile != null ? tempUpFile.GetDestPath() : tempDnFile.GetDestPath();
                    // The other delete methods remove keys outright. RemoveMapEntry removes a key
                    // only while it still maps to this exact object, so when two queued files
                    // share a path, the index entry owned by the other file survives.
                    RemoveMapEntry(m_TransMapOfSrcAndDest, strSrcPath + "|" + strDestPath, newFile);
                    RemoveMapEntry(m_TransMapOfSrcPath, strSrcPath, newFile);
                    RemoveMapEntry(m_TransMapOfDestPath, strDestPath, newFile);
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输列表删除文件aaa:" + newFile.FileFullPath(), false, "business");
                IsSucc = true;
            }
            return IsSucc;
        }

        /// <summary>
        /// Helper for DeleteFile. A null key is skipped, and a key that maps to a different file is
        /// left alone; the == comparison on baseFile decides ownership.
        /// </summary>
        private void RemoveMapEntry(Dictionary<string, baseFile> map, string strKey, baseFile file)
        {
            baseFile mapped;
            if (strKey != null && map.TryGetValue(strKey, out mapped) && mapped == file)
            {
                map.Remove(strKey);
            }
        }

        /// <summary>
        /// Empties the list and all three indexes together so they cannot disagree. The cancel
        /// flags and DataInfoManager's caches are not touched.
        /// </summary>
        public void Clear()
        {
            m_listTransmitFile.Clear();
            m_TransMapOfSrcAndDest.Clear();
            m_TransMapOfSrcPath.Clear();
            m_TransMapOfDestPath.Clear();
        }

        /// <summary>
        /// 获取传输队列中的文件数量
        /// </summary>
        /// <returns>int</returns>
        public int GetTransmitCount()
        {
            // Counts list entries, not index entries, so duplicates queued by AddFile are each
            // counted.
            if (m_listTransmitFile == null)
            {
                return 0;
            }
            return m_listTransmitFile.Count;
        }

        /// <summary>
        /// 获取传输队列的总进度（百分比）
        /// </summary>
        /// <returns>long</returns>
        public long GetSumProcessOfTransmit()
        {
            if (m_listTransmitFile == null)
            {
                return 0;
            }
            // The result is a whole-number percentage of bytes across the queue, not an average of
            // per-file percentages.
            long totalProcess = 0;

            LinkedListNode<baseFile> temp = m_listTransmitFile.First;
            baseFile tempFile = null;
            long llCurrentSum = 0;
            long llTotalSum = 0;
            // Sums transferred length and total size over every upload and download in the list,
            // finished ones included. Completed files therefore keep pulling the figure toward 100
            // until they are removed.
            for (; temp != null; temp = temp.Next)
            {
                tempFile = temp.Value;
                if (tempFile.IsLocalFile())//上传
                {
                    UploadFile upLoadFile = tempFile as UploadFile;
                    if (upLoadFile != null)
                    {
                        llCurrentSum += upLoadFile.GetTransmitLength();
                        llTotalSum += upLoadFile.Size();
                    }
                }
                else//下载
                {
                    DownloadFile downLoadFile = tempFile as DownloadFile;
                    if (downLoadFile != null)
                    {
                        llCurrentSum += downLoadFile.GetTransmitLength();
                        llTotalSum += downLoadFile.Size();
                    }
                }
            }

            if (llTotalSum != 0)
            {
                // Example: one file at 50 of 200 and another at 150 of 200 give sums of 200 and
                // 400, so the result is 200*100/400 = 50. The integer division truncates, so 399
                // of 400 gives 99.
                totalProcess = (int)(llCurrentSum * 100 / llTotalSum);
            }
            else
            {
                // An empty queue, or one whose sizes add up to zero, reports 100 instead of
                // dividing by zero, and the case is logged.
                totalProcess = 100;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "计算传输总长度为0", false, "business");
            }
            return totalProcess;
        }

        /// <summary>
        /// 清理完成文件队列
        /// </summary>
        public void DeleteAllTransmitCompleteFile()
        {
            // Removes every upload or download whose status is TRANS_DONE, together with its index
            // keys. Remaining entries keep their order.
            LinkedListNode<baseFile> temp = m_listTransmitFile.First;
            while (temp != null)
            {
                UploadFile tempUpFile = temp.Value as UploadFile;
                if (tempUpFile != null)
                {
                    if (tempUpFile.GetFileStatus() == FileStatus.TRANS_DONE)
                    {
                        // The cursor moves on before Remove, because the removed node is detached
                        // and its Next would no longer lead through the list.
                        temp = temp.Next;

                        // Remove(T) searches from the head for the first equal value, so each
                        // removal costs another walk of the list.
                        m_listTransmitFile.Remove(tempUpFile);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输列表删除文件bbb:" + tempUpFile.FileFullPath(), false, "business");
                        string strFullKey = tempUpFile.GetSrcPath() + "|" + tempUpFile.GetDestPath();
                        // Keys are removed whatever file they currently map to. A path shared with
                        // a file that is still queued loses its index entry too.
                        if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                        {
                            m_TransMapOfSrcAndDest.Remove(strFullKey);
                        }
                        if (m_TransMapOfSrcPath.ContainsKey(tempUpFile.GetSrcPath()))
                        {
                            m_TransMapOfSrcPath.Remove(tempUpFile.GetSrcPath());
                        }
                        if (m_TransMapOfDestPath.ContainsKey(tempUpFile.GetDestPath()))
                        {
                            m_TransMapOfDestPath.Remove(tempUpFile.GetDestPath());
                        }
                    }
                    else
                    {
                        temp = temp.Next;
                    }
                }
                // After the upload step the cursor already points at the following node, which is
                // null at the end of the list. The same iteration then examines that node as a
                // download, so one pass can advance twice.
                if (temp == null)
                {
                    break;
                }
                // If the cursor now holds an upload, this cast fails. The loop comes back round
                // and handles that node in the upload branch.
                DownloadFile tempDnFile = temp.Value as DownloadFile;
                if (tempDnFile != null)
                {
                    if (tempDnFile.GetFileStatus() == FileStatus.TRANS_DONE)
                    {
                        temp = temp.Next;

                        m_listTransmitFile.Remove(tempDnFile);
                        // Finished downloads are removed without the log line the upload branch
                        // writes.
                        string strFullKey = tempDnFile.GetSrcPath() + "|" + tempDnFile.GetDestPath();
                        if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                        {
                            m_TransMapOfSrcAndDest.Remove(strFullKey);
                        }
                        if (m_TransMapOfSrcPath.ContainsKey(tempDnFile.GetSrcPath()))
                        {
                            m_TransMapOfSrcPath.Remove(tempDnFile.GetSrcPath());
                        }
                        if (m_TransMapOfDestPath.ContainsKey(tempDnFile.GetDestPath()))
                        {
                            m_TransMapOfDestPath.Remove(tempDnFile.GetDestPath());
                        }
                    }
                    else
                    {
                        temp = temp.Next;
                    }
                }
            }
        }

        /// <summary>
        /// 清理运行中的队列
        /// </summary>
        public void DeleteAllRunningFile()
        {
            // Works on a copy and empties the live list first. Entries that are not removed below
            // are added back in their original order.
            LinkedList<baseFile> temp = new LinkedList<baseFile>(m_listTransmitFile);
            // Because the live list is emptied first, it ends up holding only the TRANS_DONE
            // entries appended back below. The Remove calls further down find nothing left to
            // remove; only the dictionary and cache cleanup has an effect.
            m_listTransmitFile.Clear();
            LinkedListNode<baseFile> templist = temp.First;
            while (templist != null)
            {
                // Any status other than TRANS_DONE counts as cancelled here, not only
                // TRANS_RUNNING.
                if (templist.Value.IsLocalFile())//上传取消
                {
                    UploadFile tempUpFile = templist.Value as UploadFile;
                    if (tempUpFile != null)
                    {
                        if (tempUpFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            templist = templist.Next;

                            //从缓存中删除
                            var upRemoteFile = BehaviorController.UploadToRemote(tempUpFile);
                            // BehaviorController.UploadToRemote maps the upload to a remote-side
                            // entry. That entry is removed from DataInfoManager's current file
                            // list and, by file name, from its current-file map.
                            DataInfoManager.m_lstCurrFile.Remove(upRemoteFile);
                            if (DataInfoManager.m_mapCurrFiles.ContainsKey(upRemoteFile.FileName()))
                            {
                                DataInfoManager.m_mapCurrFiles.Remove(upRemoteFile.FileName());
                            }
                            // An empty destination leaves the parent path empty. Otherwise "%2f"
                            // separators become backslashes before
                            // DataInfoManager.GetDirectoryName, and the result is converted back,
                            // so the parent path keeps the destination's "%2f" form.
                            string strParPath = "";
                            if (!string.IsNullOrEmpty(tempUpFile.GetDestPath()))
                            {
                                strParPath = DataInfoManager.GetDirectoryName((tempUpFile.GetDestPath()).Replace("%2f", @"\")).Replace(@"\", "%2f");
                            }
                            // The cancelled upload is dropped from DataInfoManager's buffer under
                            // its file name and that parent path.
                            DataInfoManager.DeleteFileFromBuffer(upRemoteFile.FileName(), strParPath);

                            m_listTransmitFile.Remove(tempUpFile);//删除传输列表
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输列表删除文件ccc:" + tempUpFile.FileFullPath(), false, "business");
                            string strFullKey = tempUpFile.GetSrcPath() + "|" + tempUpFile.GetDestPath();
                            if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                            {
                                m_TransMapOfSrcAndDest.Remove(strFullKey);
                            }
                            if (m_TransMapOfSrcPath.ContainsKey(tempUpFile.GetSrcPath()))
                            {
                                m_TransMapOfSrcPath.Remove(tempUpFile.GetSrcPath());
                            }
                            // Only the destination-path removal here checks for an empty path
                            // first; the source and combined keys are removed without that check.
                            if (!string.IsNullOrEmpty(tempUpFile.GetDestPath()) && m_TransMapOfDestPath.ContainsKey(tempUpFile.GetDestPath()))
                            {
                                m_TransMapOfDestPath.Remove(tempUpFile.GetDestPath());
                            }
                        }
                        else
                        {
                            // Finished uploads are appended to the emptied live list, which keeps
                            // their relative order.
                            m_listTransmitFile.AddLast(templist.Value);
                            templist = templist.Next;
                        }
                    }
                }
                else//下载取消
                {

                    // Cancelled downloads only leave the queue's indexes. Unlike uploads, no
                    // DataInfoManager cache is changed for them.
                    DownloadFile tempDnFile = templist.Value as DownloadFile;
                    if (tempDnFile != null)
                    {
                        if (tempDnFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            templist = templist.Next;

                            m_listTransmitFile.Remove(tempDnFile);//删除传输列表
                            string strFullKey = tempDnFile.GetSrcPath() + "|" + tempDnFile.GetDestPath();
                            if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                            {
                                m_TransMapOfSrcAndDest.Remove(strFullKey);
                            }
                            if (m_TransMapOfSrcPath.ContainsKey(tempDnFile.GetSrcPath()))
                            {
                                m_TransMapOfSrcPath.Remove(tempDnFile.GetSrcPath());
                            }
                            if (m_TransMapOfDestPath.ContainsKey(tempDnFile.GetDestPath()))
                            {
                                m_TransMapOfDestPath.Remove(tempDnFile.GetDestPath());
                            }
                        }
                        else
                        {
                            m_listTransmitFile.AddLast(templist.Value);
                            templist = templist.Next;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据目标文件的pathy以及timestamp
        /// </summary>
        /// <returns>bool</returns>
        public bool DeleteFileByDestAndStamp(string strDestAndStamp)
        {
            bool Succ = false;
            // Null or empty input returns false without walking the list.
            if (string.IsNullOrEmpty(strDestAndStamp))
            {
                return Succ;
            }

            //取得要删除的文件
            for (LinkedListNode<baseFile> temp = m_listTransmitFile.First; temp != null; temp = temp.Next)
            {
                UploadFile tempUpFile = temp.Value as UploadFile;
                if (tempUpFile != null)
                {
                    // The match key is destination path and timestamp joined by a pipe.
                    // GetTransmitMapOfDestToFile and GetRunningFileDestAndStamp produce keys in
                    // the same form.
                    if (tempUpFile.GetDestPath() + "|" + tempUpFile.GetTimeStamp() == strDestAndStamp)
                    {
                        //取得要删除文件后，删除
                        m_listTransmitFile.Remove(tempUpFile);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输列表删除文件ddd:" + tempUpFile.FileFullPath(), false, "business");
                        string strFullKey = tempUpFile.GetSrcPath() + "|" + tempUpFile.GetDestPath();
                        if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                        {
                            m_TransMapOfSrcAndDest.Remove(strFullKey);
                        }

                        if (m_TransMapOfSrcPath.ContainsKey(tempUpFile.GetSrcPath()))
                        {
                            m_TransMapOfSrcPath.Remove(tempUpFile.GetSrcPath());
                        }
                        if (m_TransMapOfDestPath.ContainsKey(tempUpFile.GetDestPath()))
                        {
                            m_TransMapOfDestPath.Remove(tempUpFile.GetDestPath());
                        }

                        Succ = true;
                        // Only the first match is removed. Breaking right away also avoids
                        // following Next from a node that Remove has just detached.
                        break;
                    }
                }
                DownloadFile tempDownFile = temp.Value as DownloadFile;
                if (tempDownFile != null)
                {
                    if (tempDownFile.GetDestPath() + "|" + tempDownFile.GetTimeStamp() == strDestAndStamp)
                    {
                        //取得要删除文件后，删除
                        m_listTransmitFile.Remove(tempDownFile);
                        // The download branch drops the same three keys as the upload branch but
                        // writes no log line.
                        string strFullKey = tempDownFile.GetSrcPath() + "|" + tempDownFile.GetDestPath();
                        if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                        {
                            m_TransMapOfSrcAndDest.Remove(strFullKey);
                        }

                        if (m_TransMapOfSrcPath.ContainsKey(tempDownFile.GetSrcPath()))
                        {
                            m_TransMapOfSrcPath.Remove(tempDownFile.GetSrcPath());
                        }
                        if (m_TransMapOfDestPath.ContainsKey(tempDownFile.GetDestPath()))
                        {
                            m_TransMapOfDestPath.Remove(tempDownFile.GetDestPath());
                        }

                        Succ = true;
                        break;
                    }
                }
            }
            return Succ;
        }

        /// <summary>
        /// 根据目标文件的path
        /// </summary>
        /// <returns>bool</returns>
        public bool DeleteFileByDestPath(string strDestPath)
        {
            bool Succ = false;
            if (string.IsNullOrEmpty(strDestPath))
            {
                return Succ;
            }

            //取得要删除的文件
            if (m_TransMapOfDestPath.ContainsKey(strDestPath))
            {
                // The index holds at most one file per destination, the first one added. A later
                // file with the same destination is not reached here even though it sits in the
                // list.
                baseFile tempFile = m_TransMapOfDestPath[strDestPath];
                // IsLocalFile decides which cast is tried. If it disagrees with the object's
                // actual type, the cast yields null, nothing is removed and false is returned.
                if (tempFile.IsLocalFile())
                {
                    UploadFile tempUpFile = tempFile as UploadFile;
                    if (tempUpFile != null)
                    {
                        m_listTransmitFile.Remove(tempUpFile);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输列表删除文件eee:" + tempUpFile.FileFullPath(), false, "business");
                        string strFullKey = tempUpFile.GetSrcPath() + "|" + tempUpFile.GetDestPath();
                        if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                        {
                            m_TransMapOfSrcAndDest.Remove(strFullKey);
                        }
                        if (m_TransMapOfSrcPath.ContainsKey(tempUpFile.GetSrcPath()))
                        {
                            m_TransMapOfSrcPath.Remove(tempUpFile.GetSrcPath());
                        }
                        if (m_TransMapOfDestPath.ContainsKey(tempUpFile.GetDestPath()))
                        {
                            m_TransMapOfDestPath.Remove(tempUpFile.GetDestPath());
                        }
                        // true means the file left the list and its keys left all three indexes.
                        Succ = true;
                    }
                }
                else
                {
                    DownloadFile tempDownFile = tempFile as DownloadFile;
                    if (tempDownFile != null)
                    {
                        m_listTransmitFile.Remove(tempDownFile);
                        string strFullKey = tempDownFile.GetSrcPath() + "|" + tempDownFile.GetDestPath();
                        if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                        {
                            m_TransMapOfSrcAndDest.Remove(strFullKey);
                        }
                        if (m_TransMapOfSrcPath.ContainsKey(tempDownFile.GetSrcPath()))
                        {
                            m_TransMapOfSrcPath.Remove(tempDownFile.GetSrcPath());
                        }
                        if (m_TransMapOfDestPath.ContainsKey(tempDownFile.GetDestPath()))
                        {
                            m_TransMapOfDestPath.Remove(tempDownFile.GetDestPath());
                        }
                        Succ = true;
                    }
                }
            }
            return Succ;
        }

        /// <summary>
        /// 根据源文件的path
        /// </summary>
        /// <returns>bool</returns>
        public bool DeleteFileBySrcPath(string strSrcPath)
        {
            bool Succ = false;
            if (string.IsNullOrEmpty(strSrcPath))
            {
                return Succ;
            }

            //取得要删除的文件
            if (m_TransMapOfSrcPath.ContainsKey(strSrcPath))
            {
                // Mirrors the destination-path delete but is driven by the source-path index.
                // Removing the file also clears its destination and combined keys, even when those
                // keys now map to another file.
                baseFile tempFile = m_TransMapOfSrcPath[strSrcPath];
                if (tempFile.IsLocalFile())
                {
                    UploadFile tempUpFile = tempFile as UploadFile;
                    if (tempUpFile != null)
                    {
                        m_listTransmitFile.Remove(tempUpFile);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输列表删除文件fff:" + tempUpFile.FileFullPath(), false, "business");
                        string strFullKey = tempUpFile.GetSrcPath() + "|" + tempUpFile.GetDestPath();
                        if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                        {
                            m_TransMapOfSrcAndDest.Remove(strFullKey);
                        }
                        if (m_TransMapOfSrcPath.ContainsKey(tempUpFile.GetSrcPath()))
                        {
                            m_TransMapOfSrcPath.Remove(tempUpFile.GetSrcPath());
                        }
                        if (m_TransMapOfDestPath.ContainsKey(tempUpFile.GetDestPath()))
                        {
                            m_TransMapOfDestPath.Remove(tempUpFile.GetDestPath());
                        }
                        Succ = true;
                    }
                }
                else
                {
                    DownloadFile tempDownFile = tempFile as DownloadFile;
                    if (tempDownFile != null)
                    {
                        m_listTransmitFile.Remove(tempDownFile);
                        string strFullKey = tempDownFile.GetSrcPath() + "|" + tempDownFile.GetDestPath();
                        if (m_TransMapOfSrcAndDest.ContainsKey(strFullKey))
                        {
                            m_TransMapOfSrcAndDest.Remove(strFullKey);
                        }
                        if (m_TransMapOfSrcPath.ContainsKey(tempDownFile.GetSrcPath()))
                        {
                            m_TransMapOfSrcPath.Remove(tempDownFile.GetSrcPath());
                        }
                        if (m_TransMapOfDestPath.ContainsKey(tempDownFile.GetDestPath()))
                        {
                            m_TransMapOfDestPath.Remove(tempDownFile.GetDestPath());
                        }
                        Succ = true;
                    }
                }
            }
            return Succ;
        }

        /// <summary>
        /// Zero-based position in queue order. The walk starts at the head, so cost grows with the
        /// index, and a negative or too-large index returns null.
        /// </summary>
        public baseFile GetTransmitFile(int nIndex)
        {
            baseFile newFile = null;
            LinkedListNode<baseFile> temp = m_listTransmitFile.First;
            int count = 0;
            while (temp != null)
            {
                if (count == nIndex)
                {
                    newFile = temp.Value;
                    break;
                }
                temp = temp.Next;
                count += 1;
            }
            return newFile;
        }

        //根据目标文件的pathy以及timestamp
        public Dictionary<string, baseFile> GetTransmitMapOfDestToFile()
        {
            // A new dictionary is built on each call, keyed by destination path and timestamp.
            // When two files share a key, the one nearer the head wins.
            Dictionary<string, baseFile> temp = new Dictionary<string, baseFile>();
            LinkedListNode<baseFile> tempnode = m_listTransmitFile.First;
            baseFile tempFile = null;
            try
            {
                for (; tempnode != null; tempnode = tempnode.Next)
                {
                    tempFile = tempnode.Value;
                    string strFullName;
                    if (tempFile.IsLocalFile())
                    {
                        UploadFile tempUpFile = tempFile as UploadFile;
                        if (tempUpFile != null)
                        {
                            strFullName = tempUpFile.GetDestPath() + "|" + tempUpFile.GetTimeStamp();
                            if (!temp.ContainsKey(strFullName))
                            {
                                temp.Add(strFullName, tempFile);
                            }
                        }
                    }
                    else
                    {
                        DownloadFile tempDnFile = tempFile as DownloadFile;
                        if (tempDnFile != null)
                        {
                            strFullName = tempDnFile.GetDestPath() + "|" + tempDnFile.GetTimeStamp();
                            if (!temp.ContainsKey(strFullName))
                            {
                                temp.Add(strFullName, tempFile);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            // Exceptions during the walk are swallowed, so the caller may get a map covering only
            // the entries before the failure.
            return temp;
        }

        /// <summary>
        /// Index lookup, constant time on average. Returns null when the path was never indexed or
        /// has since been deleted.
        /// </summary>
        public baseFile GetTransmitFileByDestPath(string strDestPath)
        {
            baseFile tempFile = null;
            //根据目标文件path
            if (m_TransMapOfDestPath != null)
            {
                if (m_TransMapOfDestPath.ContainsKey(strDestPath))
                {
                    tempFile = m_TransMapOfDestPath[strDestPath];
                }
            }
            return tempFile;
        }

        /// <summary>
        /// Lookup through the source-path index. When several queued files share a source path,
        /// this returns the first one added.
        /// </summary>
        public baseFile GetTransmitFileBySrcPath(string strSrcPath)
        {
            baseFile tempFile = null;
            //根据源文件path
            if (m_TransMapOfDestPath != null)
            {
                if (m_TransMapOfSrcPath.ContainsKey(strSrcPath))
                {
                    tempFile = m_TransMapOfSrcPath[strSrcPath];
                }
            }
            return tempFile;
        }

        /// <summary>
        /// Expects the combined key in "src|dest" form, built the same way as in AddFile.
        /// </summary>
        public baseFile GetTransFileBySrcAndDestPath(string strSrcAndDestPath)
        {
            baseFile tempFile = null;
            //根据源文件和目标文件path
            if (m_TransMapOfDestPath != null)
            {
                if (m_TransMapOfSrcAndDest.ContainsKey(strSrcAndDestPath))
                {
                    tempFile = m_TransMapOfSrcAndDest[strSrcAndDestPath];
                }
            }
            return tempFile;
        }

        /// <summary>
        /// Linear search by "destination|timestamp" in queue order; the first match is returned.
        /// Null or empty input returns null.
        /// </summary>
        public baseFile GetTransmitFile(string strDestAndTimeStamp)
        {
            baseFile tempFile = null;
            if (string.IsNullOrEmpty(strDestAndTimeStamp))
            {
                return tempFile;
            }
            LinkedListNode<baseFile> temp = m_listTransmitFile.First;
            while (temp != null)
            {
                tempFile = temp.Value;

                if (tempFile.IsLocalFile())
                {
                    UploadFile tempUpFile = tempFile as UploadFile;
                    if (tempUpFile.GetDestPath() + "|" + tempUpFile.GetTimeStamp() == strDestAndTimeStamp)
                    {
                        break;
                    }
                }
                else
                {
                    DownloadFile tempDnFile = tempFile as DownloadFile;
                    if (tempDnFile != null && (tempDnFile.GetDestPath() + "|" + tempDnFile.GetTimeStamp() == strDestAndTimeStamp))
                    {
                        break;
                    }
                }
                temp = temp.Next;
                // Resetting to null is what makes the method return null when the walk ends
                // without a match. Otherwise the last file examined would be left in tempFile.
                tempFile = null;
            }
            return tempFile;
        }

        /// <summary>
        /// 获取已经传输完成的文件
        /// </summary>
        /// <returns>List<baseFile></returns>
        public List<baseFile> GetTransmitFileDone()
        {
            // Selection relies on each file's FileDone rather than comparing status with
            // TRANS_DONE as the delete methods do. The result is a new list in queue order.
            UploadFile tempUpFile = null;
            DownloadFile tempDnFile = null;
            List<baseFile> fileList = new List<baseFile>();
            for (LinkedListNode<baseFile> temp = m_listTransmitFile.First; temp != null; temp = temp.Next)
            {
                tempUpFile = temp.Value as UploadFile;
                if (tempUpFile != null)
                {
                    if (tempUpFile.FileDone())
                    {
                        fileList.Add(tempUpFile);
                    }
                }

                tempDnFile = temp.Value as DownloadFile;
                if (tempDnFile != null)
                {
                    if (tempDnFile.FileDone())
                    {
                        fileList.Add(tempDnFile);
                    }
                }
            }

            return fileList;
        }

        /// <summary>
        /// 是否有传输文件正在运行
        /// </summary>
        /// <returns>bool</returns>
        public bool HasTransmitFileRunning()
        {
            // A file counts as active when its status is TRANS_RUNNING or TRANS_INIT. The walk
            // stops at the first such file, and an empty queue gives false.
            bool IsRun = false;
            UploadFile tempUpFile = null;
            DownloadFile tempDnFile = null;

            for (LinkedListNode<baseFile> temp = m_listTransmitFile.First; temp != null; temp = temp.Next)
            {
                tempUpFile = temp.Value as UploadFile;
                if (tempUpFile != null)
                {
                    if (tempUpFile.GetFileStatus() == FileStatus.TRANS_RUNNING ||
                        tempUpFile.GetFileStatus() == FileStatus.TRANS_INIT)
                    {
                        IsRun = true;
                        break;
                    }
                }

                tempDnFile = temp.Value as DownloadFile;
                if (tempDnFile != null)
                {
                    if (tempDnFile.GetFileStatus() == FileStatus.TRANS_RUNNING ||
                        tempDnFile.GetFileStatus() == FileStatus.TRANS_INIT)
                    {
                        IsRun = true;
                        break;
                    }
                }
            }

            return IsRun;
        }

        /// <summary>
        /// Returns a new list, in queue order, of every upload and download for which FileDone is
        /// false. Over those two types it is the complement of GetTransmitFileDone.
        /// </summary>
        public List<baseFile> GetRunningTransmitFile()
        {
            UploadFile tempUpFile = null;
            DownloadFile tempDnFile = null;
            List<baseFile> fileList = new List<baseFile>();
            for (LinkedListNode<baseFile> temp = m_listTransmitFile.First; temp != null; temp = temp.Next)
            {
                tempUpFile = temp.Value as UploadFile;
                if (tempUpFile != null)
                {
                    if (!tempUpFile.FileDone())
                    {
                        fileList.Add(tempUpFile);
                    }
                }

                tempDnFile = temp.Value as DownloadFile;
                if (tempDnFile != null)
                {
                    if (!tempDnFile.FileDone())
                    {
                        fileList.Add(tempDnFile);
                    }
                }
            }

            return fileList;
        }

        /// <summary>
        /// Copies every upload and download into a new list, so callers can change the result
        /// without altering the queue. Entries of other types are left out.
        /// </summary>
        public List<baseFile> GetAllTransmitFile()
        {
            UploadFile tempUpFile = null;
            DownloadFile tempDnFile = null;
            List<baseFile> fileList = new List<baseFile>();
            for (LinkedListNode<baseFile> temp = m_listTransmitFile.First; temp != null; temp = temp.Next)
            {
                tempUpFile = temp.Value as UploadFile;
                if (tempUpFile != null)
                {
                    fileList.Add(tempUpFile);
                }

                tempDnFile = temp.Value as DownloadFile;
                if (tempDnFile != null)
                {
                    fileList.Add(tempDnFile);
                }
            }

            return fileList;
        }

        /// <summary>
        /// Same selection as GetRunningTransmitFile, but yields "destination|timestamp" keys in the
        /// form DeleteFileByDestAndStamp and GetTransmitFile(string) accept.
        /// </summary>
        public List<string> GetRunningFileDestAndStamp()
        {
            UploadFile tempUpFile = null;
            DownloadFile tempDnFile = null;
            List<string> fileList = new List<string>();
            for (LinkedListNode<baseFile> temp = m_listTransmitFile.First; temp != null; temp = temp.Next)
            {
                tempUpFile = temp.Value as UploadFile;
                if (tempUpFile != null)
                {
                    if (!tempUpFile.FileDone())
                    {
                        fileList.Add(tempUpFile.GetDestPath() + "|" + tempUpFile.GetTimeStamp());
                    }
                }

                tempDnFile = temp.Value as DownloadFile;
                if (tempDnFile != null)
                {
                    if (!tempDnFile.FileDone())
                    {
                        fileList.Add(tempDnFile.GetDestPath() + "|" + tempDnFile.GetTimeStamp());
                    }
                }
            }

            return fileList;
        }

        /// <summary>
        /// 获取正在运行的文件的时间戳
        /// </summary>
        /// <returns>List<string></returns>
        public List<string> GetRunningFileTimeStamp()
        {
            // Stricter than GetRunningFileDestAndStamp: only status TRANS_RUNNING is taken, not
            // every file that is not done.
            baseFile tempFile = null;
            List<string> fileList = new List<string>();
            LinkedListNode<baseFile> temp = m_listTransmitFile.First;
            // The loop stops at the last node and the block below handles that node, so each node
            // is visited once. For A, B, C the loop takes A and B and the block takes C. With one
            // node, First equals Last, the loop is skipped and the block takes it.
            for (; temp != m_listTransmitFile.Last; temp = temp.Next)
            {
                tempFile = temp.Value;
                if (tempFile.IsLocalFile())
                {
                    UploadFile tempUpFile = tempFile as UploadFile;
                    if (tempUpFile.GetFileStatus() == FileStatus.TRANS_RUNNING)
                    {
                        fileList.Add(tempUpFile.GetDestPath() + "|" + tempUpFile.GetTimeStamp());
                    }
                }
                else
                {
                    DownloadFile tempDnFile = tempFile as DownloadFile;
                    if (tempDnFile.GetFileStatus() == FileStatus.TRANS_RUNNING)
                    {
                        fileList.Add(tempDnFile.GetDestPath() + "|" + tempDnFile.GetTimeStamp());
                    }
                }
            }
            // temp is null only when the list is empty, since then First and Last are both null
            // and the loop never runs.
            if (temp != null)
            {
                tempFile = temp.Value;
                if (tempFile.IsLocalFile())
                {
                    UploadFile tempUpFile = tempFile as UploadFile;
                    if (tempUpFile.GetFileStatus() == FileStatus.TRANS_RUNNING)
                    {
                        fileList.Add(tempUpFile.GetDestPath() + "|" + tempUpFile.GetTimeStamp());
                    }
                }
                else
                {
                    DownloadFile tempDnFile = tempFile as DownloadFile;
                    if (tempDnFile.GetFileStatus() == FileStatus.TRANS_RUNNING)
                    {
                        fileList.Add(tempDnFile.GetDestPath() + "|" + tempDnFile.GetTimeStamp());
                    }
                }
            }

            return fileList;
        }

        //传输列表
        private LinkedList<baseFile> m_listTransmitFile = new LinkedList<baseFile>();

        //传输下字典
        private Dictionary<string, baseFile> m_TransMapOfSrcAndDest = new Dictionary<string, baseFile>();
        /// <summary>
        /// Source-path index: one file per source path, the first added. Every lookup and delete by
        /// source path reads it.
        /// </summary>
        private Dictionary<string, baseFile> m_TransMapOfSrcPath = new Dictionary<string, baseFile>();
        /// <summary>
        /// Destination-path index, kept in step with the list by AddFile and the delete methods.
        /// GetTransmitFileByDestPath and DeleteFileByDestPath read it.
        /// </summary>
        private Dictionary<string, baseFile> m_TransMapOfDestPath = new Dictionary<string, baseFile>();
    }
}
