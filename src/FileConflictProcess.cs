/*
 * Sorts files queued for download or upload by how their names clash with entries in the
 * destination folder, asks the user how to settle each kind of clash, and collects the accepted
 * items in one result list. AddDownLoadFile or AddUpLoadFile is called for each item first; each
 * compares the item's name with a cached listing of the destination and puts the item into one of
 * five buckets. ConflictProcess is called afterwards. It settles folder-versus-file clashes, then
 * file-versus-folder clashes, then items already transferred, then plain name clashes, and finally
 * appends the items with no clash. GetProcessFileMap then returns what was accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace SoldeMex
{
    /// <summary>
    /// Holds the state for one batch: one run of Add calls followed by one ConflictProcess call. No
    /// method here resets the buckets, the result list or the remembered answers.
    /// </summary>
    class FileConflictProcess
    {
        /// <summary>
        /// 存储了最终要下载的文件
        /// </summary>
        private List<baseFile> m_normalMap = new List<baseFile>();   
        /// <summary>
        /// 存储了与目标文件名重复的文件
        /// </summary>
        private List<baseFile> m_conflictMap = new List<baseFile>();     
        /// <summary>
        /// 存储了与目标文件夹名重复的文件
        /// </summary>
        private List<baseFile> m_fileConflictMap = new List<baseFile>();
        /// <summary>
        /// 存储了与目标文件名重复的文件夹
        /// </summary>
        private List<baseFile> m_dirConflictMap = new List<baseFile>();
        /// <summary>
        /// 存储重复的数据
        /// </summary>
        private List<baseFile> m_repeatConflictMap = new List<baseFile>();
        // 记住重复数据操作
        private bool m_repeatConflictRem = false;
        // 记住重复数据操作结果
        private HANDLE m_repeatDialogRet = HANDLE.Cover;
        /// <summary>
        /// 存储最终的已选择的返回数据
        /// </summary>
        private List<baseFile> m_processMap = new List<baseFile>();
        /// <summary>
        /// 存储文件名重复选择的操作结果
        /// </summary>
        HANDLE m_ret = HANDLE.Cover;
        /// <summary>
        /// 存储文件名和文件夹名冲突时的操作结果
        /// </summary>
        HANDLE m_dirAndFileRet = HANDLE.Cover;
        // 是否记住操作
        private bool m_rem = false;
        // 是否记住目标名和目录名重名的操作
        private bool m_dirAndFileConflictRem = false;
        // 保存上下载目录，每到一个不同的目录需要更新文件列表
        string m_listDestPath = null;
       
        // 存储目标路径下的所有文件名
        List<string> fileNames = new List<string>();
        // 存储目标路径下的所有目录名
        List<string> dirNames = new List<string>();
        /// <summary>
        /// Cover, Retain and Skip answer plain name clashes. Retry, Skip and Cancel answer clashes
        /// between a file and a folder with the same name. Yes and No answer whether a transfer
        /// that already finished is repeated.
        /// </summary>
        public enum HANDLE
        {
            Cover,
            Retain,
            Skip,
            Retry,
            Cancel,
            Yes,
            No
        }
        // 标记是下载还是上传
        private LOADMARK m_downOrUp;
        /// <summary>
        /// Download is the first member, so an instance whose mark was never set acts as a download
        /// batch.
        /// </summary>
        public enum LOADMARK
        {
            Download,       // 下载
            Upload         // 上传
        }

        public delegate void EventDeleteTransList(object sender, EventArgs e);
        /// <summary>
        /// RepeatConflictProcess raises this with the finished item as sender, after it deletes
        /// that item's task and database record, so listeners can refresh the transfer list.
        /// </summary>
        public EventDeleteTransList DeteleTransCompleteList;

        /// <summary>
        /// Runs the steps in a fixed order. A Cancel in either of the first two steps returns
        /// before the later steps run, and m_processMap keeps whatever the earlier steps already
        /// added.
        /// </summary>
        public void ConflictProcess()
        {
            // 先检查是否存在目标名和目录名相同的情况
            if (!SelDirConflictProcess())
            {
                return;
            }
            if (!SelFileConflictProcess())
            {
                return;
            }
            RepeatConflictProcess();

            // 1、选择是否覆盖
            for (int i = 0; i < m_conflictMap.Count; i++)
            {
                // The remember flag is set after the first answer below. Unless it was already
                // set, the dialog therefore appears once per call, and that choice is used for
                // every remaining item in m_conflictMap.
                if (!GetRemember())
                {
                    DorderixMessageBoxCopy msgBox = new DorderixMessageBoxCopy();
                    string strMsg = "";
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        strMsg = LanguageResx.GetLanResx("copytipsdownload");
                        msgBox.SetMsgType(DorderixMessageType.Download);
                    }
                    else
                    {
                        strMsg = LanguageResx.GetLanResx("copytipsupload");
                        msgBox.SetMsgType(DorderixMessageType.Upload);
                    }
                    // The message shows the total number of name clashes, not the position of the
                    // current item.
                    msgBox.SetMessageBox(LanguageResx.GetLanResx("includeFcp") + m_conflictMap.Count.ToString() +
                        LanguageResx.GetLanResx("conflictFilesFcp"), strMsg, LanguageResx.GetLanResx("confictsOperation"), DorderixMessageBoxButtons.CoverRetainSkipCheckBox, null);
                    msgBox.ShowDialog();

                    switch (msgBox.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Cover:
                            SetConflictHandle(HANDLE.Cover);
                            break;
                        case DorderixDialogResult.Retain:
                            SetConflictHandle(HANDLE.Retain);
                            break;
                        case DorderixDialogResult.Skip:
                            SetConflictHandle(HANDLE.Skip);
                            break;
                        // Cancel leaves both the loop and the method, so no items without a clash
                        // are appended and no summary is shown.
                        case DorderixDialogResult.Cancel:
                            // 取消操作
                            DataInfoManager.ClearClipboardInfo();
                            return;
                        // Any other dialog result is treated as Skip.
                        default:
                            SetConflictHandle(HANDLE.Skip);
                            break;
                    }
                    // 选择【是】
                    bool bret = msgBox.GetCheckBoxResult();
                    msgBox.Dispose();
                    msgBox = null;
                    SetRemember(true);
                }
                // 添加选择的数据
                baseFile baseFile = m_conflictMap[i];
                if (GetConflictHandle() == HANDLE.Cover)
                {
                    // 2、点击【是】，覆盖
                    m_processMap.Add(baseFile);
                }
                else if (GetConflictHandle() == HANDLE.Retain)
                {
                    // 3、点击【否】，保留
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        // Retain keeps the existing local file. Before the item is queued, its
                        // destination is replaced by the path that WinApi.CheckLocalFileName
                        // returns for it.
                        DownloadFile temp = baseFile as DownloadFile;
                        string strTmp = WinApi.CheckLocalFileName(temp.GetDestPath());
                        temp.SetDestPath(strTmp);
                        m_processMap.Add(temp);
                    }
                    else
                    {
                        // 检查是否有重名
                        if (baseFile.IsDirectory())
                        {
                            // Folders and files are cast to their own upload types before each
                            // remote destination is renamed through WinApi.CheckRemoteFileName.
                            UploadDirectory temp = baseFile as UploadDirectory;
                            string strTmp = WinApi.CheckRemoteFileName(temp.GetDestPath());
                            temp.SetDestPath(strTmp);
                            m_processMap.Add(temp);
                        }
                        else
                        {
                            UploadFile temp = baseFile as UploadFile;
                            string strTmp = WinApi.CheckRemoteFileName(temp.GetDestPath());
                            temp.SetDestPath(strTmp);
                            m_processMap.Add(temp);
                        }
                        
                    }
                }
                else
                {
                    // 4、点击【取消】，跳过
                }
            }


            // Items with no clash are appended last, so the returned list starts with the items
            // from the clash steps.
            for (int i = 0; i < m_normalMap.Count; i++)
            {
                m_processMap.Add(m_normalMap[i]);
            }
            // 弹框提示已添加到传输列表
            if (m_processMap.Count() > 0)
            {
                string msg = null;
                // The plural wording is used only for English with more than one item. Other
                // languages, and a single item, use the same resource.
                if (m_processMap.Count() > 1 && LanguageResx.m_curLan == LanguageResx.Language.EN)
                {
                    msg = m_processMap.Count().ToString() + LanguageResx.GetLanResx("itemsMsf");
                }
                else
                {
                    msg = m_processMap.Count().ToString() + LanguageResx.GetLanResx("itemPf");
                }
                if (GetLoadMark() == LOADMARK.Download)
                {
                    msg += LanguageResx.GetLanResx("addToDldListFcp");
                }
                else
                {
                    msg += LanguageResx.GetLanResx("addToUpListFcp");
                }

                // The count covers everything in m_processMap, including items added by the
                // earlier clash steps.
                DorderixMessageBox box = new DorderixMessageBox();
                box.ShowToolTipMessageBox(msg, LanguageResx.GetLanResx("promptMsf"));
            }
        }
        /// <summary>
        /// 处理文件名和文件夹名重名的情况
        /// </summary>
        /// <returns></returns>
        public bool SelFileConflictProcess()
        {
            // Settles files whose name matches a folder at the destination. It shares the
            // remembered answer and the handle with SelDirConflictProcess, which runs first, so an
            // answer remembered there is applied here without a prompt. It returns false only on
            // Cancel.
            bool retValue = true;
            for (int i = 0; i < m_fileConflictMap.Count; i++)
            {
                baseFile baseFile = m_fileConflictMap[i];
                if (!GetDirAndFileConflictRem())
                {
                    DorderixMessageBox msgBox = new DorderixMessageBox();
                    msgBox.SetMessageBox("'" + baseFile.FileName() + "' " + LanguageResx.GetLanResx("fileSameFolderFcp"), LanguageResx.GetLanResx("promptMsf"), LanguageResx.GetLanResx("confictsOperation"),
        DorderixMessageBoxButtons.RetrySkipCancelCheckBox, null);
                    msgBox.ShowDialog();

                    bool bret = msgBox.GetCheckBoxResult();
                    SetDirAndFileConflictRem(bret);
                    // There is no default branch. Any other result keeps the previous handle, and
                    // with the initial Cover value none of the branches below matches, so the item
                    // is dropped.
                    switch (msgBox.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Retry:
                            SetDirAndFileConfHandle(HANDLE.Retry);
                            break;
                        case DorderixDialogResult.Skip:
                            SetDirAndFileConfHandle(HANDLE.Skip);
                            break;
                        case DorderixDialogResult.Cancel:
                            SetDirAndFileConfHandle(HANDLE.Cancel);
                            break;
                    }
                }
                if (GetDirAndFileConfHandle() == HANDLE.Retry)
                {
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        DownloadFile fileTmp = baseFile as DownloadFile;
                        // Retry checks the destination again. If the folder is still there, the
                        // remember flag is cleared and the same item is asked about again.
                        if (Directory.Exists(fileTmp.GetDestPath()))
                        {
                            // 文件夹路径还是存在，再次同样处理
                            m_dirAndFileConflictRem = false;
                            // The current item is handled again, so a Cancel in the new prompt
                            // stops this loop.
                            i--;
                            continue;
                        }
                        else
                        {
                            // 不存在，直接下载
                            m_processMap.Add(fileTmp);
                        }
                    }
                    else
                    {
                        // On upload, the item in this bucket is an UploadFile, as AddUpLoadFile
                        // puts UploadFile items here.
                        UploadFile fileTmp = baseFile as UploadFile;
                        if (FileRequest.FileIsExisted(fileTmp.GetDestPath()))
                        {
                            // 文件夹路径还是存在，再次同样处理
                            m_dirAndFileConflictRem = false;
                            i--;
                            continue;
                        }
                        else
                        {
                            // 不存在，直接上传
                            m_processMap.Add(fileTmp);
                        }
                    }
                }
                else if (GetDirAndFileConfHandle() == HANDLE.Skip)
                {
                    // 跳过，不做操作
                }
                else if (GetDirAndFileConfHandle() == HANDLE.Cancel)
                {
                    // 取消操作
                    return retValue = false;
                }
            }
            return retValue;
        }
        /// <summary>
        /// 处理文件夹名和文件名重名的情况
        /// </summary>
        /// <returns></returns>
        public bool SelDirConflictProcess()
        {
            // Settles folders whose name matches a file at the destination. Retry queues the
            // folder once the file is gone, checked with File.Exists for downloads or
            // FileRequest.FileIsExisted for uploads; otherwise it asks again about the same item.
            // The checkbox sets the shared remember flag, so a remembered answer here carries into
            // SelFileConflictProcess.
            bool retValue = true;
            for (int i = 0; i < m_dirConflictMap.Count; i++)
            {
                baseFile baseFile = m_dirConflictMap[i];
                if (!GetDirAndFileConflictRem())
                {
                    DorderixMessageBox msgBox = new DorderixMessageBox();
                    msgBox.SetMessageBox("'" + baseFile.FileName() + "' " + LanguageResx.GetLanResx("folderSameFileFcp"), LanguageResx.GetLanResx("promptMsf"), LanguageResx.GetLanResx("confictsOperation"),
        DorderixMessageBoxButtons.RetrySkipCancelCheckBox, null);
                    msgBox.ShowDialog();

                    bool bret = msgBox.GetCheckBoxResult();
                    SetDirAndFileConflictRem(bret);
                    switch (msgBox.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Retry:
                            SetDirAndFileConfHandle(HANDLE.Retry);
                            break;
                        case DorderixDialogResult.Skip:
                            SetDirAndFileConfHandle(HANDLE.Skip);
                            break;
                        case DorderixDialogResult.Cancel:
                            SetDirAndFileConfHandle(HANDLE.Cancel);
                            break;
                    }
                }
                if (GetDirAndFileConfHandle() == HANDLE.Retry)
                {
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        DownloadFile fileTmp = baseFile as DownloadFile;
                        if (File.Exists(fileTmp.GetDestPath()))
                        {
                            // 文件路径还是存在，再次同样处理
                            m_dirAndFileConflictRem = false;
                            // Stepping i back repeats the prompt for this item. Because the
                            // remembered answer was cleared just above, the loop asks the user
                            // again rather than retrying silently.
                            i--;
                            continue;
                        }
                        else
                        {
                            // 不存在，直接下载
                            m_processMap.Add(fileTmp);
                        }
                    }
                    else
                    {
                        UploadDirectory fileTmp = baseFile as UploadDirectory;
                        if (FileRequest.FileIsExisted(fileTmp.GetDestPath()))
                        {
                            // 文件路径还是存在，再次同样处理
                            m_dirAndFileConflictRem = false;
                            i--;
                            continue;
                        }
                        else
                        {
                            // 不存在，直接上传
                            m_processMap.Add(fileTmp);
                        }
                    }
                }
                else if (GetDirAndFileConfHandle() == HANDLE.Skip)
                {
                    // 跳过，不做操作
                }
                else if (GetDirAndFileConfHandle() == HANDLE.Cancel)
                {
                    // 取消操作
                    return retValue = false;
                }
            }
            return retValue;
        }
        /// <summary>
        /// Handles items whose earlier transfer with the same source and destination has finished.
        /// Yes removes the old task, its record and its database row, gives the item a fresh
        /// timestamp and queues it. No drops the item. This step has no Cancel, so it never stops
        /// ConflictProcess.
        /// </summary>
        public void RepeatConflictProcess()
        {
            for (int i = 0; i < m_repeatConflictMap.Count; i++)
            {
                baseFile baseFile = m_repeatConflictMap[i];
                if (!m_repeatConflictRem)
                {
                    DorderixMessageBox msgBox = new DorderixMessageBox();
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        msgBox.SetMessageBox(baseFile.FileName() + " " + LanguageResx.GetLanResx("redownldFcp"), LanguageResx.GetLanResx("promptMsf"), LanguageResx.GetLanResx("confictsOperation"), DorderixMessageBoxButtons.YesNoCheckBox, null);
                    }
                    else
                    {
                        msgBox.SetMessageBox(baseFile.FileName() + " " + LanguageResx.GetLanResx("reupldFcp"), LanguageResx.GetLanResx("promptMsf"), LanguageResx.GetLanResx("confictsOperation"), DorderixMessageBoxButtons.YesNoCheckBox, null);
                    }

                    msgBox.ShowDialog();

                    // The checkbox value becomes the remember flag, so later items reuse this
                    // answer without a prompt. Any result other than Yes or No keeps the previous
                    // answer; with the initial Cover value that neither queues nor deletes
                    // anything.
                    m_repeatConflictRem = msgBox.GetCheckBoxResult();
                    switch (msgBox.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Yes:
                            m_repeatDialogRet = HANDLE.Yes;
                            break;
                        case DorderixDialogResult.No:
                            m_repeatDialogRet = HANDLE.No;
                            break;
                    }
                }
                if (m_repeatDialogRet == HANDLE.Yes)
                {
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        // 下载任务重来，需要修改设置表，添加时间戳，数据库中删除原有下载任务表记录，删除下载任务的该文件记录
                        DownloadFile temp = baseFile as DownloadFile;
                        BehaviorController.Instance().DeleteTransmitTaskAndRecord(temp);
                        //删除数据库中下载任务表记录
                        DataInfoManager.m_TransDownload.DeleteFileByDestAndStamp(temp.GetDestPath() + "|" + temp.GetTimeStamp());
                        //数据库为删除文件时调用，更新列表并更新右键
                        if (DeteleTransCompleteList != null)
                        {
                            DeteleTransCompleteList(temp, new EventArgs());
                        }
                        // The old row is keyed by the destination, '|' and the old timestamp, so
                        // the timestamp is replaced only after that delete.
                        temp.SetTimeStamp(WinApi.GetTimeStamp());                        
                    }
                    else
                    {
                        UploadFile temp = baseFile as UploadFile;
                        BehaviorController.Instance().DeleteTransmitTaskAndRecord(temp);
                        DataInfoManager.m_TransUpload.DeleteFileByDestAndStamp(temp.GetDestPath()+"|"+temp.GetTimeStamp());
                        //数据库为删除文件时调用，更新列表并更新右键
                        if (DeteleTransCompleteList != null)
                        {
                            DeteleTransCompleteList(temp, new EventArgs());
                        }
                        temp.SetTimeStamp(WinApi.GetTimeStamp());
                    }

                    m_processMap.Add(baseFile);
                }
                else if (m_repeatDialogRet == HANDLE.No)
                {

                }
            }
        }
        // 为下载文件队列添加数据
        public void AddDownLoadFile(baseFile downloadfile, string strDownLoadPath)
        {
            // Sorts one download item by comparing it with the local folder strDownLoadPath, and
            // recurses into folders that already exist locally.
            DownloadFile dlFileTmp = downloadfile as DownloadFile;
            if (dlFileTmp != null)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加下载文件1 size=" + dlFileTmp.Size(), false, "business");
                // 数据库中是否已经存在
                DownloadFile temp = DataInfoManager.m_TransDownload.GetTransFileBySrcAndDestPath(dlFileTmp.GetSrcPath() + "|" + dlFileTmp.GetDestPath()) as DownloadFile;
                // Any existing record for the same source and destination, keyed as source, '|'
                // and destination, stops the item here. Only a finished record sends the item to
                // the repeat prompt; a record in any other state means the item is not queued at
                // all.
                if (temp != null)
                {
                    // 已经成功下载
                    if (temp.GetFileStatus() == FileStatus.TRANS_DONE)
                    {
                        m_repeatConflictMap.Add(dlFileTmp);
                    }
                    return;
                }
            }
            DownloadFile fileTmp = downloadfile as DownloadFile;
            // 检查目录是否已经发生了改变
            if (strDownLoadPath != m_listDestPath || m_listDestPath == null)
            {
                // 路径改变，更新文件列表
                if (Directory.Exists(strDownLoadPath))
                {
                    // 每次换一个目录，更新这个目录下的文件
                    try
                    {
                        // Only bare names are kept, through Path.GetFileName, so matching is by
                        // name within this one folder.
                        string[] tmpFileStr = Directory.GetFiles(strDownLoadPath);
                        fileNames.Clear();
                        dirNames.Clear();
                        for (int i = 0; i < tmpFileStr.Count(); i++)
                        {
                            fileNames.Add(Path.GetFileName(tmpFileStr[i]));
                        }
                        string[] tmpDirStr = Directory.GetDirectories(strDownLoadPath);
                        for (int i = 0; i < tmpDirStr.Count(); i++)
                        {
                            dirNames.Add(Path.GetFileName(tmpDirStr[i]));
                        }
                    }
                    catch
                    { 

                    }

                }
                else
                {
                    try
                    {
                        // A missing destination is created. The name lists are cleared, since
                        // the new folder holds no entries.
                        fileNames.Clear();
                        dirNames.Clear();
                        Directory.CreateDirectory(strDownLoadPath);
                    }
                    catch
                    {

                    }
                }
                // The folder is cached here, so later calls for the same folder skip the listing
                // and reuse fileNames and dirNames.
                m_listDestPath = strDownLoadPath;
            }

            // An item that is not a DownloadFile still refreshes the name cache above, but it is
            // placed in no bucket.
            if (fileTmp == null)
            {
                // 没有返回值，失败提示
            }
            else
            {
                // 非文件夹
                if (!fileTmp.IsDirectory())
                {
                    // Remote names carry percent signs encoded as %25, so they are decoded before
                    // being compared with local names: a remote a%25b.txt is matched against a
                    // local a%b.txt. Folder names below are compared without this decoding.
                    if (fileNames.Contains(fileTmp.FileName().Replace("%25","%")))
                    {
                        m_conflictMap.Add(fileTmp);
                    }
                    else if (dirNames.Contains(fileTmp.FileName().Replace("%25", "%")))
                    {
                        m_fileConflictMap.Add(fileTmp);
                    }
                    else
                    {
                        m_normalMap.Add(fileTmp);
                    }
                }
                // 文件夹
                else
                {
                    if (fileNames.Contains(fileTmp.FileName()))
                    {
                        m_dirConflictMap.Add(fileTmp);
                    }
                    else if (dirNames.Contains(fileTmp.FileName()))
                    {

                        // 存在同名文件夹，下载文件夹中所有内容
                        List<baseFile> files = FileRequest.GetFileList(fileTmp.FileFullPath());
                        // Merges into an existing local folder. Each remote child becomes a
                        // DownloadFile. Its source is the parent's path, the percent-encoded slash
                        // %2f and the child's name; its destination is the parent's destination, a
                        // backslash and the name. Each child goes back through AddDownLoadFile
                        // with the parent's destination as its folder, so it gets the same record
                        // check and sorting, and clashing subfolders recurse again. A null listing
                        // adds nothing.
                        if (files != null)
                        {
                            string strDownPath = fileTmp.GetDestPath();
                            for (int i = 0; i < files.Count; i++)
                            {
                                baseFile temp = files[i];
                                string strSrcPath = fileTmp.FileFullPath() + "%2f" + temp.FileName();
                                DownloadFile tempFile = FileFactory.Instance().CreateDownloadFile(temp, strSrcPath, true);
                                tempFile.SetDestPath(strDownPath + "\\" + temp.FileName());
                                tempFile.SetDirectory(temp.IsDirectory());
                                AddDownLoadFile(tempFile, strDownPath);
                            }
                        }
                    }
                    else
                    {
                        m_normalMap.Add(fileTmp);
                    }
                }
            }
        }
        // 为上传文件队列添加数据
        public void AddUpLoadFile(baseFile basefile, string strUpLoadPath)
        {
            // Upload counterpart of AddDownLoadFile. The destination listing comes from the remote
            // side, and local names are encoded before they are compared. Any exception is logged
            // at the end, and the item is dropped.
            try
            { 
                     UploadFile uploadfile = basefile as UploadFile;
                // An empty or null destination folder drops the item before any check.
                if(string.IsNullOrEmpty(strUpLoadPath))
                {
                    return;
                }
                if (uploadfile != null)
                {
                    // 这个需要检查、数据库中是否已经存在
                    UploadFile temp = DataInfoManager.m_TransUpload.GetTransFileBySrcAndDestPath(uploadfile.GetSrcPath() + "|" + uploadfile.GetDestPath()) as UploadFile;
                    if (temp != null)
                    {
                        // 已经成功上传
                        if (temp.GetFileStatus() == FileStatus.TRANS_DONE)
                        {
                            m_repeatConflictMap.Add(basefile);
                        }
                        return;
                    }
                }            
                if (strUpLoadPath != m_listDestPath || m_listDestPath == null)
                {
                    // 路径改变，更新文件列表
                    fileNames.Clear();
                    dirNames.Clear();
                    // Both lists are cleared before fetching. A null listing returns without
                    // caching the folder, so the next call fetches it again.
                    List<baseFile> tmpFile = null;
                    if (DataInfoManager.GetCurrentPath() == strUpLoadPath)
                    {
                        // When the destination is the folder currently shown, its list already in
                        // memory is reused instead of making a remote request.
                        tmpFile = DataInfoManager.GetCurrentFilesList();
                    }
                    else
                    {
                        tmpFile = FileRequest.GetFileList(strUpLoadPath);
                    }
                    if (tmpFile == null)
                    {
                        return;
                    }
                    for (int i = 0; i < tmpFile.Count; i++)
                    {
                        if (tmpFile[i].IsDirectory())
                        {
                            dirNames.Add(tmpFile[i].FileName());
                        }
                        else
                        {
                            fileNames.Add(tmpFile[i].FileName());
                        }
                    }
                    m_listDestPath = strUpLoadPath;
                }
                if (basefile == null)
                {
                    // 没有返回值，失败提示
                }
                else
                {
                    // 非文件夹
                    if (!basefile.IsDirectory())
                    {
                        UploadFile fileTmp = basefile as UploadFile;
                        if (fileTmp == null)
                        {
                            return;
                        }
                        // Names are encoded from '%' to '%25' to match the remote form: a local
                        // a%b.txt is compared with a remote a%25b.txt.
                        if (fileNames.Contains(fileTmp.FileName().Replace("%","%25")))
                        {
                            m_conflictMap.Add(fileTmp);
                        }
                        else if (dirNames.Contains(fileTmp.FileName().Replace("%", "%25")))
                        {
                            m_fileConflictMap.Add(fileTmp);
                        }
                        else
                        {
                            m_normalMap.Add(fileTmp);
                        }
                    }
                    // 文件夹
                    else
                    {
                        UploadDirectory fileTmp = basefile as UploadDirectory;
                        if (fileTmp == null)
                        {
                            return;
                        }
                        if (fileNames.Contains(fileTmp.FileName().Replace("%", "%25")))
                        {
                            m_dirConflictMap.Add(fileTmp);
                        }
                        else if (dirNames.Contains(fileTmp.FileName().Replace("%", "%25")))
                        {
                            // 上传目标地址
                            string strUpPath = fileTmp.GetDestPath();
                            // Merges into an existing remote folder. Each entry that
                            // WinApi.GetLocalFiles returns for the local source folder gets a
                            // remote destination, held in strSrcPath: the folder's destination,
                            // %2f and the entry's encoded name. Directories become UploadDirectory
                            // items and files become UploadFile items. Each goes back through
                            // AddUpLoadFile with the folder's destination, so nested clashes
                            // recurse.
                            List<string> files = new List<string>();
                            // 本地文件夹目录
                            files = WinApi.GetLocalFiles(fileTmp.GetSrcPath());
                            if (files == null)
                            {
                                return;
                            }
                            foreach (string fileName in files)
                            {
                                string strSrcPath = fileTmp.GetDestPath() + "%2f" + Path.GetFileName(fileName).Replace("%", "%25");
                                if (strSrcPath == null || fileName == null)
                                {
                                    continue;
                                }
                                // Entries that are neither an existing directory nor an existing
                                // file are skipped.
                                if (Directory.Exists(fileName))
                                {
                                    UploadDirectory temp = FileFactory.Instance().CreateUploadDirectory(fileName, strSrcPath);
                                    AddUpLoadFile(temp, strUpPath);
                                }
                                else if (File.Exists(fileName))
                                {
                                    UploadFile temp = FileFactory.Instance().CreateUploadFile(fileName, true);
                                    if (temp != null)
                                    {
                                        temp.SetDestPath(strSrcPath);
                                        AddUpLoadFile(temp, strUpPath);
                                    }
                                }
                            }
                        }
                        else
                        {
                            m_normalMap.Add(fileTmp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
            }
        }
        // 获取处理后的文件队列
        public List<baseFile> GetProcessFileMap()
        {
            // Returns the list itself, not a copy. Its contents are complete only after
            // ConflictProcess has run.
            return m_processMap;
        }
        // 是否记住选项
        public void SetRemember(bool downRemember)
        {
            // Remembers the answer for plain name clashes. ConflictProcess sets this after its
            // first prompt.
            m_rem = downRemember;
        }
        public bool GetRemember()
        {
            return m_rem;
        }
        // 处理文件的时候有文件同名的操作是否记住
        public void SetDirAndFileConflictRem(bool downRemember)
        {
            // This flag is shared by both folder/file clash steps, and each Retry that still finds
            // the clash clears it.
            m_dirAndFileConflictRem = downRemember;
        }
        public bool GetDirAndFileConflictRem()
        {
            return m_dirAndFileConflictRem;
        }
        /// <summary>
        /// 设置和获取文件名相同操作
        /// </summary>
        public void SetConflictHandle(HANDLE downRet)
        {
            // ConflictProcess reads this value for every item. If the remember flag is also set,
            // this value settles all plain name clashes without a prompt.
            m_ret = downRet;
        }
        public HANDLE GetConflictHandle()
        {
            return m_ret;
        }
        /// <summary>
        /// 设置和获取文件名和文件夹名相同的操作
        /// </summary>
        public void SetDirAndFileConfHandle(HANDLE downRet)
        {
            m_dirAndFileRet = downRet;
        }
        public HANDLE GetDirAndFileConfHandle()
        {
            return m_dirAndFileRet;
        }
        public LOADMARK GetLoadMark()
        {
            return m_downOrUp;
        }
        public void SetLoadMark(LOADMARK bRet)
        {
            // Must match the Add method that was used. The clash steps cast items to download or
            // upload types according to this mark.
            m_downOrUp = bRet;
        }
    }
}
