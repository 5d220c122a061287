/*
 * Sorts items queued for download or upload by comparing their names with a listing of the
 * destination folder, then settles each kind of clash through dialogs and collects the accepted
 * items in m_processMap. AddDownLoadFile and AddCopyFile fill the buckets, and both share the
 * cached listing in fileNames and dirNames. SetLoadMark must be set before ConflictProcess runs,
 * because every later cast and existence check depends on the direction. ConflictProcess works
 * through folder-named-like-file clashes first, then file-named-like-folder clashes, then repeated
 * downloads, then same-name clashes, and adds the clash-free items last. A ticked "remember" box
 * makes the last answer apply to every later item in the same loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SoldeMex
{
    class FileMoveCopyConflictProcess
    {
        /// <summary>
        /// Items with no name clash at the destination. ConflictProcess appends them after all
        /// clash results.
        /// </summary>
        private List<baseFile> m_normalMap = new List<baseFile>();
        /// <summary>
        /// Items whose name matches an existing file at the destination. Each is settled with
        /// Cover, Retain or Skip.
        /// </summary>
        private List<baseFile> m_conflictMap = new List<baseFile>();
        /// <summary>
        /// Files whose name matches an existing folder at the destination.
        /// </summary>
        private List<baseFile> m_fileConflictMap = new List<baseFile>();
        /// <summary>
        /// Folders whose name matches an existing file at the destination.
        /// </summary>
        private List<baseFile> m_dirConflictMap = new List<baseFile>();
        /// <summary>
        /// Only AddDownLoadFile adds here, and only for transfers whose record already has status
        /// TRANS_DONE.
        /// </summary>
        private List<baseFile> m_repeatConflictMap = new List<baseFile>();

        /// <summary>
        /// Once true, RepeatConflictProcess stops asking and reuses m_repeatDialogRet for the
        /// remaining items.
        /// </summary>
        private bool m_repeatConflictRem = false;
        
        /// <summary>
        /// If the dialog closes with neither Yes nor No, the switch leaves the earlier value. The
        /// starting value, Cover, matches neither branch, so such an item is neither deleted nor
        /// queued.
        /// </summary>
        private HANDLE m_repeatDialogRet = HANDLE.Cover;

        /// <summary>
        /// The result list. Nothing in this class clears it, so an instance that is reused keeps
        /// adding to it.
        /// </summary>
        private List<baseFile> m_processMap = new List<baseFile>();

        public delegate void EventDeleteTransList(Object sender, EventArgs e);
        /// <summary>
        /// Raised once for each repeated item the user agrees to transfer again, with the item as
        /// sender. It fires after the old task and record are deleted.
        /// </summary>
        public EventDeleteTransList DeteleTransCompleteList;
        
        /// <summary>
        /// Cover, Retain or Skip for same-name clashes. Kept across loop iterations while m_rem is
        /// set.
        /// </summary>
        private HANDLE m_ret = HANDLE.Cover;

        /// <summary>
        /// Retry, Skip or Cancel. SelDirConflictProcess and SelFileConflictProcess share this
        /// field.
        /// </summary>
        private HANDLE m_dirAndFileRet = HANDLE.Cover;

        private bool m_rem = false;

        /// <summary>
        /// Shared by both type-clash loops. A choice remembered in the folder loop therefore also
        /// carries into the file loop without a dialog.
        /// </summary>
        private bool m_dirAndFileConflictRem = false;

        /// <summary>
        /// Defaults to Download, the first member and value 0, until SetLoadMark is called.
        /// </summary>
        private LOADMARK m_downOrUp;

        /// <summary>
        /// Destination folder whose listing is held in fileNames and dirNames. It stays null until
        /// the first listing is taken.
        /// </summary>
        private string m_listDestPath = null;

        /// <summary>
        /// Bare names from the cached listing. Items are matched against them by exact,
        /// case-sensitive List.Contains.
        /// </summary>
        private List<string> fileNames = new List<string>();
        private List<string> dirNames = new List<string>();
        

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

        public enum LOADMARK
        {
            Download,
            Upload
        }

        /// <summary>
        /// Runs the clash loops in a fixed order and then shows a count of the queued items.
        /// </summary>
        public void ConflictProcess()
        {
            // Cancel in either type-clash loop ends the whole run with no summary. Items that a
            // Retry has already queued stay in m_processMap.
            if (!SelDirConflictProcess())
                return;

            if (!SelFileConflictProcess())
                return;

            RepeatConflictProcess();
            // The dialog text shows the total number of same-name clashes, not the current item.
            // While remember is ticked, the dialog is skipped and m_ret is reused.
            for (int i = 0; i < m_conflictMap.Count; i++)
            {
                if (!GetRemember())
                {
                    DorderixMessageBox msg = new DorderixMessageBox();

                    msg.SetMessageBox(LanguageResx.GetLanResx("includeFcp") + m_conflictMap.Count + " " + LanguageResx.GetLanResx("conflictFilesFcp"),
                                      LanguageResx.GetLanResx("promptMsf"), LanguageResx.GetLanResx("confictsOperation"),
                                      DorderixMessageBoxButtons.CoverRetainSkipCheckBox,null);

                    msg.ShowDialog();

                    bool cRem = msg.GetCheckBoxResult();

                    SetRemember(cRem);

                    switch (msg.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Cover:
                            {
                                SetConflictHandle(HANDLE.Cover);
                                break;
                            }
                        case DorderixDialogResult.Retain:
                            {
                                SetConflictHandle(HANDLE.Retain);
                                break;
                            }
                        // Any other result, including closing the dialog, counts as Skip.
                        default:
                            {
                                SetConflictHandle(HANDLE.Skip);
                                break;
                            }
                    }
                }

                baseFile file = m_conflictMap[i];
                // Cover queues the item with its destination path unchanged.
                if (GetConflictHandle() == HANDLE.Cover)
                {
                    m_processMap.Add(file);
                }
                else if (GetConflictHandle() == HANDLE.Retain)
                {
                    // Retain replaces the destination with the name returned by
                    // WinApi.CheckLocalFileName for downloads, or CheckRemoteFileName for uploads,
                    // and then queues the item.
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        DownloadFile down = file as DownloadFile;
                        string name = WinApi.CheckLocalFileName(down.GetDestPath());
                        down.SetDestPath(name);
                        m_processMap.Add(down);
                    }
                    else
                    {
                        // For uploads, IsDirectory picks the cast.
                        if (file.IsDirectory())
                        {
                            UploadDirectory up = file as UploadDirectory;
                            string name = WinApi.CheckRemoteFileName(up.GetDestPath());
                            up.SetDestPath(name);
                            m_processMap.Add(up);
                        }
                        else
                        {
                            UploadFile up = file as UploadFile;
                            string name = WinApi.CheckRemoteFileName(up.GetDestPath());
                            up.SetDestPath(name);
                            m_processMap.Add(up);
                        }
                    }
                }
                else
                {
                    //no  action
                }
            }

            for (int i = 0; i < m_normalMap.Count; i++)
            {
                m_processMap.Add(m_normalMap[i]);
            }

            if (m_processMap.Count() > 0)
            {
                string msg = null;
                // The plural key is used only for English with more than one item. For example, 3
                // items in English give "3" + itemsMsf + addToDldListFcp. Other languages and a
                // single item use itemPf.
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
                DorderixMessageBox hmsg = new DorderixMessageBox();
                hmsg.ShowToolTipMessageBox(msg, LanguageResx.GetLanResx("promptMsf"));
            }
        }

        /// <summary>
        /// Settles files whose name matches a folder. It returns false only when Cancel is chosen,
        /// and stops at once in that case.
        /// </summary>
        public bool SelFileConflictProcess()
        {
            bool ret = true;
            for (int c = 0; c < m_fileConflictMap.Count; c++)
            {
                baseFile file = m_fileConflictMap[c];
                if (!GetDirAndFileConflictRem())
                {
                    DorderixMessageBox msg = new DorderixMessageBox();

                    msg.SetMessageBox("'" + file.FileName() + "' " + LanguageResx.GetLanResx("fileSameFolderFcp"),
                                      LanguageResx.GetLanResx("promptMsf"), 
                                      LanguageResx.GetLanResx("confictsOperation"),
                                      DorderixMessageBoxButtons.RetrySkipCancelCheckBox,null);

                    msg.ShowDialog();

                    bool cRem = msg.GetCheckBoxResult();

                    SetDirAndFileConflictRem(cRem);

                    // A result other than Retry, Skip or Cancel leaves the previous handle. The
                    // starting value, Cover, matches none of the branches below, so that item is
                    // simply passed over.
                    switch (msg.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Retry:
                            {
                                SetDirAndFileConfHandle(HANDLE.Retry);
                                break;
                            }
                        case DorderixDialogResult.Skip:
                            {
                                SetDirAndFileConfHandle(HANDLE.Skip);
                                break;
                            }
                        case DorderixDialogResult.Cancel:
                            {
                                SetDirAndFileConfHandle(HANDLE.Cancel);
                                break;
                            }
                    }
                }
                // Retry re-checks the destination. If the clash is still there, remember is
                // cleared and the same item is asked about again.
                if (GetDirAndFileConfHandle() == HANDLE.Retry)
                {
                    // For downloads the clash is with a local folder, so Directory.Exists decides
                    // whether it is still there. If the folder is gone, the item is queued.
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        DownloadFile down = file as DownloadFile;
                        if(Directory.Exists(down.GetDestPath()))
                        {
                            m_dirAndFileConflictRem = false;
                            c--;
                            continue;
                        }
                        else
                        {
                            m_processMap.Add(down);
                        }
                    }
                    else
                    {
                        // For uploads, the item in this bucket is an UploadFile, as AddCopyFile
                        // puts UploadFile items here.
                        UploadFile down = file as UploadFile;
                        // For uploads the check goes through FileRequest.FileIsExisted on the
                        // destination path. If the path no longer exists, the item is queued.
                        if(FileRequest.FileIsExisted(down.GetDestPath()))
                        {
                            m_dirAndFileConflictRem = false;
                            c--;
                            continue;
                        }
                        else
                        {
                            m_processMap.Add(down);
                        }
                    }
                }
                else if(GetDirAndFileConfHandle() == HANDLE.Skip)
                {
                    //no action
                }
                else if (GetDirAndFileConfHandle() == HANDLE.Cancel)
                {
                    return ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Settles folders whose name matches a file, the mirror of SelFileConflictProcess.
        /// ConflictProcess runs it first.
        /// </summary>
        public bool SelDirConflictProcess()
        {
            bool ret = true;
            for (int c = 0; c < m_dirConflictMap.Count; c++)
            {
                baseFile file = m_dirConflictMap[c];
                if (!GetDirAndFileConflictRem())
                {
                    DorderixMessageBox msg = new DorderixMessageBox();

                    msg.SetMessageBox("'" + file.FileName() + "' " + LanguageResx.GetLanResx("folderSameFileFcp"),
                                      LanguageResx.GetLanResx("promptMsf"), 
                                      LanguageResx.GetLanResx("confictsOperation"),
                                      DorderixMessageBoxButtons.RetrySkipCancelCheckBox,null);

                    msg.ShowDialog();

                    bool cRem = msg.GetCheckBoxResult();

                    SetDirAndFileConflictRem(cRem);

                    switch (msg.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Retry:
                            {
                                SetDirAndFileConfHandle(HANDLE.Retry);
                                break;
                            }
                        case DorderixDialogResult.Skip:
                            {
                                SetDirAndFileConfHandle(HANDLE.Skip);
                                break;
                            }
                        case DorderixDialogResult.Cancel:
                            {
                                SetDirAndFileConfHandle(HANDLE.Cancel);
                                break;
                            }
                    }
                }
                // Retry asks about the same item again, as in SelFileConflictProcess.
                if (GetDirAndFileConfHandle() == HANDLE.Retry)
                {
                    // For downloads the blocking item is a local file, so File.Exists is checked.
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        DownloadFile down = file as DownloadFile;
                        if(File.Exists(down.GetDestPath()))
                        {
                            m_dirAndFileConflictRem = false;
                            c--;
                            continue;
                        }
                        else
                        {
                            m_processMap.Add(down);
                        }
                    }
                    else
                    {
                        UploadDirectory down = file as UploadDirectory;
                        if(FileRequest.FileIsExisted(down.GetDestPath()))
                        {
                            m_dirAndFileConflictRem = false;
                            c--;
                            continue;
                        }
                        else
                        {
                            m_processMap.Add(down);
                        }
                    }
                }
                else if (GetDirAndFileConfHandle() == HANDLE.Skip)
                {
                    //no action
                }
                else if (GetDirAndFileConfHandle() == HANDLE.Cancel)
                {
                    return ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Asks, for each completed earlier transfer, whether to transfer it again. Yes deletes the
        /// old task and record and gives the item a fresh timestamp before queuing it; No drops the
        /// item.
        /// </summary>
        public void RepeatConflictProcess()
        {
            for (int c = 0; c < m_repeatConflictMap.Count; c++)
            {
                baseFile file = m_repeatConflictMap[c];
                if (!m_repeatConflictRem)
                {
                    DorderixMessageBox msg = new DorderixMessageBox();
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        msg.SetMessageBox(file.FileName() + " " + LanguageResx.GetLanResx("redownldFcp"),
                                      LanguageResx.GetLanResx("promptMsf"), LanguageResx.GetLanResx("confictsOperation"),
                                      DorderixMessageBoxButtons.YesNoCheckBox,null);
                    }
                    else
                    {
                        msg.SetMessageBox(file.FileName() + " " + LanguageResx.GetLanResx("reupldFcp"),
                                      LanguageResx.GetLanResx("promptMsf"), LanguageResx.GetLanResx("confictsOperation"),
                                      DorderixMessageBoxButtons.YesNoCheckBox,null);
                    }

               
                    msg.ShowDialog();

                    // Unlike the other loops, the checkbox result is written straight to the
                    // field, with no setter.
                    m_repeatConflictRem = msg.GetCheckBoxResult();

                    switch (msg.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Yes:
                            {
                                m_repeatDialogRet = HANDLE.Yes;
                                break;
                            }
                        case DorderixDialogResult.No:
                            {
                                m_repeatDialogRet = HANDLE.No;
                                break;
                            }
                    }
                }

                if (m_repeatDialogRet == HANDLE.Yes)
                {
                    if (GetLoadMark() == LOADMARK.Download)
                    {
                        DownloadFile down = file as DownloadFile;
                        // The record key must be built from the old timestamp, so SetTimeStamp
                        // comes after the delete. For example, destination C:\d\a.txt with stamp
                        // 100 gives the key "C:\d\a.txt|100".
                        BehaviorController.Instance().DeleteTransmitTaskAndRecord(down);
                        DataInfoManager.m_TransDownload.DeleteFileByDestAndStamp(down.GetDestPath() + "|" + down.GetTimeStamp());

                        if (null != DeteleTransCompleteList)
                        {
                            DeteleTransCompleteList(down, new EventArgs());
                        }
                        // A new stamp keeps the queued item's key from matching the record that
                        // was just removed.
                        down.SetTimeStamp(WinApi.GetTimeStamp());
                    }
                    else
                    {

                        UploadFile up = file as UploadFile;

                        BehaviorController.Instance().DeleteTransmitTaskAndRecord(up);
                        DataInfoManager.m_TransUpload.DeleteFileByDestAndStamp(up.GetDestPath() + "|" + up.GetTimeStamp());

                        if (null != DeteleTransCompleteList)
                        {
                            DeteleTransCompleteList(up, new EventArgs());
                        }
                        up.SetTimeStamp(WinApi.GetTimeStamp());
                    }

                    m_processMap.Add(file);
                }
                else if (m_repeatDialogRet == HANDLE.No)
                {
                    //nothing
                }
            }
        }

        /// <summary>
        /// Sorts one download item into a bucket, recursing into remote folders that already exist
        /// locally.
        /// </summary>
        public void AddDownLoadFile(baseFile downloadfile, string strDownLoadPath)
        {
            DownloadFile downFile = downloadfile as DownloadFile;
            
            if (downFile != null)
            {
                // Transfer records are keyed by source and destination joined with "|". A record
                // that exists but is not done means the item is skipped silently. For a done
                // transfer, the stored record object is queued, not the item passed in.
                DownloadFile down = DataInfoManager.m_TransDownload.GetTransFileBySrcAndDestPath(downFile.GetSrcPath() + "|" + downFile.GetDestPath()) as DownloadFile;
                if (down != null)
                {
                    if (down.GetFileStatus() == FileStatus.TRANS_DONE)
                    {
                        m_repeatConflictMap.Add(down);
                        return;
                    }
                    else
                    {
                        return;
                    }                
                }           
            }
            
            DownloadFile filepath = downloadfile as DownloadFile;

            // The local listing is read again only when the target folder changes. The refresh
            // happens before the null check, so even a null or non-DownloadFile item updates the
            // cache.
            if (null == m_listDestPath || strDownLoadPath != m_listDestPath)
            {
                string[] files = Directory.GetFiles(strDownLoadPath);
                fileNames.Clear();
                dirNames.Clear();
                for (int c = 0; c < files.Count(); c++)
                {
                    fileNames.Add(Path.GetFileName(files[c]));
                }

                string[] dirs = Directory.GetDirectories(strDownLoadPath);
                for (int c = 0; c < dirs.Count(); c++)
                {
                    dirNames.Add(Path.GetFileName(dirs[c]));
                }

                m_listDestPath = strDownLoadPath;
            }

            if (null == filepath)
                return;

            if (!filepath.IsDirectory())
            {
                // File names are matched after turning "%25" back into "%". For example,
                // "a%25b.txt" matches the local file "a%b.txt". Folder names below are compared as
                // they are.
                if (fileNames.Contains(filepath.FileName().Replace("%25", "%")))
                {
                    m_conflictMap.Add(filepath);
                }
                else if (dirNames.Contains(filepath.FileName().Replace("%25", "%")))
                {
                    m_fileConflictMap.Add(filepath);
                }
                else
                {
                    m_normalMap.Add(filepath);
                }
            }
            else
            {
                if (fileNames.Contains(filepath.FileName()))
                {
                    m_dirConflictMap.Add(filepath);
                }
                else if (dirNames.Contains(filepath.FileName()))
                {
                    // A folder that already exists locally is not itself a clash. Its remote
                    // children are listed and each is sorted against the local subfolder. If the
                    // listing is null, the folder is neither queued nor flagged.
                    List<baseFile> fileMap = FileRequest.GetFileList(filepath.FileFullPath());
                    if (fileMap != null)
                    {
                        string destPath = filepath.GetDestPath();
                        for (int i = 0; i < fileMap.Count; i++)
                        {
                            baseFile file = fileMap[i];

                            // The child source path joins parent and name with "%2f", while the
                            // destination uses a backslash.
                            string srcPath = filepath.FileFullPath() + "%2f" + file.FileName();
                            DownloadFile rDownFile = FileFactory.Instance().CreateDownloadFile(file, srcPath, true);
                            rDownFile.SetDestPath(destPath + "\\" + file.FileName());
                            rDownFile.SetDirectory(file.IsDirectory());
                            // This recursion changes m_listDestPath to the subfolder. The next
                            // item for the parent folder therefore reads the parent listing again.
                            AddDownLoadFile(rDownFile, destPath);
                        }
                    }
                }
                else
                {
                    m_normalMap.Add(filepath);
                }
            }
        }

        /// <summary>
        /// Sorts one upload item into a bucket against the destination listing, recursing into
        /// local folders whose name already exists there as a folder.
        /// </summary>
        public void AddCopyFile(baseFile basefile, string strCopyPath)
        {            
            // Unlike AddDownLoadFile, this branch never updates m_listDestPath, so the listing is
            // fetched again on every call. Without a listing the item is dropped.
            if (null == m_listDestPath || strCopyPath != m_listDestPath)
            {
                fileNames.Clear();
                dirNames.Clear();

                List<baseFile> lFile = null;
                // For the folder currently being shown, the list already held by DataInfoManager
                // is used instead of a new request.
                if (DataInfoManager.GetCurrentPath() == strCopyPath)
                {
                    lFile = DataInfoManager.GetCurrentFilesList();
                }
                else
                {
                    lFile = FileRequest.GetFileList(strCopyPath);
                }
                if (lFile == null)
                {
                    return;
                }

                for (int c = 0; c < lFile.Count; c++)
                {
                    if (lFile[c].IsDirectory())
                    {
                        dirNames.Add(lFile[c].FileName());
                    }
                    else
                    {
                        fileNames.Add(lFile[c].FileName());
                    }
                }
            }

            if (null == basefile)
                return;
                                       

            if (!basefile.IsDirectory())
            {
                UploadFile filepath = basefile as UploadFile;
                // Local names are encoded from "%" to "%25" before matching, the reverse of the
                // download side. For example, "50%.txt" is looked up as "50%25.txt".
                if (fileNames.Contains(filepath.FileName().Replace("%", "%25")))
                {
                    m_conflictMap.Add(filepath);
                }
                else if (dirNames.Contains(filepath.FileName().Replace("%", "%25")))
                {
                    m_fileConflictMap.Add(filepath);
                }
                else
                {
                    m_normalMap.Add(filepath);
                }
            }
            else
            {
                UploadDirectory filepath = basefile as UploadDirectory;
                if (fileNames.Contains(filepath.FileName().Replace("%", "%25")))
                {
                    m_dirConflictMap.Add(filepath);
                }
                else if (dirNames.Contains(filepath.FileName().Replace("%", "%25")))
                {                 
                    string destPath = filepath.GetDestPath();                  
                    List<string> filelistMap = new List<string>();
                    // Each local child is turned into an upload item and sorted against destPath.
                    filelistMap = WinApi.GetLocalFiles(filepath.GetSrcPath());
                    foreach (string file in filelistMap)
                    {
                        // The child destination is built as parent plus "%2f" plus the encoded
                        // name. Each child is sorted against the listing of that folder.
                        string destFile = filepath.GetDestPath() + "%2f" + Path.GetFileName(file).Replace("%", "%25");

                        // An entry that is neither a folder nor a file when checked, for example
                        // one removed in the meantime, is skipped.
                        if (Directory.Exists(file))
                        {
                            UploadDirectory uploadDirectory = FileFactory.Instance().CreateUploadDirectory(file, destFile);
                            AddCopyFile(uploadDirectory, destPath);

                        }
                        else if (File.Exists(file))
                        {
                            UploadFile uploadFile = FileFactory.Instance().CreateUploadFile(file, true);
                            uploadFile.SetDestPath(destFile);
                            AddCopyFile(uploadFile, destPath);

                        }
                    }                  
                }
                else
                {
                    m_normalMap.Add(filepath);
                }
            }
        }
        
        /// <summary>
        /// Returns the live list itself, so a caller's changes affect this instance.
        /// </summary>
        public List<baseFile> GetProcessFileMap()
        {
            return m_processMap;
        }

        /// <summary>
        /// Sets whether later same-name clashes reuse m_ret without a dialog.
        /// </summary>
        public void SetRemember(bool downRemember)
        {
            m_rem = downRemember;
        }
        
        public bool GetRemember()
        {
            return m_rem;
        }

        /// <summary>
        /// Sets the remember flag shared by both type-clash loops.
        /// </summary>
        public void SetDirAndFileConflictRem(bool downRemember)
        {
            m_dirAndFileConflictRem = downRemember;
        }

        public bool GetDirAndFileConflictRem()
        {
            return m_dirAndFileConflictRem;
        }

        public void SetConflictHandle(HANDLE downRet)
        {
            m_ret = downRet;
        }

        public HANDLE GetConflictHandle()
        {
            return m_ret;
        }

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

        /// <summary>
        /// Must be called before ConflictProcess. It chooses the casts, the existence checks and
        /// the message keys.
        /// </summary>
        public void SetLoadMark(LOADMARK bRet)
        {
            m_downOrUp = bRet;
        }
        
    }
}
