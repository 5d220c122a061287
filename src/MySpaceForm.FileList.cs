/*
 * Builds the rows of the form's file list control from DataInfoManager's entries for the current
 * directory, then adds rows for uploads still running and for scanned upload folders whose parent
 * is the current path. The list is sorted only while it holds fewer than 1000 rows, and thumbnails
 * are requested only for rows in view. A separate method fills the same control from normal and
 * public search results, replacing a path's device segment with a display name, and
 * GetSearchFileFullPath maps display names back to device names. All of these share
 * dorderixCurFileList with the rest of the form, along with m_bMenuRefreshFileList,
 * m_listProgressFileName, m_nRenameItemName and the search box text.
 */
using HtmlAgilityPack;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class MySpaceForm : BaseForm
    {
        #region 数据更新
        /// <summary>
        /// 数据更新
        /// </summary>
        /// <param name="bSort">是否需要排序</param>
        public void UpDateFileList(bool bSort = true)
        {
            // bRs records that rows were added and a sort is still owed; bChange records that the
            // main list was rebuilt, which is the only case in which running uploads are merged
            // in.
            bool bRs = false;
            // Any pending rename target and the search text are cleared first, since the rebuilt
            // rows no longer match a search or an item being renamed.
            m_nRenameItemName = null;
            SearchBox.baseTxtBox.Text = "";
            // One buffer is reused for every row, in column order: 0 name, 1 modify time, 2 type
            // text, 3 size, 4 create time, 5 directory flag as "True" or "False".
            string[] szItem = new string[6];
            bool bChange = false;
            int nListItemCount = dorderixCurFileList.GetItemCount();
            int nListItemCountDataInfo = DataInfoManager.GetCurrentDirFilesCount();


            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####UpDateFileList个数" + nListItemCountDataInfo + "nListItemCount=" + nListItemCount, false, "business");
            // A menu refresh clears the list first, so nListItemCount is reset to match the empty
            // list.
            if (m_bMenuRefreshFileList)
            {
                ClearFileList();
                m_bMenuRefreshFileList = false;
                nListItemCount = 0;
            }
            // Three cases follow from comparing the data count with the row count. With more
            // entries than rows the list is rebuilt here; with fewer, the else branch clears it
            // and rebuilds; with equal counts nothing is rebuilt and bChange stays false. For
            // example, 12 entries and 0 rows take this branch, and 8 entries and 10 rows take the
            // else branch.
            if (nListItemCountDataInfo > 0 && nListItemCountDataInfo > nListItemCount)
            {
                // A non-empty list is cleared so the appended rows are not added after stale ones.
                if (nListItemCount != 0)
                {
                    ClearFileList();
                }



                for (int i = 0; i < nListItemCountDataInfo; i++)
                {
                    var file = DataInfoManager.GetFileByIndex(i);
                    // Null entries are skipped, so the row count can end up smaller than
                    // nListItemCountDataInfo while UpdateList is still called with the data index
                    // i.
                    if (file == null)
                    {
                        continue;
                    }
                    szItem[0] = file.FileName();
                    szItem[1] = file.ModifyTime().ToString();
                    if (file.IsDirectory())
                    {
                        // Folders show a localized folder label in the type column, and files show
                        // the type that DataInfoManager derives from the name.
                        szItem[2] = LanguageResx.GetLanResx("folderMsf");
                    }
                    else
                    {
                        szItem[2] = DataInfoManager.GetFileType(file.FileName());
                    }
                    szItem[3] = file.Size().ToString();
                    szItem[4] = file.CreateTime().ToString();
                    szItem[5] = file.IsDirectory().ToString();
                    dorderixCurFileList.AppendFile(szItem, false);
                    dorderixCurFileList.UpdateList(i);
                    bRs = true;
                }
                /*列表内容超过1000不排序，增加检索速度*/
                if (bSort & bRs)
                {
                    // Sorting is skipped at 1000 rows or more; bRs then stays true, so the final
                    // check at the end of the method skips it again for the same reason.
                    if (dorderixCurFileList.GetItemCount() < 1000)
                    {
                        dorderixCurFileList.SortTable();
                        bRs = false;
                    }
                }
                // The first visible row index plus the number of rows the view can hold gives the
                // end of the range that gets thumbnails; for example, a first visible row of 40
                // and a view of 15 rows covers rows 40 to 54. With nothing visible the range
                // starts at 0.
                int[] idx = dorderixCurFileList.GetVisableItemIdx();
                int nVisibleIdx = 0;
                int nTotalShowItem = 0;
                if (idx.Length != 0)
                {
                    nVisibleIdx = idx[0];
                }
                nTotalShowItem = dorderixCurFileList.GetViewItemCount() + nVisibleIdx;
                
                // No thumbnails are requested while a delete task is marked as running.
                if (!DataInfoManager.isMyspaceDelTask)
                {
                    for (int idxItem = nVisibleIdx; idxItem < nTotalShowItem; idxItem++)
                    {
                        string strItemText = dorderixCurFileList.GetItemValue(idxItem, 0); // 文件名为0列
                        // Rows are matched back to data by the text in the name column, and the
                        // loop stops at the first row that has no matching entry.
                        baseFile fileFind = DataInfoManager.GetFileItemByName(strItemText);
                        if (fileFind == null)
                        {
                            /*流程有问题*/
                            break;
                        }

                        /*刷新第一个缩略图*/
                        if (!fileFind.IsDirectory() && !dorderixCurFileList.IsItemMainImageRefresh(idxItem))
                        {
                            // Only images and videos whose main image is not yet refreshed get a
                            // request; the key passed on is the file name, "Th" and the modify
                            // time, for example a.jpg with modify time 1700 gives "a.jpgTh1700".
                            if ((WinApi.IsImage(fileFind.FileFullPath()) || WinApi.IsVideo(fileFind.FileFullPath())))
                            {
                                string strThFileName = fileFind.FileName() + "Th" + fileFind.ModifyTime();
                                SetFilePicThumbnail(strThFileName, false);
                            }
                        }
                    }
                }

                bChange = true;
            }
            else if (DataInfoManager.GetCurrentDirFilesCount() < dorderixCurFileList.GetItemCount())
            {
                /*文件列表 清空列表 重新加载*/
                dorderixCurFileList.ClearAllFile();
                // The file names tracked for progress display are dropped together with the rows
                // they belonged to.
                m_listProgressFileName.Clear();

                /*当前所有文件重新加载*/
                for (int i = 0; i < DataInfoManager.GetCurrentDirFilesCount(); i++)
                {
                    // Unlike the first branch, this loop has no null check on the entry it reads.
                    baseFile file = DataInfoManager.GetFileByIndex(i);
                    szItem[0] = file.FileName();
                    szItem[1] = file.ModifyTime().ToString();
                    if (file.IsDirectory())
                    {
                        szItem[2] = LanguageResx.GetLanResx("folderMsf");
                    }
                    else
                    {

                        szItem[2] = DataInfoManager.GetFileType(file.FileName());
                    }
                    szItem[3] = file.Size().ToString();
                    szItem[4] = file.CreateTime().ToString();
                    szItem[5] = file.IsDirectory().ToString();
                    dorderixCurFileList.AppendFile(szItem, false);
                    dorderixCurFileList.UpdateList(i);
                }
                bRs = true;

                int[] idx = dorderixCurFileList.GetVisableItemIdx();
                int nVisibleIdx = 0;
                int nTotalShowItem = 0;
                if (idx.Length != 0)
                {
                    nVisibleIdx = idx[0];
                }
                nTotalShowItem = dorderixCurFileList.GetViewItemCount() + nVisibleIdx;

                if (!DataInfoManager.isMyspaceDelTask)
                {
                    for (int idxItem = nVisibleIdx; idxItem < nTotalShowItem; idxItem++)
                    {
                        string strItemText = dorderixCurFileList.GetItemValue(idxItem, 0); // 文件名为0列
                        baseFile fileFind = DataInfoManager.GetFileItemByName(strItemText);
                        if (fileFind == null)
                        {
                            /*流程有问题*/
                            break;
                        }
                        /*刷新第一个缩略图*/
                        if (!fileFind.IsDirectory() && !dorderixCurFileList.IsItemMainImageRefresh(idxItem))
                        {
                            if ((WinApi.IsImage(fileFind.FileFullPath()) || WinApi.IsVideo(fileFind.FileFullPath())))
                            {
                                string strThFileName = fileFind.FileName() + "Th" + fileFind.ModifyTime();
                                SetFilePicThumbnail(strThFileName, false);
                            }
                        }
                    }
                }
                bChange = true;
            }
            //************************ 文件传输模块数据插入列表 只添加当前目录模式下 正在上传的文件；
            List<baseFile> lisFileUp = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
            // The non-short-circuit & evaluates both sides, but running uploads are merged only
            // after one of the rebuild branches ran, so rows from an unchanged list are not
            // duplicated.
            if (lisFileUp.Count > 0 & bChange)
            {
                int nCount = lisFileUp.Count;
                for (int i = 0; i < nCount; i++)
                {
                    // Each running item is read as an UploadFile and its destination path is used;
                    // items with no destination are skipped.
                    var upFile = lisFileUp[i] as UploadFile;
                    if (string.IsNullOrEmpty(upFile.GetDestPath()))
                    {
                        continue;
                    }
                    // Both paths have "%2f" replaced by a backslash before comparing, so an upload
                    // shows only when its destination's parent directory is the current path.
                    if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == DataInfoManager.GetDirectoryName(upFile.GetDestPath().Replace("%2f", "\\")))
                    {
                        /*正在上传的文件 插入列表*/
                        if (DataInfoManager.IsFileExisted(Path.GetFileName(upFile.GetDestPath().Replace("%2f", "\\"))))
                        {
                            continue;
                        }
                        else
                        {
                            if (upFile.IsDirectory())
                            {
                                // A folder upload takes its name from the last segment of the
                                // destination path and leaves the size column empty.
                                szItem[0] = Path.GetFileName(upFile.GetDestPath().Replace("%2f", "\\"));
                                szItem[1] = upFile.ModifyTime().ToString();
                                szItem[2] = LanguageResx.GetLanResx("folderMsf");
                                szItem[3] = "";
                                szItem[4] = upFile.CreateTime().ToString();
                                szItem[5] = true.ToString();
                                // The row count is read before appending, so it is the index of
                                // the new row that UpdateList refreshes.
                                int nItemCount = dorderixCurFileList.m_listItems.Count;
                                dorderixCurFileList.AppendFile(szItem, false);
                                dorderixCurFileList.UpdateList(nItemCount);
                                /*需要插入 remot 文件夹*/
                                RemoteDirectory remoteDir = FileFactory.Instance().CreateRemoteDirectory(upFile.GetDestPath(), upFile.CreateTime(), upFile.ModifyTime(), 0);

                                // The entry is registered under the normal or public source to
                                // match the active view; any other source gets only the list row.
                                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                                {
                                    DataInfoManager.AddFileItem(remoteDir, ACTION_FROM.FROM_FILELIST); // 更新文件夹
                                }
                                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                                {
                                    DataInfoManager.AddFileItem(remoteDir, ACTION_FROM.FORM_PUBLICLIST);
                                }
                            }
                            else
                            {
                                szItem[0] = Path.GetFileName(upFile.GetDestPath().Replace("%2f", "\\"));
                                szItem[1] = upFile.ModifyTime().ToString();
                                szItem[2] = DataInfoManager.GetFileType(upFile.FileName());
                                szItem[3] = upFile.Size().ToString();
                                szItem[4] = upFile.CreateTime().ToString();
                                szItem[5] = false.ToString();
                                int nItemCount = dorderixCurFileList.m_listItems.Count;
                                dorderixCurFileList.AppendFile(szItem, false);
                                dorderixCurFileList.UpdateList(nItemCount);
                                // For a file upload, the UploadFile is turned into a RemoteFile
                                // and registered in the same way as the folder case.
                                RemoteFile remoteFileAdd = BehaviorController.UploadToRemote(upFile);

                                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                                {
                                    DataInfoManager.AddFileItem(remoteFileAdd, ACTION_FROM.FROM_FILELIST);
                                }
                                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                                {
                                    DataInfoManager.AddFileItem(remoteFileAdd, ACTION_FROM.FORM_PUBLICLIST);
                                }
                            }
                        }
                    }
                }
                // bRs is set here whether or not any row was added, which asks for a sort at the
                // end.
                bRs = true;
            }
            /*扫描文件夹 ，查看文件夹扫描出来的文件夹 在当前目录下是否存在*/
            string[] szListUploadDir = FileTransmit.GetUploadDirectoryList();
            if (szListUploadDir.Count() > 0)
            {
                for (int i = 0; i < szListUploadDir.Count(); i++)
                {
                    if (string.IsNullOrEmpty(szListUploadDir[i]))
                    {
                        continue;
                    }
                    string[] szDirList = szListUploadDir[i].Split('|');
                    if (szDirList.Length == 0)
                    {
                        continue;
                    }
                    // A scanned folder is shown only when its holding directory, with "%2f"
                    // replaced, equals the current path.
                    if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == szDirList[1].Replace("%2f", "\\"))
                    {
                        bool IsExist = false;

                        /*文件夹存在 是否已经存在*/
                        if (DataInfoManager.GetCurrentDirFilesCount() > 0)
                        {

                            // The whole current-directory data is scanned, and a folder whose name
                            // is already present gets no extra row.
                            for (int j = 0; j < DataInfoManager.GetCurrentDirFilesCount(); j++)
                            {
                                var file = DataInfoManager.GetFileByIndex(j);
                                if (file.FileName() == Path.GetFileName(szDirList[0].Replace("%2f", "\\")))
                                {
                                    IsExist = true;
                                }
                            }
                        }
                        if (IsExist)
                        {
                            continue;
                        }
                        // Dates for the row come from the local file system, taken from the path
                        // that DataInfoManager.GetDirectoryName returns for element 0.
                        FileInfo fInfo = new FileInfo(DataInfoManager.GetDirectoryName(szDirList[0]));
                        // Times are converted to whole seconds since 1970-01-01 in local time, so
                        // they can be compared with the numbers used by other rows; a last write
                        // one hour after that point gives 3600.
                        DateTime dateM = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                        long tCreation = (long)(fInfo.CreationTime - dateM).TotalSeconds;
                        long tChange = (long)(fInfo.LastWriteTime - dateM).TotalSeconds;
                        szItem[0] = Path.GetFileName(szDirList[0].Replace("%2f", "\\"));
                        szItem[1] = tChange.ToString();
                        szItem[2] = LanguageResx.GetLanResx("folderMsf");
                        szItem[3] = "";
                        szItem[4] = tCreation.ToString();
                        szItem[5] = true.ToString();
                        int nItemCount = dorderixCurFileList.m_listItems.Count;
                        dorderixCurFileList.AppendFile(szItem, false);
                        dorderixCurFileList.UpdateList(nItemCount);
                    }
                }
                // This phase sets bRs whenever the scan returned any entry, even if every entry
                // was skipped.
                bRs = true;
            }

            // The final sort covers rows added by both merge phases, under the same 1000-row
            // limit.
            if (bSort & bRs)
            {
                if (dorderixCurFileList.GetItemCount() < 1000)
                {
                    dorderixCurFileList.SortTable();
                    bRs = false;
                }
            }

            // After all rows are in place, column alignment is reapplied and both loading
            // indicators are switched off.
            dorderixCurFileList.SetColoumTextAlignment(-1);
            dorderixCurFileList.SetLoadingCircle(0, false);
            dorderixCurFileList.SetCreateFileLoadingCircle("",false);
        }

        /// <summary>
        /// Shows or hides the list's loading indicator in slot 0, and any exception the control
        /// throws is ignored.
        /// </summary>
        public void setlistcircle(bool sta)
        {

            try
            {
                dorderixCurFileList.SetLoadingCircle(0, sta);
            }
            catch 
            {

            }
            
        }
        
        /// <summary>
        /// Follows the same steps as UpDateFileList with three differences: the growing case loads
        /// at most 500 entries, thumbnails are requested even while a delete task runs, and a menu
        /// refresh does not reset the row count it compared against.
        /// </summary>
        public void UpDateFileListTest(bool bSort = true)
        {
            bool bRs = false;
            m_nRenameItemName = null;
            SearchBox.baseTxtBox.Text = "";
            string[] szItem = new string[6];
            bool bChange = false;
            int nListItemCount = dorderixCurFileList.GetItemCount();
            int nListItemCountDataInfo = DataInfoManager.GetCurrentDirFilesCount();

            int idxcount = 0;

            // idxcount caps the first branch at 500 entries; for example, 1300 entries give 500
            // rows, and 320 entries give 320.
            if (nListItemCountDataInfo > 500)
            {
                idxcount = 500;
            }
            else
            {
                idxcount = nListItemCountDataInfo;
            }


            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####UpDateFileList个数" + nListItemCountDataInfo + "nListItemCount=" + nListItemCount, false, "business");
            // Unlike UpDateFileList, nListItemCount keeps the count taken before this clear.
            if (m_bMenuRefreshFileList)
            {
                ClearFileList();
                m_bMenuRefreshFileList = false;
            }
            if (nListItemCountDataInfo > 0 && nListItemCountDataInfo > nListItemCount)
            {
                if (nListItemCount != 0)
                {
                    ClearFileList();
                }



                // Only the first idxcount entries are appended in this branch.
                for (int i = 0; i < idxcount; i++)
                {
                    var file = DataInfoManager.GetFileByIndex(i);
                    if (file == null)
                    {
                        continue;
                    }
                    szItem[0] = file.FileName();
                    szItem[1] = file.ModifyTime().ToString();
                    if (file.IsDirectory())
                    {
                        szItem[2] = LanguageResx.GetLanResx("folderMsf");
                    }
                    else
                    {
                        szItem[2] = DataInfoManager.GetFileType(file.FileName());
                    }
                    szItem[3] = file.Size().ToString();
                    szItem[4] = file.CreateTime().ToString();
                    szItem[5] = file.IsDirectory().ToString();
                    dorderixCurFileList.AppendFile(szItem, false);
                    dorderixCurFileList.UpdateList(i);
                    bRs = true;
                }
                /*列表内容超过1000不排序，增加检索速度*/
                if (bSort & bRs)
                {
                    // The sort limit of 1000 can't be reached from this branch, because it appends
                    // at most 500 rows.
                    if (dorderixCurFileList.GetItemCount() < 1000)
                    {
                        dorderixCurFileList.SortTable();
                        bRs = false;
                    }
                }
                int[] idx = dorderixCurFileList.GetVisableItemIdx();
                int nVisibleIdx = 0;
                int nTotalShowItem = 0;
                if (idx.Length != 0)
                {
                    nVisibleIdx = idx[0];
                }
                nTotalShowItem = dorderixCurFileList.GetViewItemCount() + nVisibleIdx;
                for (int idxItem = nVisibleIdx; idxItem < nTotalShowItem; idxItem++)
                {
                    string strItemText = dorderixCurFileList.GetItemValue(idxItem, 0); // 文件名为0列
                    baseFile fileFind = DataInfoManager.GetFileItemByName(strItemText);
                    if (fileFind == null)
                    {
                        /*流程有问题*/
                        break;
                    }

                    /*刷新第一个缩略图*/
                    if (!fileFind.IsDirectory() && !dorderixCurFileList.IsItemMainImageRefresh(idxItem))
                    {
                        if ((WinApi.IsImage(fileFind.FileFullPath()) || WinApi.IsVideo(fileFind.FileFullPath())))
                        {
                            string strThFileName = fileFind.FileName() + "Th" + fileFind.ModifyTime();
                            SetFilePicThumbnail(strThFileName, false);
                        }
                    }
                }

                bChange = true;
            }
            else if (DataInfoManager.GetCurrentDirFilesCount() < dorderixCurFileList.GetItemCount())
            {
                /*文件列表 清空列表 重新加载*/
                dorderixCurFileList.ClearAllFile();
                m_listProgressFileName.Clear();

                /*当前所有文件重新加载*/
                for (int i = 0; i < DataInfoManager.GetCurrentDirFilesCount(); i++)
                {
                    baseFile file = DataInfoManager.GetFileByIndex(i);
                    szItem[0] = file.FileName();
                    szItem[1] = file.ModifyTime().ToString();
                    if (file.IsDirectory())
                    {
                        szItem[2] = LanguageResx.GetLanResx("folderMsf");
                    }
                    else
                    {

                        szItem[2] = DataInfoManager.GetFileType(file.FileName());
                    }
                    szItem[3] = file.Size().ToString();
                    szItem[4] = file.CreateTime().ToString();
                    szItem[5] = file.IsDirectory().ToString();
                    dorderixCurFileList.AppendFile(szItem, false);
                    dorderixCurFileList.UpdateList(i);
                }
                bRs = true;

                int[] idx = dorderixCurFileList.GetVisableItemIdx();
                int nVisibleIdx = 0;
                int nTotalShowItem = 0;
                if (idx.Length != 0)
                {
                    nVisibleIdx = idx[0];
                }
                nTotalShowItem = dorderixCurFileList.GetViewItemCount() + nVisibleIdx;
                for (int idxItem = nVisibleIdx; idxItem < nTotalShowItem; idxItem++)
                {
                    string strItemText = dorderixCurFileList.GetItemValue(idxItem, 0); // 文件名为0列
                    baseFile fileFind = DataInfoManager.GetFileItemByName(strItemText);
                    if (fileFind == null)
                    {
                        /*流程有问题*/
                        break;
                    }
                    /*刷新第一个缩略图*/
                    if (!fileFind.IsDirectory() && !dorderixCurFileList.IsItemMainImageRefresh(idxItem))
                    {
                        if ((WinApi.IsImage(fileFind.FileFullPath()) || WinApi.IsVideo(fileFind.FileFullPath())))
                        {
                            string strThFileName = fileFind.FileName() + "Th" + fileFind.ModifyTime();
                            SetFilePicThumbnail(strThFileName, false);
                        }
                    }
                }
                bChange = true;
            }
            //************************ 文件传输模块数据插入列表 只添加当前目录模式下 正在上传的文件；
            List<baseFile> lisFileUp = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
            // From here on, merging running uploads and scanned upload folders and the final sort
            // match UpDateFileList step for step.
            if (lisFileUp.Count > 0 & bChange)
            {
                int nCount = lisFileUp.Count;
                for (int i = 0; i < nCount; i++)
                {
                    var upFile = lisFileUp[i] as UploadFile;
                    if (string.IsNullOrEmpty(upFile.GetDestPath()))
                    {
                        continue;
                    }
                    if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == DataInfoManager.GetDirectoryName(upFile.GetDestPath().Replace("%2f", "\\")))
                    {
                        /*正在上传的文件 插入列表*/
                        if (DataInfoManager.IsFileExisted(Path.GetFileName(upFile.GetDestPath().Replace("%2f", "\\"))))
                        {
                            continue;
                        }
                        else
                        {
                            if (upFile.IsDirectory())
                            {
                                szItem[0] = Path.GetFileName(upFile.GetDestPath().Replace("%2f", "\\"));
                                szItem[1] = upFile.ModifyTime().ToString();
                                szItem[2] = LanguageResx.GetLanResx("folderMsf");
                                szItem[3] = "";
                                szItem[4] = upFile.CreateTime().ToString();
                                szItem[5] = true.ToString();
                                int nItemCount = dorderixCurFileList.m_listItems.Count;
                                dorderixCurFileList.AppendFile(szItem, false);
                                dorderixCurFileList.UpdateList(nItemCount);
                                /*需要插入 remot 文件夹*/
                                RemoteDirectory remoteDir = FileFactory.Instance().CreateRemoteDirectory(upFile.GetDestPath(), upFile.CreateTime(), upFile.ModifyTime(), 0);

                                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                                {
                                    DataInfoManager.AddFileItem(remoteDir, ACTION_FROM.FROM_FILELIST); // 更新文件夹
                                }
                                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                                {
                                    DataInfoManager.AddFileItem(remoteDir, ACTION_FROM.FORM_PUBLICLIST);
                                }
                            }
                            else
                            {
                                szItem[0] = Path.GetFileName(upFile.GetDestPath().Replace("%2f", "\\"));
                                szItem[1] = upFile.ModifyTime().ToString();
                                szItem[2] = DataInfoManager.GetFileType(upFile.FileName());
                                szItem[3] = upFile.Size().ToString();
                                szItem[4] = upFile.CreateTime().ToString();
                                szItem[5] = false.ToString();
                                int nItemCount = dorderixCurFileList.m_listItems.Count;
                                dorderixCurFileList.AppendFile(szItem, false);
                                dorderixCurFileList.UpdateList(nItemCount);
                                RemoteFile remoteFileAdd = BehaviorController.UploadToRemote(upFile);

                                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                                {
                                    DataInfoManager.AddFileItem(remoteFileAdd, ACTION_FROM.FROM_FILELIST);
                                }
                                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                                {
                                    DataInfoManager.AddFileItem(remoteFileAdd, ACTION_FROM.FORM_PUBLICLIST);
                                }
                            }
                        }
                    }
                }
                bRs = true;
            }
            /*扫描文件夹 ，查看文件夹扫描出来的文件夹 在当前目录下是否存在*/
            string[] szListUploadDir = FileTransmit.GetUploadDirectoryList();
            if (szListUploadDir.Count() > 0)
            {
                for (int i = 0; i < szListUploadDir.Count(); i++)
                {
                    if (string.IsNullOrEmpty(szListUploadDir[i]))
                    {
                        continue;
                    }
                    // Folder entries use the same '|' format of folder path and holding directory
                    // as in UpDateFileList.
                    string[] szDirList = szListUploadDir[i].Split('|');
                    if (szDirList.Length == 0)
                    {
                        continue;
                    }
                    if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == szDirList[1].Replace("%2f", "\\"))
                    {
                        bool IsExist = false;

                        /*文件夹存在 是否已经存在*/
                        if (DataInfoManager.GetCurrentDirFilesCount() > 0)
                        {

                            for (int j = 0; j < DataInfoManager.GetCurrentDirFilesCount(); j++)
                            {
                                var file = DataInfoManager.GetFileByIndex(j);
                                if (file.FileName() == Path.GetFileName(szDirList[0].Replace("%2f", "\\")))
                                {
                                    IsExist = true;
                                }
                            }
                        }
                        if (IsExist)
                        {
                            continue;
                        }
                        // Folder dates are read from the local file system and turned into seconds
                        // since the local-time 1970 epoch.
                        FileInfo fInfo = new FileInfo(DataInfoManager.GetDirectoryName(szDirList[0]));
                        DateTime dateM = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                        long tCreation = (long)(fInfo.CreationTime - dateM).TotalSeconds;
                        long tChange = (long)(fInfo.LastWriteTime - dateM).TotalSeconds;
                        szItem[0] = Path.GetFileName(szDirList[0].Replace("%2f", "\\"));
                        szItem[1] = tChange.ToString();
                        szItem[2] = LanguageResx.GetLanResx("folderMsf");
                        szItem[3] = "";
                        szItem[4] = tCreation.ToString();
                        szItem[5] = true.ToString();
                        int nItemCount = dorderixCurFileList.m_listItems.Count;
                        dorderixCurFileList.AppendFile(szItem, false);
                        dorderixCurFileList.UpdateList(nItemCount);
                    }
                }
                bRs = true;
            }

            // Sorting again requires fewer than 1000 rows.
            if (bSort & bRs)
            {
                if (dorderixCurFileList.GetItemCount() < 1000)
                {
                    dorderixCurFileList.SortTable();
                    bRs = false;
                }
            }

            dorderixCurFileList.SetColoumTextAlignment(-1);
            dorderixCurFileList.SetLoadingCircle(0, false);
            dorderixCurFileList.SetCreateFileLoadingCircle("", false);
        }

        // 搜索文件
        public void UpDateSearchFileList()
        {
            // Search rows use eight columns: 0 name, 1 path with display device name, 2 modify
            // time, 3 type, 4 size, 5 create time, 6 directory flag, 7 full path with "%2f"
            // replaced by backslashes.
            string[] szItem = new string[8];
            // Normal search results are written first and public results second, and each set
            // takes row positions from its own loop index i.
            for (int i = 0; i < DataInfoManager.m_listSearchNormalFile.Count; i++)
            {
                baseFile file = DataInfoManager.m_listSearchNormalFile[i];

                try
                {
                    szItem[0] = Path.GetFileName(file.FileName().Replace("%2f", "\\"));
                    /*1 usb 2005 盘本地路径转换*/
                    string szPath = file.FileFullPath().Replace("%2f", "\\");
                    szItem[7] = szPath;
                    var szPathList = szPath.Split('\\');
                    // Order matters because Contains matches substrings, so "disk_a1" and
                    // "disk_b1" are tested before the wider "usb" and "sd" tests.
                    if (szPathList[2].Contains("disk_a1"))
                    {
                        szPathList[2] = file.GetAnoName();
                        szItem[1] = string.Join("\\", szPathList); //文件全路径
                    }
                    else if (szPathList[2].Contains("disk_b1"))
                    {
                        szPathList[2] = file.GetAnoName();
                        szItem[1] = string.Join("\\", szPathList); //文件全路径
                    }
                    else if (szPathList[2].Contains("usb"))
                    {
                        szPathList[2] = file.GetAnoName();
                        szItem[1] = string.Join("\\", szPathList); //文件全路径
                    }
                    else if (szPathList[2].Contains("sd"))
                    {
                        szPathList[2] = file.GetAnoName();
                        szItem[1] = string.Join("\\", szPathList); //文件全路径
                    }
                }
                catch (Exception e)
                {

                }
                szItem[2] = file.ModifyTime().ToString();
                // Folders get the folder label and an empty size, and files get their type and
                // size.
                if (file.IsDirectory())
                {
                    szItem[3] = LanguageResx.GetLanResx("folderMsf");
                    szItem[4] = "";
                }
                else
                {
                    szItem[3] = DataInfoManager.GetFileType(file.FileName());
                    szItem[4] = file.Size().ToString();
                }
                szItem[5] = file.CreateTime().ToString();
                szItem[6] = file.IsDirectory().ToString();
                // Each row is placed at index i, then its cells and list state are refreshed for
                // that index.
                dorderixCurFileList.AddFile(i, szItem, false);
                dorderixCurFileList.RefreshItemCell(i);

                dorderixCurFileList.UpdateList(i);
            }
            for (int i = 0; i < DataInfoManager.m_listSearchPublicFile.Count; i++)
            {
                baseFile file = DataInfoManager.m_listSearchPublicFile[i];

                try
                {
                    // Public results go through the same device-segment replacement as normal
                    // results.
                    szItem[0] = Path.GetFileName(file.FileName().Replace("%2f", "\\"));
                    /*1 usb 2005 盘本地路径转换*/
                    string szPath = file.FileFullPath().Replace("%2f", "\\");
                    szItem[7] = szPath;
                    var szPathList = szPath.Split('\\');
                    if (szPathList[2].Contains("disk_a1"))
                    {
                        szPathList[2] = file.GetAnoName();
                        szItem[1] = string.Join("\\", szPathList); //文件全路径
                    }
                    else if (szPathList[2].Contains("disk_b1"))
                    {
                        szPathList[2] = file.GetAnoName();
                        szItem[1] = string.Join("\\", szPathList); //文件全路径
                    }
                    else if (szPathList[2].Contains("usb"))
                    {
                        szPathList[2] = file.GetAnoName();
                        szItem[1] = string.Join("\\", szPathList); //文件全路径
                    }
                    else if (szPathList[2].Contains("sd"))
                    {
                        szPathList[2] = file.GetAnoName();
                        szItem[1] = string.Join("\\", szPathList); //文件全路径
                    }
                }
                catch (Exception e)
                {

                }
                szItem[2] = file.ModifyTime().ToString();
                if (file.IsDirectory())
                {
                    szItem[3] = LanguageResx.GetLanResx("folderMsf");
                    szItem[4] = "";
                }
                else
                {
                    szItem[3] = DataInfoManager.GetFileType(file.FileName());
                    szItem[4] = file.Size().ToString();
                }
                szItem[5] = file.CreateTime().ToString();
                szItem[6] = file.IsDirectory().ToString();
                dorderixCurFileList.AddFile(i, szItem, false);
                dorderixCurFileList.RefreshItemCell(i);

                dorderixCurFileList.UpdateList(i);
            }

            // Thumbnails for the search view are requested only for visible rows, with the same
            // name lookup and stopping rule as the directory list.
            int[] idx = dorderixCurFileList.GetVisableItemIdx();
            int nVisibleIdx = 0;
            int nTotalShowItem = 0;
            if (idx.Length != 0)
            {
                nVisibleIdx = idx[0];
            }
            nTotalShowItem = dorderixCurFileList.GetViewItemCount() + nVisibleIdx;
            for (int idxItem = nVisibleIdx; idxItem < nTotalShowItem; idxItem++)
            {
                string strItemText = dorderixCurFileList.GetItemValue(idxItem, 0); // 文件名为0列
                baseFile fileFind = DataInfoManager.GetFileItemByName(strItemText);
                if (fileFind == null)
                {
                    /*流程有问题*/
                    break;
                }

                /*刷新第一个缩略图*/
                if (!fileFind.IsDirectory() && !dorderixCurFileList.IsItemMainImageRefresh(idxItem))
                {
                    if ((WinApi.IsImage(fileFind.FileFullPath()) || WinApi.IsVideo(fileFind.FileFullPath())))
                    {
                        string strThFileName = fileFind.FileName() + "Th" + fileFind.ModifyTime();
                        SetFilePicThumbnail(strThFileName, false);
                    }
                }
            }

            dorderixCurFileList.SetColoumTextAlignment(-1);
            // Unlike the directory list, the loading indicators are left as they are; the control
            // is only flagged to refresh.
            dorderixCurFileList.NeedRefresh();
        }


        /// <summary>
        /// Recomputes the list display and then repaints it, without changing any row data.
        /// </summary>
        public void RefreshFileList()
        {
            dorderixCurFileList.UpdateListDisplay();
            dorderixCurFileList.Refresh();
        }

        // 本地搜索文件名转换为服务器路径
        public string GetSearchFileFullPath(string path)
        {
            string strfullPath = null;

            try
            {
                // For "\mnt\<DISK text>1\a.txt" the third part matches the localized DISK label
                // plus "1" and becomes "disk_a1", giving "\mnt\disk_a1\a.txt".
                string[] szPathList = path.Split('\\');
                if (szPathList == null)
                {
                    return null;
                }

                // A path with an empty third segment returns null; a path with fewer than three
                // segments throws, and the catch below makes the result null.
                if (string.IsNullOrEmpty(szPathList[2]))
                {
                    return null;
                }

                if (szPathList[2].Contains(LanguageResx.GetLanResx("DISK") + "1"))
                {
                    szPathList[2] = "disk_a1";
                    strfullPath = string.Join("\\", szPathList); //文件全路径
                }
                else if (szPathList[2].Contains(LanguageResx.GetLanResx("DISK") + "2"))
                {
                    szPathList[2] = "disk_b1";
                    strfullPath = string.Join("\\", szPathList); //文件全路径
                }
                else if (szPathList[2].Contains("USB") && !szPathList[2].Contains("USB-C"))
                {
                    szPathList[2] = "usb_a1";
                    strfullPath = string.Join("\\", szPathList); //文件全路径
                }
                else if (szPathList[2].Contains("USB-C"))
                {
                    szPathList[2] = "usb_b1";
                    strfullPath = string.Join("\\", szPathList); //文件全路径
                }
                else if (szPathList[2].Contains("SDCARD"))
                {
                    szPathList[2] = "sd_a1";
                    strfullPath = string.Join("\\", szPathList); //文件全路径
                }
            }
            catch (Exception e)
            {
            }
            // strfullPath stays null when no known device label matches or when an exception was
            // caught.
            return strfullPath;

        }

        // 确定是否是上传中的文件夹
        private bool DirIsUpLoading(string strFileName)
        {
            bool bRet = false;
            string[] szListUploadDir = FileTransmit.GetUploadDirectoryList();
            if (szListUploadDir.Count() > 0)
            {
                for (int i = 0; i < szListUploadDir.Count(); i++)
                {
                    string[] szDirList = szListUploadDir[i].Split('|');
                    // Entries with fewer than two '|'-separated parts are skipped, so index 1 is
                    // always present when it is read below.
                    if (szDirList.Length < 2)
                    {
                        continue;
                    }
                    if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == szDirList[1].Replace("%2f", "\\"))
                    {
                        // The name is compared with the last segment of element 0 exactly as
                        // stored, with no "%2f" replacement on that side.
                        if (strFileName == Path.GetFileName(szDirList[0]))
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }

            return bRet;
        }
        #endregion

    }
}
