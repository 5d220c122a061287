/*
 * Handles the My Space form's path navigation, download start, search start and list-column setup,
 * all through the shared DataInfoManager state. Back, forward and breadcrumb clicks each turn a
 * path into the "%2f"-separated form and set or check the current path. They then ask
 * RequestManager for a listing and redraw the list at once, with a loading circle when no listing
 * is held yet. Each navigation handler ends by setting the back and forward buttons and copying
 * that state into separate flags for the My Space and public-share sources. Downloads are gathered
 * in one FileConflictProcess and then queued in m_queDownloadFile, while search results go into a
 * mutex-guarded queue that SetSearchList drains. SetFileList, SetSearchList and SetDiskList
 * rebuild the list view's columns and run before a listing of that kind is shown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class MySpaceForm : BaseForm
    {
        #region MySpaceForm Component Event
        /// <summary>
        /// Back button handler: steps the path record one entry back and shows that folder. A
        /// "drives" or empty result goes to the home page. A path that FileIsExisted rejects shows
        /// a warning and returns early without reaching the button-state block. Otherwise the list
        /// header is rebuilt, the current path is set and a fresh listing is requested for the
        /// active data source.
        /// </summary>
        public void OnBtnLastPathClick(object sender, EventArgs e)
        {
            // Leaves selection mode and calls DistoryEditBox before the list contents are replaced
            // below.
            dorderixCurFileList.setmyspaceInselect(false);
            dorderixCurFileList.DistoryEditBox();
            // 获取path向前操作堆栈 获取失败返回首页不进行请求
            string strPath = DataInfoManager.MoveCurrentPath(true);
            // The constants sit on the left of ==, so a null strPath simply fails both checks
            // instead of throwing.
            if ("drives" == strPath || "" == strPath)
            {
                MoveToHomePage();
            }
            else
            {
                // When the existence check fails, GetLastCode is read at once so the branch below
                // acts on the code from this check.
                if (!FileRequest.FileIsExisted(strPath))
                {
                    int iErrorCode = FileRequest.GetLastCode();
                    // Turns the "%2f" separators back into backslashes for the message, e.g.
                    // "%2fdrives%2fA%2fb" becomes "\drives\A\b".
                    string strLastPath = strPath.Replace("%2f", "\\");
                    // Code -2009 only warns and keeps the listing on screen, -2025 resets the
                    // whole history, and any other failure code returns with no message at all.
                    if (iErrorCode == -2009)
                    {
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            // In the public source the share root inside the message is replaced
                            // by a backslash and the localized share-space name.
                            strLastPath = strLastPath.Replace(DataInfoManager.GetPublicSharePath().Replace("%2f", "\\"), "\\" + LanguageResx.GetLanResx("shareSpaceMsf"));
                        }
                        // 网络请求后发现不存在刷新我的空间页面 然后弹框方式容易出卡到弹框方式
                        DorderixMessageBox.ShowWarningMessageBox(strLastPath + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        // The path record steps forward again here to match the shown folder. The
                        // returned path is never requested, because the method returns right after
                        // this block.
                        strPath = DataInfoManager.MoveCurrentPath(false);
                    }
                    else if (iErrorCode == -2025)
                    {
                        // Code -2025 resets navigation: home page, an empty path record, current
                        // path "drives" and both arrow buttons disabled, so no stale entry can be
                        // revisited.
                        DorderixMessageBox.ShowWarningMessageBox(strLastPath + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        MoveToHomePage();
                        DataInfoManager.ClearPathRecord();
                        DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                        BtnLastPath.Enabled = false;
                        BtnNextPath.Enabled = false;
                    }
                    // Returning here skips the button-state block at the end, so the arrows keep
                    // their earlier state after -2009 and stay disabled after -2025.
                    return;
                }
                // If the data source is neither normal nor public, action stays FROM_DEFAULT and
                // neither branch below sets the path or sends a request.
                ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                // 设置为移动路径 使用显示缓冲区中的内容 不使用查询缓冲区中的内容
                DataInfoManager.SaveToBuffer();
                // 设置列表头显示
                SetFileList();
                // The normal and public branches differ only in the ACTION_FROM tag passed to both
                // SetCurrentPath and GetFileList.
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    action = ACTION_FROM.FROM_FILELIST;
                    DataInfoManager.SetCurrentPath(strPath, action);
                    RequestManager.GetFileList(strPath, ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    action = ACTION_FROM.FORM_PUBLICLIST;
                    DataInfoManager.SetCurrentPath(strPath, action);
                    RequestManager.GetFileList(strPath, ACTION_FROM.FORM_PUBLICLIST);
                }
                // 请求获取结果 有结果的话就更新显示列表 无结果显示为空 等待获取成功后更新
                if (DataInfoManager.GetCurrFileList())
                {
                    // Both branches clear and redraw the list the same way; only the else branch
                    // starts the loading circle, for the case where no listing is held yet.
                    ClearFileList();
                    UpDateFileList(true);
                    UpdateFullPath(strPath);
                }
                else
                {
                    ClearFileList();
                    UpDateFileList(true);
                    UpdateFullPath(strPath);
                    dorderixCurFileList.SetLoadingCircle(true);
                }
            }
            // 设置 上一选项 下一选项 是否可用
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                // After a step back there is always an entry ahead, so Forward is enabled without
                // a check. Back stays enabled only while the record index is above 0, e.g. index 0
                // disables it. The same state is kept in the m_bmyspace flags.
                BtnNextPath.Enabled = true;
                DataInfoManager.m_bmyspaceNextBtnEnable = true;
                if (DataInfoManager.GetCurrentPathRecordIndex() > 0)
                {
                    BtnLastPath.Enabled = true;
                    DataInfoManager.m_bmyspaceLastBtnEnable = true;
                }
                else
                {
                    BtnLastPath.Enabled = false;
                    DataInfoManager.m_bmyspaceLastBtnEnable = false;
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                // Same rule as the normal source, stored in the m_bpublic flags instead.
                BtnNextPath.Enabled = true;
                DataInfoManager.m_bpublicNextBtnEnable = true;
                if (DataInfoManager.GetCurrentPathRecordIndex() > 0)
                {
                    BtnLastPath.Enabled = true;
                    DataInfoManager.m_bpublicLastBtnEnable = true;
                }
                else
                {
                    BtnLastPath.Enabled = false;
                    DataInfoManager.m_bpublicLastBtnEnable = false;
                }
            }
        }

        /// <summary>
        /// Forward button handler, the mirror of OnBtnLastPathClick: it steps the record forward
        /// and runs the same checks, listing request and redraw. On code -2009 it steps back again
        /// so the record index matches the folder still shown.
        /// </summary>
        private void OnBtnNextPathClick(object sender, EventArgs e)
        {
            dorderixCurFileList.setmyspaceInselect(false);
            dorderixCurFileList.DistoryEditBox();
            string strPath = DataInfoManager.MoveCurrentPath(false);
            if ("drives" == strPath || "" == strPath)
            {
                MoveToHomePage();
            }
            else
            {
                if (!FileRequest.FileIsExisted(strPath))
                {
                    int iErrorCode = FileRequest.GetLastCode();
                    string strLastPath = strPath.Replace("%2f", "\\");
                    if (iErrorCode == -2009)
                    {
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            strLastPath = strLastPath.Replace(DataInfoManager.GetPublicSharePath().Replace("%2f", "\\"), "\\" + LanguageResx.GetLanResx("shareSpaceMsf"));
                        }
                        // 网络请求后发现不存在刷新我的空间页面 然后弹框方式容易出卡到弹框方式
                        DorderixMessageBox.ShowWarningMessageBox(strLastPath + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        // Undoes the forward step above; the returned path is not requested,
                        // because the method returns right after this block.
                        strPath = DataInfoManager.MoveCurrentPath(true);
                    }
                    else if (iErrorCode == -2025)
                    {
                        DorderixMessageBox.ShowWarningMessageBox(strLastPath + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        MoveToHomePage();
                        DataInfoManager.ClearPathRecord();
                        DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                        BtnLastPath.Enabled = false;
                        BtnNextPath.Enabled = false;
                    }
                    return;
                }
                ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                // 设置为移动路径 使用显示缓冲区中的内容 不使用查询缓冲区中的内容
                DataInfoManager.SaveToBuffer();
                // 设置列表头显示
                SetFileList();
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    action = ACTION_FROM.FROM_FILELIST;
                    DataInfoManager.SetCurrentPath(strPath, action);
                    RequestManager.GetFileList(strPath, ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    action = ACTION_FROM.FORM_PUBLICLIST;
                    DataInfoManager.SetCurrentPath(strPath, action);
                    RequestManager.GetFileList(strPath, ACTION_FROM.FORM_PUBLICLIST);
                }
                // 请求获取结果 有结果的话就更新显示列表 无结果显示为空 等待获取成功后更新
                if (DataInfoManager.GetCurrFileList())
                {
                    ClearFileList();
                    UpDateFileList(true);
                    UpdateFullPath(strPath);
                }
                else
                {
                    ClearFileList();
                    UpDateFileList(true);
                    UpdateFullPath(strPath);
                    dorderixCurFileList.SetLoadingCircle(true);
                }
            }
            // 设置 上一选项 下一选项 是否可用
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                // After a step forward there is always an entry behind, so Back is enabled.
                // Forward stays enabled only while the index is below count - 1, e.g. with 3
                // entries index 1 keeps it on and index 2 turns it off.
                BtnLastPath.Enabled = true;
                DataInfoManager.m_bmyspaceLastBtnEnable = true;
                if (DataInfoManager.GetCurrentPathRecordIndex() < (DataInfoManager.GetPathRecordCount() - 1))
                {
                    BtnNextPath.Enabled = true;
                    DataInfoManager.m_bmyspaceNextBtnEnable = true;
                }
                else
                {
                    BtnNextPath.Enabled = false;
                    DataInfoManager.m_bmyspaceNextBtnEnable = false;
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                BtnLastPath.Enabled = true;
                DataInfoManager.m_bpublicLastBtnEnable = true;
                // Same rule for the public source, kept in the m_bpublic flags.
                if (DataInfoManager.GetCurrentPathRecordIndex() < (DataInfoManager.GetPathRecordCount() - 1))
                {
                    BtnNextPath.Enabled = true;
                    DataInfoManager.m_bpublicNextBtnEnable = true;
                }
                else
                {
                    BtnNextPath.Enabled = false;
                    DataInfoManager.m_bpublicNextBtnEnable = false;
                }
            }
        }

        /// <summary>
        /// Starts downloads for the selected rows while logged in. Each row becomes a DownloadFile
        /// with source, destination, folder flag and size, all fed to one FileConflictProcess; rows
        /// found uploading are skipped and counted. After conflict handling, every file the process
        /// kept is queued in m_queDownloadFile.
        /// </summary>
        private void OnBtnDownLoadClick(object sender, MouseEventArgs e)
        {

            BuriedPoint.updateFunctionInfo("download");
            DataInfoManager.isFirstDownd = true;

            // Resets the download-cancel flag before the new batch is built.
            if (DataInfoManager.GetDownCancelTransmitFile())
            {
                DataInfoManager.SetDownCancelTransmitFile(false);
            }
            dorderixCurFileList.DistoryEditBox();
            // Row indexes of the current selection; an empty selection leaves only the flag
            // changes above.
            int[] CurSelect = dorderixCurFileList.GetSelectFileIndex();
            int count = 0;
            if ((CurSelect.Length != 0) && (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN))
            {
                // 下载冲突检测框起用
                FileConflictProcess fileConflictProcess = new FileConflictProcess();

                // 下载传输完成后在 传输列表显示 判断是否在本页面
                fileConflictProcess.DeteleTransCompleteList += new FileConflictProcess.EventDeleteTransList(OnDeteleTransCompleteList);

                // The process is marked as a download batch before any file is added to it.
                fileConflictProcess.SetLoadMark(FileConflictProcess.LOADMARK.Download);
                // strDownLoadPath is read once and passed with every file, while dstPath below
                // calls GetDownLoadPath again for each row.
                string strDownLoadPath = DataInfoManager.GetDownLoadPath();
                if (CurSelect.Length != 0)
                {
                    // 清空数据库文件信息判填写状态 
                    FileTransmit.SetDownLoadFromDatabase(false);
                }

                foreach (int index in CurSelect)
                {
                    // These two cells decide the source: strRelFilePath ends up null when the
                    // "Location" cell is null, and otherwise takes the "realLocation" cell.
                    string strRealFilePath = dorderixCurFileList.GetCellValue(index, "Location");
                    string strRealLocation = dorderixCurFileList.GetCellValue(index, "realLocation");
                    string strRelFilePath = null;
                    if (strRealFilePath == null)
                    {
                        strRelFilePath = strRealFilePath;
                    }
                    else
                    {
                        strRelFilePath = strRealLocation;
                    }
                    string strFileName = dorderixCurFileList.GetItemValue(index, 0);

                    // CheckFileisUploading is given the current folder joined to the row name with
                    // "%2f".
                    bool bUploading = CheckFileisUploading(DataInfoManager.GetCurrentPath() + "%2f" + strFileName);

                    if (strRelFilePath != null)
                    {
                        // 将文件所在目录的文件写入缓冲区
                        string strParentPath = strRelFilePath.Substring(0, strRelFilePath.LastIndexOf("\\"));
                        strParentPath = strParentPath.Replace("\\", "%2f");
                        // The parent folder's files are buffered once per path. Every file in the
                        // current public list whose full path contains the parent is copied into a
                        // new list under that key. Each buffered file then goes into the name map
                        // unless its name is already there, so with duplicate names the first one
                        // mapped stays.
                        if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource)
                        {
                            if (!DataInfoManager.m_bufferPublicFiles.ContainsKey(strParentPath))
                            {
                                List<baseFile> listDirFiles = new List<baseFile>();
                                for (int iFile = 0; iFile < DataInfoManager.m_listPublicFile.Count; iFile++)
                                {
                                    // Contains is a substring test, so files in deeper subfolders
                                    // of the parent also match and are buffered with it.
                                    if (DataInfoManager.m_listPublicFile[iFile].FileFullPath().Contains(strParentPath))
                                    {
                                        listDirFiles.Add(DataInfoManager.m_listPublicFile[iFile]);
                                    }
                                }
                                DataInfoManager.m_bufferPublicFiles.Add(strParentPath, new List<baseFile>(listDirFiles));
                                for (int iFile = 0; iFile < DataInfoManager.m_bufferPublicFiles[strParentPath].Count; iFile++)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加文件", false, "business");
                                    string strBufferName = DataInfoManager.m_bufferPublicFiles[strParentPath][iFile].FileName();
                                    if (!DataInfoManager.m_mapPublicFiles.ContainsKey(strBufferName))
                                    {
                                        DataInfoManager.m_mapPublicFiles.Add(strBufferName, DataInfoManager.m_bufferPublicFiles[strParentPath][iFile]);
                                    }
                                }
                            }
                            else
                            {
                                // When the folder is already buffered, its files are still merged
                                // into the name map, again skipping names already present.
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件已存在再路径中", false, "business");
                                for (int iFile = 0; iFile < DataInfoManager.m_bufferPublicFiles[strParentPath].Count; iFile++)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加文件1", false, "business");
                                    string strBufferName = DataInfoManager.m_bufferPublicFiles[strParentPath][iFile].FileName();
                                    if (!DataInfoManager.m_mapPublicFiles.ContainsKey(strBufferName))
                                    {
                                        DataInfoManager.m_mapPublicFiles.Add(strBufferName, DataInfoManager.m_bufferPublicFiles[strParentPath][iFile]);
                                    }
                                }
                            }
                        }
                        else if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
                        {
                            // The normal source repeats the same buffering with m_lstCurrFile,
                            // m_bufferNormalFiles and m_mapCurrFiles.
                            if (!DataInfoManager.m_bufferNormalFiles.ContainsKey(strParentPath))
                            {
                                List<baseFile> listDirFiles = new List<baseFile>();
                                for (int iFile = 0; iFile < DataInfoManager.m_lstCurrFile.Count; iFile++)
                                {
                                    if (DataInfoManager.m_lstCurrFile[iFile].FileFullPath().Contains(strParentPath))
                                    {
                                        listDirFiles.Add(DataInfoManager.m_lstCurrFile[iFile]);
                                    }
                                }
                                DataInfoManager.m_bufferNormalFiles.Add(strParentPath, new List<baseFile>(listDirFiles));
                                for (int iFile = 0; iFile < DataInfoManager.m_bufferNormalFiles[strParentPath].Count; iFile++)
                                {
                                    string strBufferName = DataInfoManager.m_bufferNormalFiles[strParentPath][iFile].FileName();
                                    if (!DataInfoManager.m_mapCurrFiles.ContainsKey(strBufferName))
                                    {
                                        DataInfoManager.m_mapCurrFiles.Add(strBufferName, DataInfoManager.m_bufferNormalFiles[strParentPath][iFile]);
                                    }
                                }
                            }
                            else
                            {
                                for (int iFile = 0; iFile < DataInfoManager.m_bufferNormalFiles[strParentPath].Count; iFile++)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加文件1", false, "business");
                                    string strBufferName = DataInfoManager.m_bufferNormalFiles[strParentPath][iFile].FileName();
                                    if (!DataInfoManager.m_mapCurrFiles.ContainsKey(strBufferName))
                                    {
                                        DataInfoManager.m_mapCurrFiles.Add(strBufferName, DataInfoManager.m_bufferNormalFiles[strParentPath][iFile]);
                                    }
                                }
                            }
                        }
                    }

                    // 文件不允许下载 不处理
                    if (true == bUploading)
                    {
                        // Uploading rows are only counted; a single tooltip after the loop reports
                        // them, however many there are.
                        count++;
                        continue;
                    }
                    bool bIsDirectory = false;
                    // A row counts as a folder when its "Type" cell equals the localized folder
                    // label, so the test follows the current language resources.
                    if (dorderixCurFileList.GetCellValue(index, "Type") == LanguageResx.GetLanResx("folderMsf"))
                    {
                        bIsDirectory = true;
                    }

                    // Rows with a real location download from that path. Other rows use the
                    // current folder plus the name, which needs a non-empty name and a current
                    // path other than the "drives" home.
                    if (!string.IsNullOrEmpty(strRelFilePath))
                    {
                        string srcPath = strRelFilePath.Replace("\\", "%2f");  //将“\“转换生成新的字符串“％２f”
                        // The destination is the download folder plus the row name, so every
                        // selected item lands directly in that folder.
                        string dstPath = DataInfoManager.GetDownLoadPath() + "\\" + strFileName;

                        DownloadFile downloadFile = FileFactory.Instance().CreateDownloadFile(srcPath, true);
                        downloadFile.SetDestPath(dstPath);
                        downloadFile.SetDirectory(bIsDirectory);
                        // Size falls back to the locally known size, and the server size wins only
                        // when positive, e.g. local 0 and server 4096 give 4096, while server 0 or
                        // -1 keeps the local value.
                        long lFileSize = DataInfoManager.GetFileSize(strFileName);
                        long FileSize = FileRequest.GetFileSize(srcPath,false);
                        if (FileSize > 0)
                        {
                            lFileSize = FileSize;
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取文件大小小于0", false, "business");
                        }
                        downloadFile.SetSize(lFileSize);
                        fileConflictProcess.AddDownLoadFile(downloadFile, strDownLoadPath);
                        // 删除数据源对象的当前数据 
                        try
                        {
                            // The queued file is removed from the active source's list through the
                            // name map. A name missing from the map throws KeyNotFoundException,
                            // which the empty catch absorbs so the loop carries on.
                            if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource)
                            {
                                DataInfoManager.m_listPublicFile.Remove(DataInfoManager.m_mapPublicFiles[strFileName]);
                            }
                            else if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
                            {
                                DataInfoManager.m_lstCurrFile.Remove(DataInfoManager.m_mapCurrFiles[strFileName]);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if ((!string.IsNullOrEmpty(strFileName)) && (DataInfoManager.GetCurrentPath() != "drives"))
                    {
                        string srcPath = DataInfoManager.GetCurrentPath() + "%2f" + strFileName;
                        // Only the destination name turns "%25" into "%", e.g. "a%25b" is saved as
                        // "a%b" while the source path keeps "a%25b".
                        string dstPath = DataInfoManager.GetDownLoadPath() + "\\" + strFileName.Replace("%25", "%");

                        DownloadFile downloadFile = FileFactory.Instance().CreateDownloadFile(srcPath, true);
                        downloadFile.SetDestPath(dstPath);
                        downloadFile.SetDirectory(bIsDirectory);
                        long lFileSize = DataInfoManager.GetFileSize(strFileName);
                        long FileSize = FileRequest.GetFileSize(srcPath, false);
                        if (FileSize > 0)
                        {
                            lFileSize = FileSize;
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取文件大小小于0", false, "business");
                        }
                        downloadFile.SetSize(lFileSize);
                        fileConflictProcess.AddDownLoadFile(downloadFile, strDownLoadPath);
                    }
                }
                if (count > 0)
                {
                    DorderixMessageBox dorderixMessageBox = new DorderixMessageBox();
                    dorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                }

                // ConflictProcess runs once, after all rows are added; its process map then holds
                // the files that go on to transfer.
                fileConflictProcess.ConflictProcess();

                for (int i = 0; i < fileConflictProcess.GetProcessFileMap().Count(); i++)
                {
                    DownloadFile process = fileConflictProcess.GetProcessFileMap()[i] as DownloadFile;
                    // Each kept file's source path is reset to its FileFullPath before it joins
                    // m_queDownloadFile.
                    process.SetSrcPath(process.FileFullPath());
                    m_queDownloadFile.Enqueue(process);
                }
            }
        }
        /// <summary>
        /// Reports whether any upload task's destination file name equals the argument. Each
        /// destination is decoded from "%2f" to backslashes and cut to its last part with
        /// Path.GetFileName, so the argument is compared as a bare name, e.g.
        /// "%2fdrives%2fA%2fb.txt" matches "b.txt". The loop does not stop early; one match
        /// anywhere gives true.
        /// </summary>
        private bool ExistInUpLoadTask(string strFilePath)
        {
            bool bResault = false;
            if (FileTransmit.GetUpLoadTaskCount() > 0)
            {
                int iTaskCount = FileTransmit.GetUpLoadTaskCount();
                List<Int32> listUploadingId = FileTransmit.GetUpLoadingTaskID();
                for (int i = 0; i < iTaskCount; ++i)
                {
                    string strUploadFileName = Path.GetFileName(FileTransmit.GetUpLoadDestPathByIndex(i).Replace("%2f", "\\"));
                    if (strUploadFileName == strFilePath)
                    {
                        bResault = true;
                    }
                }
            }
            return bResault;
        }
        /// <summary>
        /// Shows strFullPath in the path bar and ignores null or empty input. In the public source
        /// the share path inside it is replaced by the localized share-space name, and an empty
        /// share path clears the shown text. Refresh repaints the form right away.
        /// </summary>
        public void UpdateFullPath(string strFullPath)
        {
            if (string.IsNullOrEmpty(strFullPath))
            {
                return;
            }
            if (null != DataInfoManager.GetPublicSharePath() && strFullPath.Contains(DataInfoManager.GetPublicSharePath()) && DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                if (!string.IsNullOrEmpty(DataInfoManager.GetPublicSharePath()))
                {
                    strFullPath = strFullPath.Replace(DataInfoManager.GetPublicSharePath(), LanguageResx.GetLanResx("shareSpaceMsf"));
                }
                else
                {
                    strFullPath = "";
                }
            }
            dorderixFilePathCtrl.AddFullPath(strFullPath);
            this.Refresh();
        }

        /// <summary>
        /// Breadcrumb item click: sender is the clicked path with backslash levels, e.g.
        /// "\drives\A". It rebuilds the "%2f" path, goes home for "\drives" and otherwise requests
        /// the folder listing. Afterwards Forward is off and Back is on.
        /// </summary>
        private void OnPathItemClick(object sender, EventArgs e)
        {
            string strFullPath = (string)sender;
            //移除标题右键菜单
            dorderixCurFileList.setmyspaceInselect(false);
            if (null == strFullPath)
            {
                return;
            }
            string strPathToBeConvert = DataInfoManager.GetCurrentPath();
            string strSD = null;
            // With isHidePath and isOpen set in the normal source, and a clicked path that differs
            // from the current one, two levels of the current path are put back. Parts 2 and 3 of
            // the split, e.g. "A" and "B", give strSD "A\B", and "\drives\C" becomes
            // "\drives\A\B\C". Index 8 is just past "\drives\". Part 2 containing "usb_" or "sd_"
            // skips this.
            if (DataInfoManager.isHidePath && strPathToBeConvert != strFullPath && strFullPath != @"\drives" && DataInfoManager.isOpen && DataInfoManager.m_dataSource != ActiveDataSource.DATA_PUBLIC)
            {
                if (!string.IsNullOrEmpty(strPathToBeConvert))
                {
                    //获取前一个磁盘名和后面的磁盘名写入路径
                    String[] pathIfDisk = strPathToBeConvert.Split(new string[] { "%2f" }, StringSplitOptions.None);
                    String pathIfDiskSd = null;
                    if (pathIfDisk.Length >= 4 && !pathIfDisk[2].Contains("usb_") && !pathIfDisk[2].Contains("sd_"))
                    {
                        pathIfDiskSd = pathIfDisk[2] + "\\" + pathIfDisk[3];
                        strSD = pathIfDiskSd;
                        if (strFullPath.Length >= 8)
                        {
                            if (strFullPath != @"\drives\" + strSD)
                                strFullPath = strFullPath.Insert(8, strSD + @"\");
                        }
                    }
                }
            }
            // Turns the localized share-space label back into the real share path, the reverse of
            // the replacement in UpdateFullPath.
            if (strFullPath.Contains(@"\" + LanguageResx.GetLanResx("shareSpaceMsf")))
            {
                strFullPath = strFullPath.Replace(@"\" + LanguageResx.GetLanResx("shareSpaceMsf"), DataInfoManager.GetPublicSharePath());
            }
            //移动路径处理
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            // 设置为移动路径 使用显示缓冲区中的内容 不使用查询缓冲区中的内容
            DataInfoManager.SaveToBuffer();
            // Home: the disk header is set and disks are requested; cached disk info is shown at
            // once, otherwise the loading circle is started.
            if (strFullPath == @"\drives")
            {
                //移动到首页
                SetDiskList();
                DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
                if (DataInfoManager.GetDeviceDiskInfoList().Count > 0)
                {
                    ClearFileList();
                    // 获取成功 显示为磁盘列表
                    ShowDiskView(DataInfoManager.GetDeviceDiskInfoList());
                    UpdateFullPath("drives");
                    // Logs class, method and line with the current path; StackFrame(true) reads
                    // file line info, which gives 0 when no debug symbols are present.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 我的空间主页取自缓冲区 路径：" + DataInfoManager.GetCurrentPath(), false, "business");
                }
                else
                {
                    ClearFileList();
                    UpdateFullPath("drives");
                    dorderixCurFileList.SetLoadingCircle(true);
                }
            }
            else
            {
                //移动到文件夹
                SetFileList();
                // If the path contains any disk's name, the whole path is replaced by that disk's
                // path with "\/" pairs turned into "%2f". The first match wins, disks with empty
                // names are never matched, and errors on a disk entry are ignored.
                List<diskInfo> diskInfo = DataInfoManager.GetDeviceDiskInfoList();
                foreach (diskInfo item in diskInfo)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(item.strDiskName))
                            if (strFullPath.Contains(item.strDiskName))
                            {
                                strFullPath = item.strDiskPath.Replace("\\/", "%2f");
                                break;
                            }
                    }
                    catch
                    {
                    }
                }
                ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    action = ACTION_FROM.FROM_FILELIST;
                    // 先根据 path 请求磁盘列表 若获取不成功再创建路径记录
                    string dfPath = DataInfoManager.SetCurrentPath(strFullPath.Replace("\\", "%2f"), action);
                    // The request uses the path that SetCurrentPath returns, not strFullPath as
                    // passed in.
                    RequestManager.GetFileList(dfPath, ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    action = ACTION_FROM.FORM_PUBLICLIST;
                    // 先根据 path 请求磁盘列表 若获取不成功再创建路径记录
                    string dfPath = DataInfoManager.SetCurrentPath(strFullPath.Replace("\\", "%2f"), action);
                    RequestManager.GetFileList(dfPath, ACTION_FROM.FORM_PUBLICLIST);
                }
                // Both branches redraw from what is held and show the "%2f" form in the path bar;
                // only a missing listing adds the loading circle.
                if (DataInfoManager.GetCurrFileList())
                {
                    ClearFileList();
                    UpDateFileList(true);
                    UpdateFullPath(strFullPath.Replace("\\", "%2f"));
                }
                else
                {
                    ClearFileList();
                    UpDateFileList(true);
                    UpdateFullPath(strFullPath.Replace("\\", "%2f"));
                    dorderixCurFileList.SetLoadingCircle(true);
                }
            }
            // 更改上下页按钮状态
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                // After any breadcrumb jump Forward is turned off and Back on, in both the buttons
                // and the per-source flags.
                BtnNextPath.Enabled = false;
                BtnLastPath.Enabled = true;
                DataInfoManager.m_bmyspaceLastBtnEnable = true;
                DataInfoManager.m_bmyspaceNextBtnEnable = false;
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                BtnNextPath.Enabled = false;
                BtnLastPath.Enabled = true;
                DataInfoManager.m_bpublicLastBtnEnable = true;
                DataInfoManager.m_bpublicNextBtnEnable = false;
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "PathItemChange : " + strFullPath, false, "business");
            // SaveToBuffer runs a second time, now with the new current path set.
            DataInfoManager.SaveToBuffer();
        }


        /// <summary>
        /// Breadcrumb drop-down button: lists the children of the clicked level instead of moving
        /// there. "\drives" shows the cached disk list. Any other level is turned into "%2f" form,
        /// the share label is swapped for the share path, a FROM_PATHITEM listing is requested, and
        /// the drop-down is filled from the buffer.
        /// </summary>
        private void OnPathItemBtnClick(object sender, EventArgs e)
        {
            string strFullPath = (string)sender;
            string strPathToBeConvert = DataInfoManager.GetCurrentPath();
            string strSD = null;
            if (null == strFullPath)
            {
                return;
            }
            // Same level reinsertion as OnPathItemClick, but without the "usb_"/"sd_" exclusion
            // and without needing the clicked path to differ from the current one.
            if (DataInfoManager.isHidePath && strFullPath != @"\drives" && DataInfoManager.m_dataSource != ActiveDataSource.DATA_PUBLIC && DataInfoManager.isOpen)
            {
                if (!string.IsNullOrEmpty(strPathToBeConvert))
                {
                    //获取前一个磁盘名和后面的磁盘名写入路径
                    String[] pathIfDisk = strPathToBeConvert.Split(new string[] { "%2f" }, StringSplitOptions.None);
                    String pathIfDiskSd = null;
                    if (pathIfDisk.Length >= 4)
                    {
                        pathIfDiskSd = pathIfDisk[2] + "\\" + pathIfDisk[3];

                        strSD = pathIfDiskSd;
                        if (strFullPath.Length >= 8)
                        {
                            if (strFullPath != @"\drives\" + strSD)
                                strFullPath = strFullPath.Insert(8, strSD + @"\");
                        }
                    }
                }
            }
            // 此处传递的 strFullPath 为完整路径 含有"\\"标识 路径分级为 "%2f"
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Default);
            if (@"\drives" == strFullPath)
            {
                // 直接获取磁盘列表
                List<diskInfo> diskInfo = DataInfoManager.GetDeviceDiskInfoList();
                if (null != diskInfo)
                {
                    dorderixFilePathCtrl.DropItemFiles(diskInfo);
                }
            }
            else
            {
                string strPath = strFullPath.Replace("\\", "%2f");
                // E.g. "\<share label>\x" becomes "%2f<share label>%2fx" and then "<share
                // path>%2fx".
                strPath = strPath.Replace("%2f" + LanguageResx.GetLanResx("shareSpaceMsf"), DataInfoManager.GetPublicSharePath());
                RequestManager.GetFileList(strPath, ACTION_FROM.FROM_PATHITEM);
                // The drop-down is filled from whatever the buffer already holds for strPath,
                // right after the request is sent.
                DataInfoManager.PathDropItemFromBuffer(strPath);
                PathItemDrop();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "PathItemDropRequest : " + strFullPath, false, "business");
            }
            // 设置上下页选择按钮状态
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                // The arrows are set as after a jump, even though only a drop-down was opened.
                BtnNextPath.Enabled = false;
                BtnLastPath.Enabled = true;
                DataInfoManager.m_bmyspaceLastBtnEnable = true;
                DataInfoManager.m_bmyspaceNextBtnEnable = false;
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                BtnNextPath.Enabled = false;
                BtnLastPath.Enabled = true;
                DataInfoManager.m_bpublicLastBtnEnable = true;
                DataInfoManager.m_bpublicNextBtnEnable = false;
            }
        }

        private void OnSearchBoxBtnClick(object sender, EventArgs e)
        {
            // sender carries the search text. Only a non-empty text while logged in starts a
            // search; both result lists are cleared and the search layout is set before
            // StartSearch.
            if (!string.IsNullOrEmpty((string)sender) && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                DataInfoManager.m_listSearchNormalFile.Clear();
                DataInfoManager.m_listSearchPublicFile.Clear();
                SetSearchList();
                DataInfoManager.isSearch = true;
                FileTransmit.StartSearch((string)sender);
            }
        }
        /// <summary>
        /// Result callback: the edit box is removed, then the result is queued while holding
        /// m_MutexSearchQue, so the enqueue does not overlap other holders of that mutex.
        /// </summary>
        private void SearchResaultGet(baseFile fileItem)
        {
            dorderixCurFileList.DistoryEditBox();
            m_MutexSearchQue.WaitOne();
            m_queSearchResault.Enqueue(fileItem);
            m_MutexSearchQue.ReleaseMutex();
        }
        #endregion
        #region MySpaceForm Operation Function
        /// <summary>
        /// Switches the list view to search mode: results still queued from an earlier search are
        /// drained and dropped, and the columns are rebuilt. listformat has 8 fields, of which the
        /// first 5 get headers; "Location" and "realLocation" are the cells OnBtnDownLoadClick
        /// reads.
        /// </summary>
        public void SetSearchList()
        {
            dorderixCurFileList.ClearHeadAndInfoIndex();
            dorderixCurFileList.ClearAllFile();

            baseFile item = null;
            while (m_queSearchResault.TryDequeue(out item))
            {

            }
            m_bSearchView = true;
            string[] listformat = { "Name", "Location", "MDate", "Type", "Size", "CTime", "IsDir", "realLocation" };
            string[] listHead = { LanguageResx.GetLanResx("nameMsf"),
                                  LanguageResx.GetLanResx("fPathMsf"),
                                  LanguageResx.GetLanResx("mtMsf"),
                                  LanguageResx.GetLanResx("typeMsf"),
                                  LanguageResx.GetLanResx("sizeMsf"),};
            int iColumnCount = listHead.Count();
            dorderixCurFileList.m_nListMode = DorderixListView.LIST_MODE.LIST_SEARCH;
            dorderixCurFileList.m_nDisplayMode = DISPLAY_MODE.MODE_LIST;
            dorderixCurFileList.InitList(listformat);
            dorderixCurFileList.InitHead(listHead);
            dorderixCurFileList.SetColumnCount(iColumnCount);
            for (int iCount = 0; iCount < iColumnCount; ++iCount)
                dorderixCurFileList.m_listHead.AddHeadCell(listHead[iCount]);
            // Widths are set only when exactly 5 head cells exist: 250 + 280 + 100 + 100 + 90 =
            // 820 in total.
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count == 5)
            {
                dorderixCurFileList.SetHeadCellWidthByIndex(0, 250);
                dorderixCurFileList.SetHeadCellWidthByIndex(1, 280);
                dorderixCurFileList.SetHeadCellWidthByIndex(2, 100);
                dorderixCurFileList.SetHeadCellWidthByIndex(3, 100);
                dorderixCurFileList.SetHeadCellWidthByIndex(4, 90);
            }
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
                dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;
            dorderixCurFileList.ClearAllFile();
            dorderixCurFileList.NeedRefresh();
            // Progress names kept for the earlier view are cleared along with the list.
            m_listProgressFileName.Clear();
            dorderixCurFileList.EnableMenuPoup(true);
        }
        /// <summary>
        /// Folder layout: stops any running search, turns sorting on, and sets 6 data fields with 4
        /// headers. It restores m_nFileDisplayMode, while SetSearchList forces list mode, so the
        /// chosen view returns when a search is left.
        /// </summary>
        public void SetFileList()
        {
            //设置搜索停止
            FileTransmit.StopSearch();
            dorderixCurFileList.ClearHeadAndInfoIndex();
            dorderixCurFileList.setmyspaceInselect(false);
            dorderixCurFileList.ClearAllFile();
            m_bSearchView = false;
            //设置允许排序
            dorderixCurFileList.BeSort = true;

            string[] listformat = { "Name", "MDate", "Type", "Size", "CTime", "IsDir" };
            string[] listHead = { LanguageResx.GetLanResx("nameMsf"),
                                  LanguageResx.GetLanResx("mtMsf"),
                                  LanguageResx.GetLanResx("typeMsf"),
                                  LanguageResx.GetLanResx("sizeMsf"),};
            int iColumnCount = 4;
            dorderixCurFileList.m_nListMode = DorderixListView.LIST_MODE.LIST_FILE;
            dorderixCurFileList.InitList(listformat);
            dorderixCurFileList.InitHead(listHead);
            dorderixCurFileList.SetColumnCount(iColumnCount);
            for (int iCount = 0; iCount < iColumnCount; ++iCount)
                dorderixCurFileList.m_listHead.AddHeadCell(listHead[iCount]);
            // Widths apply only with exactly 4 head cells: 250 + 180 + 110 + 100 = 640 in total.
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count == 4)
            {
                dorderixCurFileList.SetHeadCellWidthByIndex(0, 250);
                dorderixCurFileList.SetHeadCellWidthByIndex(1, 180);
                dorderixCurFileList.SetHeadCellWidthByIndex(2, 110);
                dorderixCurFileList.SetHeadCellWidthByIndex(3, 100);
            }

            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
                dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;

            dorderixCurFileList.SetDisplayMode(m_nFileDisplayMode);
            dorderixCurFileList.EnableMenuPoup(true);
        }
        /// <summary>
        /// Disk (home) layout: stops any search and turns sorting off. The first header uses the
        /// space label when isSpacePath is set, else the disk label.
        /// </summary>
        public void SetDiskList()
        {
            //设置搜索停止
            FileTransmit.StopSearch();
            dorderixCurFileList.setmyspaceInselect(false);
            dorderixCurFileList.ClearAllFile();
            dorderixCurFileList.ClearHeadAndInfoIndex();
            m_bSearchView = false;
            //不允许排序
            dorderixCurFileList.BeSort = false;

            string[] listformat = { "Name", "Format", "Type", "Size", "Used" };
            string diskname = LanguageResx.GetLanResx("hddMsf");
            if (DataInfoManager.isSpacePath)
            {
                diskname = LanguageResx.GetLanResx("spaceAsf");
            }
            string[] listHead = { diskname,
                                  LanguageResx.GetLanResx("formatMsf"),
                                  LanguageResx.GetLanResx("typeMsf"),
                                  LanguageResx.GetLanResx("sizeMsf"),
                                  LanguageResx.GetLanResx("occupiedMsf")};
            int iColumnCount = 4;
            dorderixCurFileList.m_nListMode = DorderixListView.LIST_MODE.LIST_DISK;
            dorderixCurFileList.InitList(listformat);
            dorderixCurFileList.InitHead(listHead);
            dorderixCurFileList.SetColumnCount(iColumnCount);
            for (int iCount = 0; iCount < iColumnCount; ++iCount)
                dorderixCurFileList.m_listHead.AddHeadCell(listHead[iCount]);
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count == 4)
            {
                dorderixCurFileList.SetHeadCellWidthByIndex(0, 250);
                dorderixCurFileList.SetHeadCellWidthByIndex(1, 180);
                dorderixCurFileList.SetHeadCellWidthByIndex(2, 110);
                dorderixCurFileList.SetHeadCellWidthByIndex(3, 100);
            }

            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
                dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;
            m_listProgressFileName.Clear();
            // The popup menu is turned off here, while the file and search layouts turn it on.
            dorderixCurFileList.EnableMenuPoup(false);
        }
        #endregion


    }
}
