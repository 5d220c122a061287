/*
 * Holds the toolbar and context actions of the file-list form: refresh, upload, sorting, selection
 * helpers, delete shortcuts and sharing. Upload handlers send the chosen local items through a
 * FileConflictProcess and then move whatever it keeps into m_queUploadFile. Sort handlers keep the
 * Increase/Decrease menu checks and the four per-key direction flags (name, modify time, size,
 * type) in step with dorderixCurFileList. Sharing checks for a bound phone number and a share
 * session id before it builds share parameters from the selected rows. Paths here use "%2f" as the
 * separator and "%25" for a literal percent sign, and they are turned back into "/" and "%" just
 * before share requests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class MySpaceForm : BaseForm
    {
        /// <summary>
        /// 禁用当前列表
        /// </summary>
        public void Disable()
        {
            // Dims every row by setting transparency 0.3 on index 0 of each item; nothing here
            // undoes it, so restoring the list is left to other code.
            for (int nIndex = 0; nIndex < dorderixCurFileList.GetItemCount();nIndex++)
            {
                dorderixCurFileList.SetImageTransparency(nIndex, 0, 0.3f);
            }
        }
        
        public void DistoryReNameEditBox()
        {
            // Closes any in-place rename editor on the list so that an unfinished rename does not
            // stay open after the caller's action.
            dorderixCurFileList.DistoryEditBox();
        }

        private void OnPathBoxClick(Object sender, EventArgs e)
        {
            //如果在进行重命名的时候，点击进行页面跳转
            dorderixCurFileList.DistoryEditBox();
        }

        private void OnSearchBoxClick(Object sender, EventArgs e)
        {
            //上报界面跳转事件
            BuriedPoint.updateFunctionInfo("search");
            //如果在进行重命名的时候，点击搜索
            dorderixCurFileList.DistoryEditBox();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnRefreshClick(Object sender, EventArgs e)
        {
            // The "drives" root has nothing to reload, so this branch is empty.
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                
            }
            else
            {
                //搜索状态下不允许刷新当前界面
                if (dorderixCurFileList.m_nListMode == DorderixListView.LIST_MODE.LIST_SEARCH)
                {
                    // Results in search mode do not come from the current path, so reloading that
                    // path would replace them; refresh is skipped.
                    return;
                }
                // The cache is cleared before the request, so the list rebuilds from fresh data
                // and old entries are not merged with new ones. The ACTION_FROM tag must match the
                // data source, normal or public, so the reply reaches the right list. Other data
                // sources do nothing.
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    DataInfoManager.ClearAllFile(ACTION_FROM.FROM_FILELIST, DataInfoManager.GetCurrentPath());
                    RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    DataInfoManager.ClearAllFile(ACTION_FROM.FORM_PUBLICLIST, DataInfoManager.GetCurrentPath());
                    RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
                }
            }
            
        }

        /// <summary>
        /// 文件上传按钮点击实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnUploadFilesClick(Object sender, EventArgs e)
        {
            //上报页面上的上传
            BuriedPoint.updateFunctionInfo("upload");
            // Uploads are allowed only inside a real folder, not at the "drives" root, and only
            // while the account is logged in. Otherwise the click does nothing beyond the usage
            // report above.
            if (DataInfoManager.GetCurrentPath() != "drives" && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    //实现文件选择功能
                    OpenFileDialog fileDialog = new OpenFileDialog();
                    fileDialog.Multiselect = true;
                    fileDialog.Title = LanguageResx.GetLanResx("selFileMsf");
                    fileDialog.Filter = LanguageResx.GetLanResx("allFilesMsf") + "(*.*)|*.*";
                    //文件选择对话框
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // FileNames holds every selected path, because Multiselect is on.
                        String[] filenames = fileDialog.FileNames;
                        //获取上传文件各自的目的地址，判断是否存在同名文件，提示同名文件解决方案
                        FileConflictProcess fConflictProcess = new FileConflictProcess();
                        // One conflict processor is shared by the whole batch, so name clashes are
                        // settled once for all selected files.
                        fConflictProcess.DeteleTransCompleteList += OnDeteleTransCompleteList;
                        fConflictProcess.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                        String UploadSrcPath = DataInfoManager.GetCurrentPath();
                        if (filenames.Length != 0)
                        {
                            // A new manual upload is marked as not coming from the database. It is
                            // only set when at least one file was chosen.
                            FileTransmit.SetUpLoadFromDatabase(false);
                        }

                        foreach (String item in filenames)
                        {
                            // The destination is the current path plus "%2f" plus the file name,
                            // with each "%" in the name escaped to "%25" so it is not read as an
                            // escape. Example: "a%b.txt" in path P becomes P + "%2f" +
                            // "a%25b.txt".
                            String UploadDestPath = DataInfoManager.GetCurrentPath() + "%2f" + Path.GetFileName(item).Replace("%", "%25");
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "刷新界面" + Path.GetFileName(item), false, "business");
                            //检查磁盘空间
                            if (false == DataInfoManager.CheckDiskFreeSpace(item, UploadDestPath))
                            {
                                // If any one file fails the free-space check, the whole handler
                                // returns. Files already added to fConflictProcess are then never
                                // passed to ConflictProcess or queued, so the entire batch is
                                // dropped.
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noSpaceTipMsf"), LanguageResx.GetLanResx("noSpaceMsf"), DorderixMessageBoxButtons.OK);
                                return;
                            }
                            
                            string fileitem = item;
                            string UploadDestPathitem = UploadDestPath;

                            // The upload object gets its destination and a directory flag (true
                            // only if the chosen path is an existing folder) before it is
                            // registered with its source folder.
                            UploadFile uploadFile = FileFactory.Instance().CreateUploadFile(fileitem,true);
                            
                            uploadFile.SetDestPath(UploadDestPathitem);
                            uploadFile.SetDirectory(Directory.Exists(item));
                            fConflictProcess.AddUpLoadFile(uploadFile, UploadSrcPath);
                        }
                        // ConflictProcess must run after every file has been added, because it
                        // decides over the full set. Only the entries left in its map are queued
                        // afterwards.
                        fConflictProcess.ConflictProcess();

                        // GetProcessFileMap() is called again on each loop pass, and every entry
                        // it returns is queued in index order.
                        for (int i = 0; i < fConflictProcess.GetProcessFileMap().Count(); i++)
                        {
                            baseFile file = fConflictProcess.GetProcessFileMap()[i];
                            m_queUploadFile.Enqueue(file);
                        }

                    }
                }
            
        }

        /// <summary>
        /// 文件夹上传按钮点击实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnUploadDirectoryClick(Object sender, EventArgs e)
        {
            //上报页面上的上传
            BuriedPoint.updateFunctionInfo("upload");
            // Uses the same guards as file upload: no upload at the "drives" root and none unless
            // logged in.
            if (DataInfoManager.GetCurrentPath() != "drives" && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                //实现文件选择功能
                FolderBrowserDialog fileDialog = new FolderBrowserDialog();
                fileDialog.Description = LanguageResx.GetLanResx("selFolderMsf");
                //文件选择对话框
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only one folder can be chosen. SelectedPath is the full local path of that
                    // folder.
                    String filename = fileDialog.SelectedPath;
                    //获取上传文件各自的目的地址，判断是否存在同名文件，提示同名文件解决方案
                    FileConflictProcess fConflictProcess = new FileConflictProcess();
                    fConflictProcess.DeteleTransCompleteList += OnDeteleTransCompleteList;
                    fConflictProcess.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                    String UploadSrcPath = DataInfoManager.GetCurrentPath();
                    if (!String.IsNullOrEmpty(filename))
                    {
                        // The not-from-database mark is set only when a folder path was actually
                        // returned.
                        FileTransmit.SetUpLoadFromDatabase(false);
                    }

                    // "%" in the local path is escaped to "%25" before the folder name is taken,
                    // so the remote name is encoded the same way as single-file uploads. Example:
                    // "C:\x\50%" gives the name "50%25". The factory still receives the unescaped
                    // local path.
                    string FilePath = filename.Replace("%", "%25");
                    String UploadDestPath = DataInfoManager.GetCurrentPath() + "%2f" + Path.GetFileName(FilePath);

                    // The whole folder goes through the conflict processor as one item, and the
                    // processor decides what is queued.
                    UploadDirectory uploadDirectory = FileFactory.Instance().CreateUploadDirectory(filename,UploadDestPath);
                    fConflictProcess.AddUpLoadFile(uploadDirectory, UploadSrcPath);
                    fConflictProcess.ConflictProcess();

                    for (int i = 0; i < fConflictProcess.GetProcessFileMap().Count(); i++)
                    {
                        baseFile file = fConflictProcess.GetProcessFileMap()[i];
                        m_queUploadFile.Enqueue(file);
                    }
                }
            }
            
        }

        private void OnMenuIncreaseClick(Object sender, EventArgs e)
        {
            // Picking the direction that is already checked does nothing, so the direction flag is
            // not flipped twice.
            if (ToolStripMenuIncrease.Checked)
            {
                return;
            }

            //根据选择的大类型，进行排序
            if (SortByName.Checked)
            {
                //设置标志位 
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;

                // Only the checked sort key (name, modify time, size or type) is re-sorted. If
                // none is checked, nothing happens, not even the menu check change.
                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.NAME_SORT, true);
                // The per-key flag is inverted, not set to true. The flags are read as toggles, so
                // each direction change flips the key's flag once and keeps it in step with
                // OnMenuSortStateChange.
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                // The list sorts itself and updates the menu state using the localized "increase"
                // keyword.
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"),false);

            }
            else if (SortByModifyTime.Checked)
            {
                //设置标志位 
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;

                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.MODIFY_SORT,true);
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"),false);

            }
            else if (SortBySize.Checked)
            {
                //设置标志位 
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;

                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.SIZE_SORT,true);
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"),false);

            }
            else if (SortByType.Checked)
            {
                //设置标志位 
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;

                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.TYPE_SORT,true);
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"),false);


            }

        }

        private void OnMenuDecreaseClick(Object sender, EventArgs e)
        {
            // Mirrors OnMenuIncreaseClick: a click on the direction already checked is ignored.
            if (ToolStripMenuDecrease.Checked)
            {
                return;
            }

            

            //根据选择的大类型，进行排序
            if (SortByName.Checked)
            {
                //设置标志位 
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;
                
                // Decrease also flips the chosen key's flag instead of setting it to false,
                // matching the toggle use of the flags elsewhere.
                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.NAME_SORT,true);
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                // The localized "decrease" keyword is passed so the list reports the new direction
                // back through the same menu-state path.
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"),false);

            }
            else if (SortByModifyTime.Checked)
            {
                //设置标志位 
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;

                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.MODIFY_SORT,true);
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"),false);

            }
            else if (SortBySize.Checked)
            {
                //设置标志位 
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;

                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.SIZE_SORT,true);
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"),false);

            }
            else if (SortByType.Checked)
            {
                //设置标志位 
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;

                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.TYPE_SORT,true);
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"),false);

            }
        }

        /// <summary>
        /// Syncs the menu with a sort change raised by the list. The sender is a localized keyword
        /// string, not a control, and it is compared against resource strings. A sender that is not
        /// a string, or matches no keyword, leaves everything unchanged.
        /// </summary>
        private void OnMenuSortStateChange(Object sender, EventArgs e)
        {
            String SortKeyword = sender as String;
            // Choosing a sort key checks only that key, then sets the direction checks from the
            // key's stored flag.
            if (SortKeyword == LanguageResx.GetLanResx("nameMsf"))
            {
                SortByName.Checked = true;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = false;
                SortByType.Checked = false;

                // The flag's current value selects the direction check. Example: flag true checks
                // Increase; the flag then becomes false, so the next header click on this key
                // reads as the other direction.
                if (m_bSortByNameAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }

                //间接实现点击在递增和递减按钮之间轮换
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                //设置排序标记
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
            else if (SortKeyword == LanguageResx.GetLanResx("sizeMsf"))
            {
                // Same pattern as the name branch, with the size flag in the fourth argument of
                // SetIncreaseFlag.
                SortByName.Checked = false;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = true;
                SortByType.Checked = false;
                if (m_bSortBySizeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }

                //间接实现点击在递增和递减按钮之间轮换
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                //设置排序标记
                SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);
            }
            else if (SortKeyword == LanguageResx.GetLanResx("typeMsf"))
            {
                // Same pattern, with the type flag in the third argument.
                SortByName.Checked = false;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = false;
                SortByType.Checked = true;
                if (m_bSortByTypeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }

                //间接实现点击在递增和递减按钮之间轮换
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                //设置排序标记
                SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
            }
            else if (SortKeyword == LanguageResx.GetLanResx("mtMsf"))
            {
                // Same pattern, with the modify-time flag in the second argument.
                SortByName.Checked = false;
                SortByModifyTime.Checked = true;
                SortBySize.Checked = false;
                SortByType.Checked = false;
                if (m_bSortByyMTimeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }

                //间接实现点击在递增和递减按钮之间轮换
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                //设置排序标记
                SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
                
            }
            else if (SortKeyword == LanguageResx.GetLanResx("incMsf"))
            {
                // An "increase" keyword only changes the menu checks and flips the active key's
                // flag. It does not re-sort, and it returns at once if Increase is already
                // checked.
                if (ToolStripMenuIncrease.Checked)
                {
                    return;
                }
                //根据选择的大类型，进行排序
                if (SortByName.Checked)
                {
                    //设置标志位 
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;

                    //间接实现点击在递增和递减按钮之间轮换
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                    
                }
                else if (SortByModifyTime.Checked)
                {
                    //设置标志位 
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;

                    //间接实现点击在递增和递减按钮之间轮换
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;

                }
                else if (SortBySize.Checked)
                {
                    //设置标志位 
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;

                    //间接实现点击在递增和递减按钮之间轮换
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                }
                else if (SortByType.Checked)
                {
                    //设置标志位 
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;

                    //间接实现点击在递增和递减按钮之间轮换
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                }
            }
            else if (SortKeyword == LanguageResx.GetLanResx("decMsf"))
            {
                // The "decrease" keyword mirrors the increase branch, and returns if Decrease is
                // already checked.
                if (ToolStripMenuDecrease.Checked)
                {
                    return;
                }
                //根据选择的大类型，进行排序
                if (SortByName.Checked)
                {
                    //设置标志位 
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;

                    //间接实现点击在递增和递减按钮之间轮换
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                   
                }
                else if (SortByModifyTime.Checked)
                {
                    //设置标志位 
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;

                    //间接实现点击在递增和递减按钮之间轮换
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                    
                }
                else if (SortBySize.Checked)
                {
                    //设置标志位 
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;

                    //间接实现点击在递增和递减按钮之间轮换
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;

                }
                else if (SortByType.Checked)
                {
                    //设置标志位 
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;

                    //间接实现点击在递增和递减按钮之间轮换
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                }
            }
        }

        /// <summary>
        /// Deselects every currently selected row. Any exception from the list is caught and
        /// ignored, so callers go on even if deselecting fails partway.
        /// </summary>
        public void cancelselect()
        {
            try
            {
                // An empty selection gives a zero-length array, and the loop is skipped.
                int[] indexArray = dorderixCurFileList.GetSelectFileIndex();
                if (indexArray.Length > 0)
                {
                    for (int i = 0; i < indexArray.Length; i++)
                    {
                        dorderixCurFileList.SetSelectFile(indexArray[i], false);
                    }
                }
            }
            catch
            { }
        }


        public void picdownclick(object o)
        {
            // The argument must be a string item name; any other type throws here. Clearing the
            // selection first makes the name the only selected item, so the download handler acts
            // on exactly that file. The item is deselected again afterwards.
            string s = (string)o;
            cancelselect();
            dorderixCurFileList.SetSelectFileByName(s, true);
            OnBtnDownLoadClick(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            dorderixCurFileList.SetSelectFileByName(s, false);
        }
        public void picdeleteclick(object o)
        {
            // Same select, act and deselect order as picdownclick, but it runs the delete handler
            // on the single named item.
            string s = (string)o;
            cancelselect();
            dorderixCurFileList.SetSelectFileByName(s, true);
            OnBtnDeleteFile(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            dorderixCurFileList.SetSelectFileByName(s, false);
        }

        private void dorderixCurFileList_deleteKeydown(object sender, EventArgs e)
        {
            // Delete is allowed anywhere except the "drives" root, and also in search view even
            // when the current path is "drives".
            if (DataInfoManager.GetCurrentPath() != "drives" || m_bSearchView)
            {
                OnBtnDeleteFile(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            }
        }

        
        /// <summary>
        /// Runs on a background thread started by the share handler. The argument is the list [area
        /// code, phone number], and the request is called with the phone number first and the area
        /// code second.
        /// </summary>
        public void SendVerification(object pareList)
        {
            string errormsg = "";
            try
            {
                List<string> list = (List<string>)pareList;
                if (list != null)
                {
                    // With fewer than two entries, or a null list, no request is sent and the
                    // dialog shows an empty error message.
                    if (list.Count >= 2)
                    {
                        errormsg = RequestManager.SendVerification(list[1], list[0]);
 
                    }
                }

                // The confirmation dialog always opens after the request, showing whatever error
                // text came back, and its timer text is set before it opens. Any exception is
                // caught and dropped, so then no dialog appears.
                DorderixConformTelPhone dorderixConformTelPhone = new DorderixConformTelPhone();
                dorderixConformTelPhone.IsChangeFont = true;
                
                dorderixConformTelPhone.ShowerrorMsg(errormsg);
                dorderixConformTelPhone.settimerText();
                dorderixConformTelPhone.StartPosition = FormStartPosition.CenterScreen;
                dorderixConformTelPhone.ShowDialog();

            }catch(Exception)
            {

            }
            
        }
        private void BtnShareFile_MouseClick(object sender, MouseEventArgs e)
        {
            List<PARAMS> paraList = new List<PARAMS>();

            //上报文件分享事件
            BuriedPoint.updateFunctionInfo("share");

            // The phone number and session id are looked up by current user and login device
            // serial number.
            string shareTel = DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(),DataInfoManager.GetLoginDevice().m_strSerialNo);
            string sessionId = DataInfoManager.GetShareSessionId(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
            if (string.IsNullOrEmpty(shareTel))
            {
                // If no number is cached, user info is requested and the number is read again. The
                // session id is not re-read, so it keeps its first value.
                RequestManager.sendGetuseinfo();
                shareTel = DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
            }
            //该账户没有绑定电话号码，弹出绑定电话提示
            if (string.IsNullOrEmpty(shareTel))
            {
                // With no bound number even after the refresh, the user is offered the
                // phone-binding form, and nothing is shared on this click.
                DorderixDialogResult dorderixMessageBoxResult = DorderixMessageBox.ShowAboutShareMessageBox(LanguageResx.GetLanResx("noAddTel"),
                        LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.Experience);
                if (dorderixMessageBoxResult == DorderixDialogResult.OK)
                {
                    DorderixBindTelForm dorderixBindTelForm = new DorderixBindTelForm();
                    dorderixBindTelForm.IsChangeFont = true;
                    dorderixBindTelForm.StartPosition = FormStartPosition.CenterScreen;
                    dorderixBindTelForm.ShowDialog();
                }
            }
            //该账户没有分享会话号码ID，弹出确认发送验证码
            else if (string.IsNullOrEmpty(sessionId))
            {

                // With a number but no session id, a masked form of the number is shown, and a
                // verification code is sent only if the user confirms.
                string telString = DataInfoManager.ReplaceTelnumber(shareTel);
                
                DorderixDialogResult dorderixMessageBoxResult = DorderixMessageBox.ShowAboutShareMessageBox(LanguageResx.GetLanResx("confirmnow1") + telString + LanguageResx.GetLanResx("confirmnow2"),
                        LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.confirmnow);
                if (dorderixMessageBoxResult == DorderixDialogResult.OK)
                {
                   
                    // The list order [area code, phone] is what SendVerification expects when it
                    // reads list[1] and list[0].
                    string areaCode = DataInfoManager.GetAreaCode(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
                    List<string> sendmsgList = new List<string>();
                    sendmsgList.Add(areaCode);
                    sendmsgList.Add(shareTel);

                    //开启网络请求线程
                    Thread thread = new Thread(SendVerification);
                    // The thread is set to background so it does not keep the process alive, and
                    // the request does not block the UI thread.
                    thread.IsBackground = true;
                    
                    thread.Start(sendmsgList);

                }
            }
            else
            {
                // Reaching this branch means there is both a number and a session id, so the
                // selected rows are turned into share parameters.
                string fdir = "";
                string fname = "";
                string fisdir = "";
                //判断是否批量分享
                bool is_multi = false;
                //获取当前选中的文件的序列
                int[] indexArray = dorderixCurFileList.GetSelectFileIndex();
                //判断分享文件数量是否是多个
                int indexSetpLength = indexArray.Length;
                // More than one selected row marks the share as multi-item. That is decided from
                // the full selection, before the cap below.
                if (indexSetpLength > 1)
                {
                    is_multi = true;
                }
                //判断选择是否过多
                if (indexSetpLength > 500)
                {
                    // Over 500 selected rows asks the user. Agreeing shares only the first 500 in
                    // selection order; cancelling ends the handler with no share.
                    DorderixDialogResult dorderixMessageBoxResult = DorderixMessageBox.ShowAboutShareMessageBox(LanguageResx.GetLanResx("overShareCount"),
                        LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.ShareYesOrCancel);
                    if (dorderixMessageBoxResult == DorderixDialogResult.OK)
                    {
                        // Only the loop bound is lowered. indexArray keeps every selected index.
                        indexSetpLength = 500;
                    }
                    else
                    {
                        return;
                    }
                }
                
                //有绑定手机，有分享会话ID，是登录状态
                if (indexArray.Length != 0 && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    string localPath = null;
                    // Each row is read from the "Location" and "realLocation" cells, its name
                    // (item value 0) and its "Type" cell.
                    for (int i = 0; i < indexSetpLength; i++)
                    {
                        string fileName = dorderixCurFileList.GetCellValue(indexArray[i], "Location");
                        string filerealname = dorderixCurFileList.GetCellValue(indexArray[i], "realLocation");
                        if (fileName == null)
                        {
                            localPath = fileName;
                        }
                        else
                        {
                            localPath = filerealname;
                        }

                        string itemName = dorderixCurFileList.GetItemValue(indexArray[i], 0);
                        // fdir, fisdir and fname are always taken from the first selected row, on
                        // every pass, so the form describes that row even when several are shared.
                        // fdir is turned from "%2f" form into a "/" path.
                        fdir = DataInfoManager.GetCurrentPath() + "%2f" + dorderixCurFileList.GetItemValue(indexArray[0], 0);

                        fdir = fdir.Replace("%2f", "/");
                        fisdir = dorderixCurFileList.GetCellValue(indexArray[0], "Type") == LanguageResx.GetLanResx("folderMsf") ?
                            "1" : "0";

                        fname = dorderixCurFileList.GetItemValue(indexArray[0], 0);
                        string path = "";
                        // The per-row type is "1" when the row's Type cell equals the localized
                        // folder label, and "0" otherwise.
                        string type = dorderixCurFileList.GetCellValue(indexArray[i], "Type") == LanguageResx.GetLanResx("folderMsf") ?
                            "1" : "0";
                        if (!string.IsNullOrEmpty(localPath))
                        {
                            // Backslashes become "%2f" and then "/", and "%25" goes back to "%"
                            // before the share request. Example: "a\b%25c" gives "a/b%c".
                            string parttStr = localPath.Replace("\\", "%2f");
                            string parttPath = parttStr.Replace("%2f", "/");
                            PARAMS parttah = RequestManager.getShareJson(parttPath.Replace("%25", "%"), type.ToString());
                            paraList.Add(parttah);
                        }
                        else if (!string.IsNullOrEmpty(itemName) && DataInfoManager.GetCurrentPath() != "drives")
                        {
                            //此处item为文件名称，没有带文件的路径信息，此处拼接完整请求路径信息
                            string partt = DataInfoManager.GetCurrentPath() + "%2f" + itemName;
                            string somepartt = partt.Replace("%2f", "/");

                            PARAMS parttah = RequestManager.getShareJson(somepartt.Replace("%25", "%"), type.ToString());
                            paraList.Add(parttah);
                        }
                    }
                }
                // All collected parameters are put into one share string, which may come from an
                // empty list.
                string shareStr = RequestManager.getShareFileList(paraList);

                // The share form gets the first row's name with "%25" decoded, the multi flag and
                // the capped count. It then receives the session id, folder flag, share string and
                // "/"-style directory before it opens as a modal dialog.
                CreateShareForm createShareForm = new CreateShareForm(fname.Replace("%25", "%"), is_multi, indexSetpLength);
                createShareForm.IsChangeFont = true;
                createShareForm.setSession(DataInfoManager.shareSessionId);
                createShareForm.setFIsDir(fisdir);
                createShareForm.setShareStr(shareStr);
                createShareForm.setFdir(fdir.Replace("%25", "%"));
                createShareForm.StartPosition = FormStartPosition.CenterScreen;
                createShareForm.ShowDialog();

            }

            
        }

        private void BtnShareFile_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Standard WinForms dispose: designer components are released only on an explicit dispose,
        /// not during finalization, and the base form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    
}
