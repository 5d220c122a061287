/*
 * Drives the main form's file list. It switches the list between large-icon, icon and list display
 * and keeps the menu check marks in step. It turns files dropped from the shell into upload jobs
 * and rows dragged out of the list into download jobs. It also builds the list columns on load,
 * refreshes sizes and thumbnails, and dispatches context-menu commands. Both transfer directions
 * add their items to a FileConflictProcess, call ConflictProcess, and enqueue only what
 * GetProcessFileMap returns. Remote paths join segments with "%2f", and a literal "%" in a name
 * becomes "%25" on the remote side and is turned back when a local path is built.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class MySpaceForm : BaseForm
    {
        /// <summary>
        /// 路径导航栏更新
        /// </summary>
        public void PathItemDrop()
        {
            // Takes the list of drop-target paths from the data manager, turns each "%25" back
            // into "%" in place, and hands the list to the path bar; a null list is passed on
            // unchanged.
            List<string> listPath = DataInfoManager.GetAllPathDropFile();
            if(listPath != null && listPath.Count > 0)
            {
                for (int idx = 0; idx < listPath.Count; ++idx)
                {
                     // Only "%25" is replaced, so "a%25b%2fc" becomes "a%b%2fc" and any "%2f"
                     // separators stay as they are.
                     listPath[idx] = listPath[idx].Replace("%25", "%");
                }
            }
            this.dorderixFilePathCtrl.DropItemFiles(listPath);
        }
        //文件显示方式 是大图标
        private void OnLargeIconClick(object sender, EventArgs e)
        {
            this.LargeIcon.Checked = true;
            this.Detials.Checked = false;

            // The list control is switched first, then m_nFileDisplayMode records the mode, and
            // the menu state is updated with the localized mode text.
            this.dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
            m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
            this.dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("lIconMsf"),false);
            ApplyResource();
        }
        //文件显示方式 是小图标
        private void OnMidIconClick(object sender, EventArgs e)
        {
            this.SmallIcon.Checked = true;
            this.LargeIcon.Checked = false;
            this.Detials.Checked = false;
            //调用修改显示方式
            this.dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_ICON);
            // Same order as the large-icon handler, but it records MODE_ICON and passes the
            // localized "Thumbnail" text to the menu state update.
            m_nFileDisplayMode = DISPLAY_MODE.MODE_ICON;
            this.dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("Thumbnail"), false);
            ApplyResource();
        }
        //文件显示方式 是列表
        private void OnDetialsClick(object sender, EventArgs e)
        {
            this.Detials.Checked = true;
            this.LargeIcon.Checked = false;
            // Switches to the detail list and records MODE_LIST; the localized "ListView" text is
            // what OnMenuDisplayModeStateChange later matches on.
            this.dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
            m_nFileDisplayMode = DISPLAY_MODE.MODE_LIST;
            this.dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("ListView"), false);
            ApplyResource();
        }
        //Menu菜单显示方式状态变化
        private void OnMenuDisplayModeStateChange(Object sender,EventArgs e)
        {
            // The sender is expected to be the localized menu text. The "as" cast gives null for
            // any other type, and then neither branch matches, so nothing changes.
            string strMenu = sender as string;
            if (LanguageResx.GetLanResx("Thumbnail") == strMenu)
            {
                this.LargeIcon.Checked = true;
                this.SmallIcon.Checked = false;
                this.Detials.Checked = false;
                // The localized "Thumbnail" text is mapped to the large-icon state here, with only
                // LargeIcon left checked.
                m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
                // The view button's tooltip names the mode it would switch to: the list message
                // while icons show, and the large-icon message while the list shows.
                toolTipMode.SetToolTip(this.BtnView, LanguageResx.GetLanResx("ListModeMsg"));
            }
            else if (LanguageResx.GetLanResx("ListView") == strMenu)
            {
                this.Detials.Checked = true;
                this.LargeIcon.Checked = false;
                this.SmallIcon.Checked = false;
                m_nFileDisplayMode = DISPLAY_MODE.MODE_LIST;
                toolTipMode.SetToolTip(this.BtnView, LanguageResx.GetLanResx("LargeIconMsg"));
            }
        }
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            // Only shell file drops are accepted; any other drag data gets DragDropEffects.None,
            // so the drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// 上传文件冲突处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            // When the current path is the "drives" value, the drop is ignored without any
            // message.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                // Drops onto a user path or a read-only disk are refused with a warning. A drop
                // while the list shows search results returns silently, because there is no folder
                // to upload into.
                if (IsUsersPath(DataInfoManager.GetCurrentPath()))
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("userUplTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;
                }
                if (IsReadOnlyDisk())
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("failTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);

                    return;
                }
                if (this.dorderixCurFileList.m_nListMode == DorderixListView.LIST_MODE.LIST_SEARCH)
                {
                    return;
                }
                try
                {
                    // Clears a previously set upload-cancel flag before any new items are queued.
                    if (DataInfoManager.GetUpCancelTransmitFile())
                    {
                        DataInfoManager.SetUpCancelTransmitFile(false);
                    }
                    // Get the data
                    string[] strPaths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                    
                    FileConflictProcess conflict = new FileConflictProcess();
                    // The conflict processor's completion event is relayed through
                    // OnDeteleTransCompleteList to this form's DeleteTranCompleteFile subscribers.
                    conflict.DeteleTransCompleteList += OnDeteleTransCompleteList;
                    conflict.SetLoadMark(FileConflictProcess.LOADMARK.Upload);

                    // store current path
                    string curPath = DataInfoManager.GetCurrentPath();
                    //第一次插入数据库的时候调用
                    if (strPaths.Length != 0)
                    {
                        // Called only when at least one path was dropped.
                        FileTransmit.SetUpLoadFromDatabase(false);
                    }
                    foreach (string tmpFile in strPaths) // set up file object. 为每个文件创建上传类型
                    {
                        string strFileName = Path.GetFileName(tmpFile);
                        // This first destination is overwritten in both branches below, after the
                        // name is escaped.
                        string destpath = DataInfoManager.GetCurrentPath() + "%2f" + strFileName;
                        string strPath = tmpFile;
                        // A directory is tested first. A path that is neither an existing
                        // directory nor an existing file is skipped without notice.
                        if (Directory.Exists(strPath))
                        {
                            strFileName = strFileName.Replace("%", "%25");
                            // Example: dropping C:\x\50% into current path P gives destination
                            // P%2f50%25.
                            destpath = DataInfoManager.GetCurrentPath() + "%2f" + strFileName;
                            UploadDirectory tmpUpDir = FileFactory.Instance().CreateUploadDirectory(strPath, destpath);
                            // curPath was captured once before the loop, so every item gets the
                            // same folder context.
                            conflict.AddUpLoadFile(tmpUpDir, curPath);
                        }
                        else if (File.Exists(strPath))
                        {
                            // A file's destination is set after creation through SetDestPath,
                            // whereas a directory gets its destination through the factory call.
                            UploadFile tmpUp = FileFactory.Instance().CreateUploadFile(strPath, true);
                            strFileName = strFileName.Replace("%", "%25");
                            destpath = DataInfoManager.GetCurrentPath() + "%2f" + strFileName;
                            tmpUp.SetDestPath(destpath);
                            conflict.AddUpLoadFile(tmpUp, curPath);//将上传的文件加入到上传队列
                        }
                    }
                    // ConflictProcess decides which items go ahead; only those in
                    // GetProcessFileMap afterwards are put in m_queUploadFile.
                    conflict.ConflictProcess();//文件冲突处理
                    for (int i = 0; i < conflict.GetProcessFileMap().Count(); ++i)
                    {
                        baseFile uploadFile = conflict.GetProcessFileMap()[i];
                        m_queUploadFile.Enqueue(uploadFile);
                    }
                } 
                catch(Exception ex)
                {
                    // Only the exception message is logged.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, ex.Message);
                    // A drag that starts inside the file list apparently carries a plain string
                    // under FileDrop, so the string[] cast above throws. That path is routed to
                    // the list's own drop handling. If the data is neither string[] nor that
                    // string, nothing further is done here.
                    string strPath = e.Data.GetData(DataFormats.FileDrop, false) as string;
                    if ("DorderixFileDrop" == strPath)
                    {
                        // The marker string means the drag started inside the list, so the list
                        // handles the drop itself.
                        this.dorderixCurFileList.DealDragDrop();
                    }
                }
            }
        }

        /// <summary>
        /// Starts one queued upload according to its kind. A directory goes to FileTransmit and
        /// gets a row in the list through AppendUpLoadDirectory. A file goes to AddUpLoadFile.
        /// Every path that returns gives true.
        /// </summary>
        private bool UpLoadFile(baseFile uploadFile)
        {
            bool bStart = false;
            //处理上传文件 它就是一个单个文件
            if (uploadFile.IsDirectory())
            {
                UploadDirectory tmpUpInfo = uploadFile as UploadDirectory;
                FileTransmit.UpLoadDirectory(tmpUpInfo);
                //增加文件夹表示
                AppendUpLoadDirectory(tmpUpInfo);//接下来是添加界面上传文件夹的找个界面
                bStart = true;
            }
            else
            {
                UploadFile tmpUpInfo = uploadFile as UploadFile;
                AddUpLoadFile(tmpUpInfo);
                bStart = true;
            }
            return bStart;
        }
        /// <summary>
        /// 上传文件夹，显示到文件列表上
        /// </summary>
        private void AppendUpLoadDirectory(UploadDirectory uploadfile)
        {
            // The six cells follow the column names set in OnhikCurFileListLoad: Name, MDate,
            // Type, Size, CTime and IsDir.
            string[] strItem=new string[6];
            // The folder name is escaped with "%25" like the other names in the list, so "a%b" is
            // shown as "a%25b".
            strItem[0]=Path.GetFileName(uploadfile.GetSrcPath()).Replace("%","%25");
            strItem[1]=uploadfile.ModifyTime().ToString();
            strItem[2]=LanguageResx.GetLanResx("folderMsf");
            // The size is "0" and IsDir is "True", so the new row is treated as a folder.
            strItem[3]="0";
            strItem[4]=uploadfile.CreateTime().ToString();
            strItem[5] = bool.TrueString;
            int nInsertItemId = this.dorderixCurFileList.m_listItems.Count;
            this.dorderixCurFileList.AppendFile(strItem, true); //显示
            // A remote directory entry with size 0 is built from the destination path and the
            // source times. It is added to the data model only for the normal or public data
            // source; for any other source, only the list row is added.
            RemoteDirectory tmpDir = FileFactory.Instance().CreateRemoteDirectory(uploadfile.GetDestPath(), uploadfile.CreateTime(), uploadfile.ModifyTime(), 0);
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.AddFileItem(tmpDir, ACTION_FROM.FROM_FILELIST);
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                DataInfoManager.AddFileItem(tmpDir, ACTION_FROM.FORM_PUBLICLIST);
            }
        }
        private void OnShown(Object sender, EventArgs e)
        {
            string[] strFileTypes = DataInfoManager.GetFileTypeItems();
            // Builds two arrays of the same length and order, the file type names and their
            // extensions, for the list's "create file" menu.
            dorderixCurFileList.LoadMenuStripCreateFile(strFileTypes, Array.ConvertAll(strFileTypes, DataInfoManager.GetFileExtByFileType));
        }
        private void OnMouseMove(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 拖拽文件服务器到本地后续处理上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFileContinueDrag(object sender, EventArgs e)
        {
        }

        
        //从列表拖出文件，下载文件
        private bool DownLoadFile(DownloadFile downloadfile)
        {
            // A null argument returns false. Otherwise a directory goes to FileTransmit and a file
            // to BehaviorController, and true is returned.
            bool bStart = false;
            if(null == downloadfile)
            {
                return false;
            }
            if (downloadfile.IsDirectory())
            {
                
                FileTransmit.DownLoadDirectory(downloadfile);
                bStart = true;
            }
            else
            {
                BehaviorController.Instance().DownloadFile(downloadfile,false);
                bStart = true;
            }
            return bStart;
        }

        private void OnDeteleTransCompleteList(object sender, EventArgs e)
        {
            // Forwards the conflict processor's event with the same sender and arguments, but only
            // when this form's DeleteTranCompleteFile event has subscribers.
            if (null != DeleteTranCompleteFile)
            {
                DeleteTranCompleteFile(sender, e);
            }
        }
        private void OnFileDragDropOut(object sender, EventArgs e)
        {
            // Records a download usage point, then clears any earlier download-cancel flag before
            // new items are queued.
            BuriedPoint.updateFunctionInfo("download");
            if (DataInfoManager.GetDownCancelTransmitFile())
            {
                DataInfoManager.SetDownCancelTransmitFile(false);
            }
            //获取当前文件夹
            string strDir = DataInfoManager.GetDragDropOutPath();
            int uplingFileCout = 0;//文件正处于上传状态
            // The sender must be an int[] of the dragged row indexes; any other sender makes this
            // cast throw.
            int[] itemSelectIndex = (int[])sender;
            //文件冲突处理
            FileConflictProcess conflict = new FileConflictProcess();
            conflict.DeteleTransCompleteList += OnDeteleTransCompleteList;
            conflict.SetLoadMark(FileConflictProcess.LOADMARK.Download);
            //第一次插入数据库的时候调用
            if (itemSelectIndex.Length != 0)
            {
                // Runs whenever the selection is not empty, even if every row is skipped later.
                FileTransmit.SetDownLoadFromDatabase(false);
            }

            foreach (int tmpItemIndex in itemSelectIndex)       //写入下载文件列表
            {
                //取出拖拽项文件的文件名（可能从列表拖,也可能从资源管理器拖拽(先不管先考虑列表拖拽)）
                string itemValue = this.dorderixCurFileList.GetItemValue(tmpItemIndex, 0);
                //判断文件区路径不为空且源文件也不为空,无法拖拽寻找不到文件的名字（路径错误）
                if (!string.IsNullOrEmpty(strDir) && DataInfoManager.GetCurrentPath() != "drives")
                {
                    if (!string.IsNullOrEmpty(itemValue))       //确保找到的文件路径不为空
                    {
                        // A file still uploading to the same remote path is not downloaded. It is
                        // counted so that one notice can be shown after the loop.
                        bool bCloudUpling = CheckFileisUploading(DataInfoManager.GetCurrentPath() + "%2f" + itemValue);
                        if(bCloudUpling)
                        {
                            ++uplingFileCout;
                            continue;
                        }
                        //判断是否是文件夹，如果是，则转到文件夹下载
                        //获取文件在数据中的路径获得文件夹
                        bool bDir = DataInfoManager.IsDirectory(itemValue);
                        // destPath here holds the remote source path and goes to
                        // CreateDownloadFile; the local target is set through SetDestPath.
                        string destPath = DataInfoManager.GetCurrentPath() + "%2f" + itemValue;
                        string strPath = strDir + "\\" + itemValue.Replace("%25", "%");

                        // Collapses a doubled backslash. Example: strDir "D:\" and item
                        // "50%25.txt" give "D:\\50%.txt", which becomes "D:\50%.txt".
                        strPath = strPath.Replace("\\\\", "\\");
                        //封装文件下载
                        DownloadFile downFile = FileFactory.Instance().CreateDownloadFile(destPath, true);
                        downFile.SetDestPath(strPath);
                        downFile.SetDirectory(bDir);
                        //获取文件大小
                        long lFileSize = DataInfoManager.GetFileSize(itemValue);
                        //GetFileSize 如果是文大于2G的情况就会失效了
                        //应该还要从新向服务器获取一次文件大小替换
                        long returnFileSize= FileRequest.GetFileSize(destPath, false);
                        // The size from the data model is replaced by the server's size only when
                        // the server returns a positive value. Otherwise the model's size is kept
                        // and the case is logged.
                        if (returnFileSize > 0)
                        {
                            lFileSize = returnFileSize;
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取文件大小小于0");
                        }
                        downFile.SetSize(lFileSize);
                        //添加到冲突检测对象中
                        conflict.AddDownLoadFile(downFile, strDir);//将下载的文件加入到下载队列
                    }
                }
            }
            // One notice is shown however many rows were skipped for uploading.
            if (uplingFileCout > 0)
            {
                DorderixMessageBox hikhikMessageBox = new DorderixMessageBox();
                hikhikMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
            }
            // Runs even when no file was added; only the items in GetProcessFileMap afterwards are
            // enqueued.
            conflict.ConflictProcess();//文件冲突处理
            for (int i = 0; i < conflict.GetProcessFileMap().Count(); ++i)
            {
                DownloadFile downlodFile = conflict.GetProcessFileMap()[i] as DownloadFile;
                m_queDownloadFile.Enqueue(downlodFile);
            }
        }
        //只是在判断如果传输队列中的文件信息状态不是TRANS_DONE ，那么证明这个文件正在下载中
        //如果状态是DONE 的话，那么证明下载相同文件夹的时候就可以继续下载同一个路径不同文件名的路径
        private bool FileIsDownloading(string strFileSrcPath)
        {
            // Returns true only when the download transfer map, keyed by remote source path, holds
            // a DownloadFile whose status is not TRANS_DONE. Null or empty input, a missing map, a
            // missing key or a finished entry all give false.
            bool bDownloading = false;

            if (string.IsNullOrEmpty(strFileSrcPath))
            {
                return bDownloading;
            }

            Dictionary<string, baseFile> listTransMap = DataInfoManager.m_TransDownload.GetTransMapOfSrcPath();
            if (listTransMap != null)
            {
                if (listTransMap.ContainsKey(strFileSrcPath))
                {
                    DownloadFile downItem = listTransMap[strFileSrcPath] as DownloadFile;
                    //判断下载完成
                    if (downItem != null)
                    {
                        if (FileStatus.TRANS_DONE != downItem.GetFileStatus())
                        {
                            bDownloading = true;
                            return bDownloading;
                        }
                    }
                }
            }
            return bDownloading;
        }
        /// <summary>
        /// 判断需要下载的文件是否已经处于下载队列中：须比对文件夹：源文件 路径 、目的路径
        /// </summary>
        /// <param name="strSrcAndDestPath"></param>
        /// <returns></returns>
        private bool FileIsDownloadingByMap(string strSrcAndDestPath)
        {
            bool bDownloading = false;

            if (string.IsNullOrEmpty(strSrcAndDestPath))
            {
                return bDownloading;
            }

            // Works like FileIsDownloading, but the lookup uses the map keyed by the combined
            // source and destination, so the same remote file going to a different local path is
            // not treated as a duplicate.
            Dictionary<string, baseFile> listTransMap = DataInfoManager.m_TransDownload.GetTransMapOfSrcAndDest();
            if (listTransMap != null)
            {
                if (listTransMap.ContainsKey(strSrcAndDestPath))
                {
                    DownloadFile downItem = listTransMap[strSrcAndDestPath] as DownloadFile;
                    //判断下载完成
                    if (downItem != null)
                    {
                        if (FileStatus.TRANS_DONE != downItem.GetFileStatus())
                        {
                            bDownloading = true;
                            return bDownloading;
                        }
                    }
                }
            }
            return bDownloading;
        }

        //文件列表加载完成初始化操作
        private void OnhikCurFileListLoad(Object sender,EventArgs e)
        {
            // clear old datas in this.dorderixCurFileList
            this.dorderixCurFileList.ClearHeadAndInfoIndex();

            // init with new path
            string[] strListNames = { "Name", "MDate", "Type", "Size", "CTime", "IsDir" };
            // Six data fields are declared but only four headers; CTime and IsDir are stored in
            // each row but get no head cell.
            string[] strListHeads = { LanguageResx.GetLanResx("nameMsf"), LanguageResx.GetLanResx("mtMsf"),LanguageResx.GetLanResx("typeMsf"),LanguageResx.GetLanResx("sizeMsf")};
            // Limits the visible columns and the head-cell loop below to the four headers.
            int nInitColumn = 4;

            this.dorderixCurFileList.m_nListMode = DorderixListView.LIST_MODE.LIST_FILE;
            this.dorderixCurFileList.InitList(strListNames);
            this.dorderixCurFileList.InitHead(strListHeads);
            this.dorderixCurFileList.SetColumnCount(nInitColumn);
            for (int i = 0; i < nInitColumn; ++i)
            {
                this.dorderixCurFileList.m_listHead.AddHeadCell(strListHeads[i]);
            }

            //重新设置列表的宽度
            if (this.dorderixCurFileList.m_listHead.m_listHeadCells.Count == 4)
            {
                // Fixed widths are applied only when exactly four head cells exist.
                this.dorderixCurFileList.SetHeadCellWidthByIndex(0, 300);
                this.dorderixCurFileList.SetHeadCellWidthByIndex(1, 180);
                this.dorderixCurFileList.SetHeadCellWidthByIndex(2, 180);
                this.dorderixCurFileList.SetHeadCellWidthByIndex(3, 180);
            }
            //文件列表加载刷新之后第一列要加入到已经选中的列表当中
            if (this.dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
            {
                // The first column is marked as selected after each reload.
                this.dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;
            }
            //初始化Menu菜单
            this.dorderixCurFileList.InitMenuStrip();
            // Clears the recorded progress file names, since the rows they referred to have been
            // rebuilt.
            m_listProgressFileName.Clear();
        }

        public void ModifyFileSize(string strFileName, long nSize)
        {
            // Finds the row whose Name cell equals strFileName and writes the size as a decimal
            // string.
            int nIndex = this.dorderixCurFileList.FindItemByCellValue(0, "Name", strFileName);
            this.dorderixCurFileList.UpdateListItem(nIndex, "Size", nSize.ToString());

        }

        public void UpdateFileSize()
        {
            // Walks every file in the current folder's data model and copies its size into the
            // matching row. Files with no row (index -1) are skipped.
            int nFileCount = DataInfoManager.GetCurrentDirFilesCount();
            for (int idx = 0; idx < nFileCount; idx++)
            {
                baseFile nodeBaseFile;
                nodeBaseFile = DataInfoManager.GetFileByIndex(idx);
                int nIndex = this.dorderixCurFileList.FindItemByCellValue(0, "Name", nodeBaseFile.FileName());
                if (nIndex == -1)
                {
                    continue;
                }
                this.dorderixCurFileList.UpdateListItem(nIndex, "Size", nodeBaseFile.Size().ToString());
            }
        }

        //清空缩略图 预览视图的时候清空之前的数据
        private void ClearThumbnailDirectory()
        {
            // The "*.*" pattern matches files only in the top level of the thumbnail cache folder,
            // and each match is deleted.
            string[] strFiles = Directory.GetFiles(ThumbManage.GetThumbCachePath(), "*" + "." + "*");
            foreach (string sFile in strFiles)
            {
                WinApi.DeleteLocalFile(sFile);
            }
        }
        //指定了缩略图之后的展示（不是存在缩略图文件中）
        private void UpdatePictureThumbnail()
        {
            try
            {
                //缓存目录是否存在：如果不存在缓存目录的时候直接添加缓存目录
                if (!Directory.Exists(ThumbManage.GetThumbCachePath()))
                {
                    Directory.CreateDirectory(ThumbManage.GetThumbCachePath());
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹18 ");
                }
                // Only visible rows are handled, and a row whose image was already refreshed is
                // left alone.
                int[] nArry = this.dorderixCurFileList.GetVisableItemIdx();
                if (nArry.Length != 0)
                {
                    foreach (int listItemIdx in nArry)
                    {
                        if (!this.dorderixCurFileList.IsItemMainImageRefresh(listItemIdx))
                        {
                            //如果ListView中的图片未加载过
                            //根据文件类型展示预览图
                            baseFile curBaseFile = DataInfoManager.GetFileItemByName(this.dorderixCurFileList.GetItemValue(listItemIdx, 0));
                            string destThumbPath = string.Empty;
                            //如果查找的文件不是文件则继续下面的操作
                            if (curBaseFile != null && !curBaseFile.IsDirectory())
                            {
                                //获取到缩略图的路径
                                //预览缩略图存储规则
                                destThumbPath = ThumbManage.GetThumbCachePath() + @"\" + curBaseFile.FileName() + "Th" + curBaseFile.ModifyTime();
                            }
                            //回收站与共享区域的文件预览
                            else
                            {
                                // Used when the row has no data-model entry or is a directory, as
                                // in recycle-bin or shared lists. The "Location" cell is used
                                // first and "realLocation" when it is missing, both keyed with the
                                // MDate cell.
                                string fileCurrentPath = null;
                                string fileRealPath = this.dorderixCurFileList.GetCellValue(listItemIdx, "Location");
                                string fileShareCurPath = this.dorderixCurFileList.GetCellValue(listItemIdx, "realLocation");
                                if (fileRealPath != null)
                                {
                                    fileCurrentPath = fileRealPath;
                                }
                                else
                                {
                                    fileCurrentPath = fileShareCurPath;
                                }
                                string fileModifyTime = this.dorderixCurFileList.GetCellValue(listItemIdx, "MDate");
                                if (!string.IsNullOrEmpty(fileCurrentPath) && !string.IsNullOrEmpty(fileModifyTime))
                                {
                                    destThumbPath = ThumbManage.GetThumbCachePath() + @"\" + Path.GetFileName(fileCurrentPath) + "Th" + fileModifyTime;
                                }
                            }
                            //是否存在缩略图文件
                            if (File.Exists(destThumbPath))
                            {
                                //文件写入完成后展示图片
                                FileInfo finfo = new FileInfo(destThumbPath);
                                // A thumbnail file of any length, including zero, is passed to
                                // SetFilePicThumbnail.
                                if (finfo.Exists && finfo.Length > 0)
                                {
                                    this.SetFilePicThumbnail(Path.GetFileName(destThumbPath));
                                }
                                //可能出现文件创建过快导致文件长度在这里为0的情况
                                else if (finfo.Exists && finfo.Length == 0)
                                {
                                    this.SetFilePicThumbnail(Path.GetFileName(destThumbPath));
                                }
                            }
                            else//这里是删除无用的缩略图文件的 不是当前列表类型的缩略图不会在这里删除的
                            {
                                // With no thumbnail yet, a leftover temporary file with the
                                // "DorderixTmp" suffix is deleted once its last access time is
                                // more than 60 GetTimeStamp units old.
                                FileInfo finfoTmp = new FileInfo(destThumbPath + "DorderixTmp");
                                //是否存在缩略图文件
                                //Tmp 如果文件不存在 但是缓存文件存在  判断缓存文件存在时间超过60秒 删除
                                if (finfoTmp.Exists)
                                {
                                    long lNow = long.Parse(WinApi.GetTimeStamp());
                                    long lLastWriteTime = long.Parse(WinApi.GetTimeStamp(finfoTmp.LastAccessTime));

                                    if (lNow - lLastWriteTime > 60)
                                    {
                                        WinApi.DeleteLocalFile(destThumbPath + "DorderixTmp");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, and the remaining visible rows are not processed on
                // this pass.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString());
            }
        }
        /// <summary>
        /// 指定图片为缩略图--方法缩略图的时候应当缩放比例
        /// </summary>
        /// <param name="strFileName"></param>
        public void SetFilePicThumbnail(string strFileName, bool bCatchException = true)
        {
            try
            {
                // The image lookup is tried a second time if the first returns null.
                Image imgThumb = ThumbManage.GetThumbImage(strFileName);
                if (imgThumb == null)
                {
                    imgThumb = ThumbManage.GetThumbImage(strFileName);
                }
                if (imgThumb != null)
                {
                    // Finds the last dot, then the first "Th" after it, and cuts from there to get
                    // back the row name. Example: "a.b.jpgTh123" has its last dot at 3 and "Th" at
                    // 7, giving "a.b.jpg".
                    int nIndex = strFileName.IndexOf(".");
                    while ((nIndex + 1 < strFileName.Length) && (-1 != strFileName.IndexOf(".", (nIndex + 1))))
                    {
                        nIndex = strFileName.IndexOf(".", (nIndex + 1));
                    }
                    nIndex = strFileName.IndexOf("Th", nIndex + 1);
                    strFileName = strFileName.Remove(nIndex, strFileName.Length - nIndex);

                    if (this.dorderixCurFileList.GetItemCount() > 0)
                    {
                        // The result of setting the row image is not used, and any exception in
                        // this method is swallowed.
                        if (!this.dorderixCurFileList.SetFileItemImage(strFileName, imgThumb))
                        {

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 判断文件是否为备份文件（备份文件不允许被关联）
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Isbackupfile(string path)
        {
            // Each backup entry is "local|remote parent". The entry "C:\Docs\Work|P" gives
            // "P%2fWork", and any path equal to or containing it, such as "P%2fWork%2fa.txt",
            // counts as backup. Entries without "|" are ignored, and an exception returns false.
            List<string> backupfile = DataInfoManager.GetBackupDirectory();
            bool backup = false;
            try
            {
                if (backupfile.Count > 0)
                {
                    for (int i = 0; i < backupfile.Count; ++i)
                    {
                        string[] dirpath = backupfile[i].Split('|');
                        if (dirpath.Length > 1)
                        {
                            string newdirpath = dirpath[1] + "%2f" + Path.GetFileName((dirpath[0]));
                            if ((path == newdirpath) || (path.Contains(newdirpath)))
                            {
                                backup = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return backup;
        }

        private void OnItemPoupMenuClick(Object sender,EventArgs e)
        {
            // The sender is the localized menu text and is compared with each command label; a
            // non-string sender makes this cast throw.
            string txt = (string)sender;
            if (txt == LanguageResx.GetLanResx("openMsf"))
            {
                Point buttonPoint = new Point(0, 0);
                OpenFile(buttonPoint);
            }
            else if (txt == LanguageResx.GetLanResx("dlMsf"))
            {
                // Download, delete and share reuse the button handlers with an empty
                // MouseEventArgs.
                OnBtnDownLoadClick(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            }
            else if (txt == LanguageResx.GetLanResx("rnMsf"))
            {
                int[] nCurSelectIdx = this.dorderixCurFileList.GetSelectFileIndex();
                if (nCurSelectIdx.Length != 0)
                {
                    // Rename works on the first selected row only.
                    string strModifyName = this.dorderixCurFileList.GetItemValue(nCurSelectIdx[0], 0);
                    string strCurPath = "";
                    bool backup = false;
                    string strSrcpath = "";
                    //判断当前列表形式是最近文件还是普通列表
                    if (this.dorderixCurFileList.HeadListContain(LanguageResx.GetLanResx("fPathMsf")))
                    {
                        string fileShareCurPath = this.dorderixCurFileList.GetCellValue(nCurSelectIdx[0], "realLocation");
                        strSrcpath = fileShareCurPath.Replace(@"\", "%2f");
                        backup = Isbackupfile(strSrcpath);

                    }
                    else
                    {

                        strCurPath = DataInfoManager.GetCurrentPath();
                        strSrcpath = strCurPath + "%2f" + strModifyName;
                        backup = Isbackupfile(strCurPath + "%2f" + strModifyName);
                    }
                    // Backup items are refused first, then items still downloading; only then does
                    // the list start editing the name.
                    if (backup)
                    {
                        DorderixMessageBox hikhikMessageBox = new DorderixMessageBox();
                        hikhikMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("backuptips1"), LanguageResx.GetLanResx("promptMsf"));
                    }
                    else
                        if (FileIsDownloading(strSrcpath))
                        {
                            DorderixMessageBox hikhikMessageBox = new DorderixMessageBox();
                            hikhikMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                        }
                        else
                            this.dorderixCurFileList.ModifyFileName(nCurSelectIdx[0]);
                }
            }
            else if (txt == LanguageResx.GetLanResx("delMsf"))
            {
                this.OnBtnDeleteFile(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            }else if (txt == LanguageResx.GetLanResx("ShareMsg"))
            {
                this.BtnShareFile_MouseClick(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            }
        }
    }
}
