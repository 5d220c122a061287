/*
 * Drives the file-browsing form's toolbar, sort menu, rename, upload, delete and navigation. It
 * reads the current path and data source from DataInfoManager and sends work through
 * RequestManager. EnableButton derives button states from the current path, the selection and the
 * disk status. The four sort handlers and SetIncreaseFlag keep one direction flag per sort key,
 * while CheckListSortChange copies the list's own sort state back into the menu. Rename and create
 * mark list items with loading circles that SetRenameLoadingCircleHide and
 * SetCreateFileLoadingCircleHide clear, and m_nRenameItemName blocks a second rename until then;
 * the pseudo-path "drives" stands for the disk list and disables most file actions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SoldeMex
{
    public partial class MySpaceForm : BaseForm
    {
        /// <summary>
        /// Recomputes the enabled state of the file-action buttons from the current path, the
        /// selection count and the disk status, so it has to run again whenever any of these
        /// change. Upload, create and paste are switched off under a users path or on a read-only
        /// disk. Download and delete follow the selection, and share also needs the data source,
        /// the current directory and the selected items to pass the public and outside checks.
        /// </summary>
        private void EnableButton()
        {
            // At the disk-list pseudo-path every action starts disabled. Only the search view
            // below can turn download, delete and share back on; upload, create and sort stay off.
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                BtnUploadFiles.Enabled = false;
                BtnCreateFile.Enabled = false;
                BtnDownloadFile.Enabled = false;
                BtnDeleteFile.Enabled = false;
                BtnSort.Enabled = false;
                BtnShareFile.Enabled = false;

                //搜索视图
                if (m_bSearchView)
                {
                    // Search results can come from many folders, so the selected indexes are read
                    // once and reused by the share checks in both branches below.
                    int[] selectedIndex = dorderixCurFileList.GetSelectFileIndex();
                    // Same rule as the non-drives branch: a users path or a read-only disk forbids
                    // writing, but downloading or deleting selected items is still offered.
                    if (IsUsersPath(DataInfoManager.GetCurrentPath()) || IsReadOnlyDisk())
                    {
                        BtnUploadFiles.Enabled = false;
                        BtnCreateFile.Enabled = false;
                        dorderixCurFileList.EnablePaste(false);
                        if (dorderixCurFileList.GetSelectCount() > 0)
                        {
                            BtnDownloadFile.Enabled = true;
                            BtnDeleteFile.Enabled = true;
                            // Share is refused if the data source is DATA_PUBLIC, if the current
                            // directory is an outside or public one, or if IsExitOutSide or
                            // IsExitPublic reports true for the selected indexes. The same test
                            // repeats in each branch below.
                            if ((DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                                || DataInfoManager.IsOutSideDir() || DataInfoManager.IsPublicDir() || dorderixCurFileList.IsExitOutSide(selectedIndex) || dorderixCurFileList.IsExitPublic(selectedIndex))
                            {
                                BtnShareFile.Enabled = false;
                            }
                            else
                            {
                                BtnShareFile.Enabled = true;
                            }
                        }
                        else
                        {
                            BtnDownloadFile.Enabled = false;
                            BtnDeleteFile.Enabled = false;
                            BtnShareFile.Enabled = false;
                        }
                    }
                    else
                    {
                        // A writable location in the search view still leaves upload and create
                        // off, because they were disabled above; only the selection-driven buttons
                        // are set here.
                        if (dorderixCurFileList.GetSelectCount() > 0)
                        {
                            BtnDownloadFile.Enabled = true;
                            BtnDeleteFile.Enabled = true;

                            if ((DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                                || DataInfoManager.IsOutSideDir() || DataInfoManager.IsPublicDir() || dorderixCurFileList.IsExitOutSide(selectedIndex) || dorderixCurFileList.IsExitPublic(selectedIndex))
                            {
                                BtnShareFile.Enabled = false;
                            }
                            else
                            {
                                BtnShareFile.Enabled = true;
                            }
                        }
                        else
                        {
                            BtnDownloadFile.Enabled = false;
                            BtnDeleteFile.Enabled = false;
                            BtnShareFile.Enabled = false;
                        }
                    }
                }
            }
            else
            {
                int[] selectIndexes = dorderixCurFileList.GetSelectFileIndex();
                // Writing is blocked here too, but only upload, create and paste are switched off;
                // BtnSort keeps whatever state it already had.
                if (IsUsersPath(DataInfoManager.GetCurrentPath()) || IsReadOnlyDisk())
                {
                    BtnUploadFiles.Enabled = false;
                    BtnCreateFile.Enabled = false;
                    dorderixCurFileList.EnablePaste(false);
                    if (dorderixCurFileList.GetSelectCount() > 0)
                    {
                        BtnDownloadFile.Enabled = true;
                        BtnDeleteFile.Enabled = true;
                        if ((DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                            || DataInfoManager.IsOutSideDir() || DataInfoManager.IsPublicDir() || dorderixCurFileList.IsExitOutSide(selectIndexes) || dorderixCurFileList.IsExitPublic(selectIndexes))
                        {
                            BtnShareFile.Enabled = false;
                        }
                        else
                        {
                            BtnShareFile.Enabled = true;
                        }
                    }
                    else
                    {
                        BtnDownloadFile.Enabled = false;
                        BtnDeleteFile.Enabled = false;
                        BtnShareFile.Enabled = false;
                    }
                }
                else
                {
                    // An ordinary writable folder enables upload, sort and create regardless of
                    // the selection.
                    BtnUploadFiles.Enabled = true;
                    BtnSort.Enabled = true;
                    BtnCreateFile.Enabled = true;
                    // Download and delete need at least one selected item. With no selection,
                    // share is also off.
                    if (dorderixCurFileList.GetSelectCount() > 0)
                    {
                        BtnDownloadFile.Enabled = true;
                        BtnDeleteFile.Enabled = true;
                        if ((DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                            || DataInfoManager.IsOutSideDir() || DataInfoManager.IsPublicDir() || dorderixCurFileList.IsExitOutSide(selectIndexes) || dorderixCurFileList.IsExitPublic(selectIndexes))
                        {
                            BtnShareFile.Enabled = false;
                        }
                        else
                        {
                            BtnShareFile.Enabled = true;
                        }
                    }
                    else
                    {
                        BtnDownloadFile.Enabled = false;
                        BtnDeleteFile.Enabled = false;
                        BtnShareFile.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 判断路径是否是用户user目录
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        private bool IsUsersPath(string strPath)
        {
            // Uses an exact, case-sensitive string comparison against each entry of the users path
            // list. A null or empty list yields false, and a prefix or partial match does not
            // count.
            bool flag = false;
            List<string> pathList = DataInfoManager.GetUsersPathList();
            if (null == pathList)
            {
                return flag;
            }

            for (int i = 0; i < pathList.Count; i++)
            {
                if (strPath == pathList[i])
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 判断是否当前是只读盘
        /// </summary>
        /// <returns></returns>
        public bool IsReadOnlyDisk()
        {
            // Returns true only when the first disk whose path appears inside the current path is
            // marked READONLY. A null list, no match or an exception all give false.
            bool isReadOnlyDisk = false;
            List<diskInfo> diskInfolist = DataInfoManager.GetDeviceDiskInfoList();
            if (null == diskInfolist)
            {
                return isReadOnlyDisk;
            }
            try
            {
                for (int i = 0; i < diskInfolist.Count; i++)
                {
                    // The current path is read on every pass. An empty current path ends the
                    // search at the first disk that has a non-empty path, which gives false.
                    string currPath = DataInfoManager.GetCurrentPath();
                    if (!string.IsNullOrEmpty(currPath) && !string.IsNullOrEmpty(diskInfolist[i].strDiskPath))
                    {
                        // Substring test after each backslash-slash pair in the disk path is
                        // turned into the %2f separator form used by current paths. For example, a
                        // disk path sda1 is found in the current path sda1%2fphotos. The loop
                        // stops at the first match whether or not that disk is read-only.
                        if (currPath.Contains(diskInfolist[i].strDiskPath.Replace("\\/", "%2f")))
                        {
                            if (diskInfolist[i].nStatus == DiskStatus.READONLY)
                            {
                                isReadOnlyDisk = true;
                            }
                            break;
                        }
                    }
                    else
                    {
                        // Disks with no path are skipped. Reaching this point with a non-empty
                        // disk path means the current path was empty, so the search stops.
                        if (string.IsNullOrEmpty(diskInfolist[i].strDiskPath))
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, once as a normal business message and once with class,
                // method and line details. The method then returns false.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "判断路径是否是只读盘出现异常", false, "business");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class ["
                        + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName + "]" + " -- Funcation : ["
                        + System.Reflection.MethodInfo.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber()
                        + "] : " + ex.Message, false, "business");
            }
            return isReadOnlyDisk;
        }

        /// <summary>
        /// Selects size sorting and flips its direction on each click. The checkmark shows the flag
        /// before it is toggled: with m_bSortBySizeAndIncrease true, the first click shows Increase
        /// and leaves the flag false, and the next click shows Decrease. Nothing happens at the
        /// disk-list pseudo-path.
        /// </summary>
        private void OnSortBySizeClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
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
                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.SIZE_SORT, true);
                // The toggle has to come after the checkmarks and before SetIncreaseFlag.
                // SetIncreaseFlag writes this value back and resets the other three keys to true,
                // so switching to another key later restarts that key at Increase.
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("sizeMsf"), false);
                SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);
            }
        }

        /// <summary>
        /// Same pattern as the size handler, for the name key. It checks the name item, sets the
        /// Increase or Decrease mark from m_bSortByNameAndIncrease, sorts, then toggles the flag.
        /// </summary>
        private void OnSortByNameClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                SortByName.Checked = true;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = false;
                SortByType.Checked = false;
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
                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.NAME_SORT, true);
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;


                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("nameMsf"), false);
                // Name is the first SetIncreaseFlag argument, and true is passed for the others.
                // So after a name click, a size click resets the name flag, and a second name
                // click shows Increase again.
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
        }

        /// <summary>
        /// Modify-time variant of the same pattern. Its flag goes in the second SetIncreaseFlag
        /// argument, matching the parameter order name, modify time, type, size.
        /// </summary>
        private void OnSortByMTimeClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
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
                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.MODIFY_SORT, true);
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("mtMsf"), false);
                SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
            }
        }

        /// <summary>
        /// Type variant of the same pattern. Its flag goes in the third SetIncreaseFlag argument,
        /// and the other three are reset to true.
        /// </summary>
        private void OnSortByTypeClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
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
                dorderixCurFileList.SetSortType(DorderixListView.SORT_TYPE.TYPE_SORT, true);
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("typeMsf"), false);
                SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
            }
        }
        /// <summary>
        /// 设置递增递减标志
        /// </summary>
        /// <param name="bSortByNameAndIncrease"></param>
        /// <param name="bSortByyMTimeAndIncrease"></param>
        /// <param name="bSortByTypeAndIncrease"></param>
        /// <param name="bSortBySizeAndIncrease"></param>
        public void SetIncreaseFlag(bool bSortByNameAndIncrease,
            bool bSortByyMTimeAndIncrease, bool bSortByTypeAndIncrease, bool bSortBySizeAndIncrease)
        {
            // Overwrites all four direction flags at once. The sort handlers here pass true for
            // every key except the one just clicked.
            m_bSortByNameAndIncrease = bSortByNameAndIncrease;
            m_bSortByyMTimeAndIncrease = bSortByyMTimeAndIncrease;
            m_bSortByTypeAndIncrease = bSortByTypeAndIncrease;
            m_bSortBySizeAndIncrease = bSortBySizeAndIncrease;
        }
        /// <summary>
        /// 检查列表排序方式变化，主要是由于文件夹由上到下的排序
        /// </summary>
        public void CheckListSortChange()
        {
            // Copies the list's own sort key and direction into the menu checkmarks. It uses
            // SetMenuState rather than SortListAndSetMenuState, so the list is not sorted again.
            // The four direction flags are left unchanged, and a sort type outside the four cases
            // changes nothing.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                switch (dorderixCurFileList.GetSortType())
                {
                    case DorderixListView.SORT_TYPE.NAME_SORT:
                        SortByName.Checked = true;
                        SortByModifyTime.Checked = false;
                        SortBySize.Checked = false;
                        SortByType.Checked = false;
                        // GetSortOrder true maps to Increase and is passed on to SetMenuState. The
                        // other three cases follow the same mapping with their own localized
                        // label.
                        if (dorderixCurFileList.GetSortOrder())
                        {
                            ToolStripMenuIncrease.Checked = true;
                            ToolStripMenuDecrease.Checked = false;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("nameMsf"), true);
                        }
                        else
                        {
                            ToolStripMenuIncrease.Checked = false;
                            ToolStripMenuDecrease.Checked = true;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("nameMsf"), false);
                        }
                        break;

                    case DorderixListView.SORT_TYPE.SIZE_SORT:
                        SortByName.Checked = false;
                        SortByModifyTime.Checked = false;
                        SortBySize.Checked = true;
                        SortByType.Checked = false;
                        if (dorderixCurFileList.GetSortOrder())
                        {
                            ToolStripMenuIncrease.Checked = true;
                            ToolStripMenuDecrease.Checked = false;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("sizeMsf"), true);
                        }
                        else
                        {
                            ToolStripMenuIncrease.Checked = false;
                            ToolStripMenuDecrease.Checked = true;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("sizeMsf"), false);
                        }
                        break;

                    case DorderixListView.SORT_TYPE.TYPE_SORT:
                        SortByName.Checked = false;
                        SortByModifyTime.Checked = false;
                        SortBySize.Checked = false;
                        SortByType.Checked = true;
                        if (dorderixCurFileList.GetSortOrder())
                        {
                            ToolStripMenuIncrease.Checked = true;
                            ToolStripMenuDecrease.Checked = false;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("typeMsf"), true);
                        }
                        else
                        {
                            ToolStripMenuIncrease.Checked = false;
                            ToolStripMenuDecrease.Checked = true;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("typeMsf"), false);
                        }
                        break;

                    case DorderixListView.SORT_TYPE.MODIFY_SORT:
                        SortByName.Checked = false;
                        SortByModifyTime.Checked = true;
                        SortBySize.Checked = false;
                        SortByType.Checked = false;
                        if (dorderixCurFileList.GetSortOrder())
                        {
                            ToolStripMenuIncrease.Checked = true;
                            ToolStripMenuDecrease.Checked = false;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("mtMsf"), true);
                        }
                        else
                        {
                            ToolStripMenuIncrease.Checked = false;
                            ToolStripMenuDecrease.Checked = true;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("mtMsf"), false);
                        }
                        break;
                }
            }
        }


        private void CreateNewFolder()
        {
            // Only sends the create request for the current path and logs a fixed marker; no list
            // item is added here.
            string destPath=DataInfoManager.GetCurrentPath();
            RequestManager.CreateDirectory(destPath);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹17 ", false, "business");
        }

        /// <summary>
        /// Commits an in-place rename from the list. While m_nRenameItemName is set, a warning is
        /// shown instead, so only one rename can be pending. Rows with a Location cell get full
        /// %2f-joined paths built from their real location, while other rows are renamed by bare
        /// name within the current folder. A name starting with a dot, a name GetItemRename
        /// rejects, an unchanged name or a file being downloaded never reaches
        /// RequestManager.DirFileRename.
        /// </summary>
        private void OnItemFileNameChange(object sender, EventArgs e)
        {
            string srcPath = "";
            string destPath = "";
            string strRealPath = null;
            if (String.IsNullOrEmpty(m_nRenameItemName))
            {
                int[] selectFileIndex = dorderixCurFileList.GetSelectFileIndex();
                if (selectFileIndex.Length > 0)
                {
                    string strLocation=dorderixCurFileList.GetCellValue(selectFileIndex[0], "Location");
                    string realLocation = dorderixCurFileList.GetCellValue(selectFileIndex[0], "realLocation");

                    // Note the operand order: the result is null when the Location cell is null
                    // and the realLocation cell otherwise. So only rows with a Location value take
                    // the full-path branch below.
                    strRealPath = strLocation == null ? strLocation : realLocation;
                }

                if (!string.IsNullOrEmpty(strRealPath))
                {
                    /**************显示搜索搜索时显示路径列，修改文件名，重新拼文件名*****************/
                    if (dorderixCurFileList.GetItemRename(ref srcPath, ref destPath))
                    {
                        string tipitem = destPath;
                        // A leading dot is refused, and the Name cell is put back to the old name
                        // before returning.
                        if (destPath.Substring(0, 1) == ".")
                        {
                            DorderixMessageBox messagebox = new DorderixMessageBox();
                            messagebox.ShowToolTipMessageBox(LanguageResx.GetLanResx("invalidNameStart"), LanguageResx.GetLanResx("promptMsf"));
                            dorderixCurFileList.SetItemText(selectFileIndex[0], "Name", srcPath);
                            return;
                        }
                        // Both names become full paths: the directory of the real location with
                        // backslashes turned into %2f, then %2f, then the name. If
                        // GetDirectoryName returns docs for docs\old.txt and the new name is
                        // new.txt, the request goes from docs%2fold.txt to docs%2fnew.txt.
                        srcPath = DataInfoManager.GetDirectoryName(strRealPath).Replace("\\", "%2f") + "%2f" + srcPath;
                        destPath = DataInfoManager.GetDirectoryName(strRealPath).Replace("\\", "%2f") + "%2f" + destPath;

                        //判断是否是下载的文件夹
                        if (FileIsDownloading(strRealPath.Replace("\\", "%2f")))
                        {
                            // A file still being downloaded keeps its name; the tip is shown and
                            // no request is sent.
                            DorderixMessageBox messagebox = new DorderixMessageBox();
                            messagebox.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                            return;
                        }
                        
                        // The full paths are compared, so an unchanged name returns without a
                        // request or a loading circle.
                        if (srcPath == destPath)
                        {
                            return;
                        }
                        else
                        {
                            // The request is sent before the list is touched. The loading circle
                            // and m_nRenameItemName are keyed by the full destPath, and the marker
                            // blocks further renames until SetRenameLoadingCircleHide clears it.
                            RequestManager.DirFileRename(srcPath, destPath, ACTION_FROM.FROM_DEFAULT);
                            dorderixCurFileList.SetRenameLoadingCircle(destPath, true);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "检测到重命名设置转圈xxx=" + destPath, false, "business");
                            //记录正在改名的文件
                            m_nRenameItemName = destPath;
                            // The Name cell shows only the last segment of destPath after %2f is
                            // turned back into backslashes, for example new.txt from
                            // docs%2fnew.txt.
                            dorderixCurFileList.SetItemText(selectFileIndex[0], "Name", System.IO.Path.GetFileName(destPath.Replace("%2f", "\\")));
                            //将重命名之后要修改文件的路径
                            if (dorderixCurFileList.HeadListContain(LanguageResx.GetLanResx("fPathMsf")))
                            {
                                // When the path column is shown, the last backslash-separated
                                // segment of Location is replaced by the bare new name, so
                                // docs\old.txt becomes docs\new.txt. realLocation receives the
                                // full new path in backslash form.
                                string dirPath = dorderixCurFileList.GetCellValue(selectFileIndex[0], "Location");
                                string[] strLocation = dirPath.Split('\\');
                                if (strLocation != null && strLocation.Length > 0)
                                {
                                    strLocation[strLocation.Length - 1] = tipitem;
                                    string newL = string.Join("\\", strLocation);
                                    dorderixCurFileList.SetItemText(selectFileIndex[0], "Location", newL);
                                    dorderixCurFileList.SetItemText(selectFileIndex[0], "realLocation", destPath.Replace("%2f", "\\"));
                                }
                            }
                        }
                    }
                    else
                    {
                        // When GetItemRename returns false, the FiNanoblank tip is shown and no
                        // request is sent.
                        DorderixMessageBox messagebox = new DorderixMessageBox();
                        messagebox.ShowToolTipMessageBox(LanguageResx.GetLanResx("FiNanoblank"), LanguageResx.GetLanResx("promptMsf"));
                    }
                }
                else
                {
                    // Rows without a Location belong to the current folder, so srcPath and
                    // destPath stay bare names and are sent as they are.
                    if (dorderixCurFileList.GetItemRename(ref srcPath, ref destPath))
                    {
                        //重命名的名字不允许点号开始，屏蔽掉启服务器端文件列表自动过滤的隐藏文件
                        if (destPath.Substring(0, 1) == ".")
                        {
                            dorderixCurFileList.SetItemText(selectFileIndex[0], "Name", srcPath);
                            DorderixMessageBox messagebox = new DorderixMessageBox();
                            messagebox.ShowToolTipMessageBox(LanguageResx.GetLanResx("invalidNameStart"), LanguageResx.GetLanResx("promptMsf"));
                            return;
                        }
                        // The download check builds the full source path from the current path,
                        // %2f and the old name.
                        if (FileIsDownloading(DataInfoManager.GetCurrentPath() + "%2f" + srcPath))
                        {
                            DorderixMessageBox messagebox = new DorderixMessageBox();
                            messagebox.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                            return;
                        }
                        if (srcPath == destPath)
                        {
                            return;
                        }
                        else
                        {
                            // Here the loading circle and m_nRenameItemName use the bare new name
                            // rather than a full path.
                            RequestManager.DirFileRename(srcPath, destPath, ACTION_FROM.FROM_DEFAULT);
                            dorderixCurFileList.SetRenameLoadingCircle(destPath, true);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "检测到重命名设置转圈xxx=" + destPath, false, "business");
                            //记录正在改名的文件
                            m_nRenameItemName = destPath;
                        }
                    }
                    else
                    {
                        DorderixMessageBox messagebox = new DorderixMessageBox();
                        messagebox.ShowToolTipMessageBox(LanguageResx.GetLanResx("FiNanoblank"), LanguageResx.GetLanResx("promptMsf"));
                    }
                }
            }
            else
            {
                // Reached while an earlier rename is still pending; nothing is sent for this edit.
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("compTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// 隐藏重命名的转圈标志，如果有隐藏则要马上刷新，保证在重命名后拖动滚动条不会显示出来
        /// </summary>
        public void SetRenameLoadingCircleHide()
        {
            // Looks up the item the list reports as being renamed and clears its circle by its
            // Name value. When no such item is reported, m_nRenameItemName stays set and
            // OnItemFileNameChange keeps refusing new renames.
            Item item = dorderixCurFileList.GetRenameFileItem();
            if (item != null)
            {
                dorderixCurFileList.SetRenameLoadingCircle(item.m_ItemInfo["Name"], false);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "检测到重命名设置转圈消失zzz=" + item.m_ItemInfo["Name"], false, "business");                
                // Clearing the marker is what allows the next rename to go through.
                m_nRenameItemName = null;
            }
        }
        /// <summary>
        /// Ends a pending create. The current selection is cleared first, then the circle is hidden
        /// and ModifyFileName is called with the new item's Name. With no pending item, nothing
        /// changes.
        /// </summary>
        public void SetCreateFileLoadingCircleHide()
        {
            Item item = dorderixCurFileList.GetCreateFileItem();
            if (item != null)
            {
                //取消文件的选中状态
                dorderixCurFileList.ClearSelectedFile(dorderixCurFileList.GetSelectFileIndex());
                dorderixCurFileList.SetCreateFileLoadingCircle(item.m_ItemInfo["Name"], false);
                dorderixCurFileList.ModifyFileName(item.m_ItemInfo["Name"]);
            }

        }
        private void BtnUploadFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Closes any open name edit box and resets the upload-cancel flag first, even when the
        /// menu is not shown afterwards. In search list mode nothing more happens; otherwise a
        /// logged-in user gets the upload menu.
        /// </summary>
        private void OnUpLoadClick(object sender, EventArgs e)
        {
            ////diskAndstorage界面上文件编辑框的隐藏。
            dorderixCurFileList.DistoryEditBox();
            if (DataInfoManager.GetUpCancelTransmitFile())
            {
                DataInfoManager.SetUpCancelTransmitFile(false);//窗口关闭数据要重新清零
            }
            if (dorderixCurFileList.m_nListMode == DorderixListView.LIST_MODE.LIST_SEARCH)
            {
                return;
            }
            else
            {
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    // Point(0, Height) places the menu at the button's bottom-left corner,
                    // directly under it.
                    MenuStripBtnUpload.Show(BtnUploadFiles, new Point(0, BtnUploadFiles.Height));
                }
            }

        }

        /// <summary>
        /// Always starts the upload through BehaviorController. A row is queued for display and the
        /// file is added to DataInfoManager only when the destination directory equals the current
        /// path, compared with %2f turned into backslashes. Uploads into any other folder leave the
        /// visible list unchanged.
        /// </summary>
        private void AddUpLoadFile(UploadFile uploadFile)
        {
            // Six display cells: the name from the destination path, the modify time, the type
            // derived from the source file name, the size, the create time and the string False.
            string[] aItem = new string[6];
            BehaviorController.Instance().UploadFile(uploadFile, false);
            if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\")
                == DataInfoManager.GetDirectoryName(uploadFile.GetDestPath().Replace("%2f", "\\")))
            {
                aItem[0] = Path.GetFileName(uploadFile.GetDestPath().Replace("%2f", "\\"));
                aItem[1] = uploadFile.ModifyTime().ToString();
                aItem[2] = DataInfoManager.GetFileType(Path.GetFileName(uploadFile.GetSrcPath()));
                aItem[3] = uploadFile.Size().ToString();
                aItem[4] = uploadFile.CreateTime().ToString();
                aItem[5] = false.ToString();
                m_queUploadFileToList.Enqueue(aItem);
                RemoteFile file = BehaviorController.UploadToRemote(uploadFile);
                // The ACTION_FROM tag follows the data source. A source other than DATA_NORMAL or
                // DATA_PUBLIC adds nothing to DataInfoManager, although the row has already been
                // queued.
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    DataInfoManager.AddFileItem(file, ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    DataInfoManager.AddFileItem(file, ACTION_FROM.FORM_PUBLICLIST);
                }
            }
        }

        /// <summary>
        /// Returns the result of the delete request. For an empty path or at the disk-list
        /// pseudo-path it returns false without sending a request. Subscribers to DeleteFile are
        /// notified with the path as sender whatever the request returned, and the null check skips
        /// the call when there are no handlers.
        /// </summary>
        private bool DeleteFileByPathName(string strFilePathName)
        {
            bool bReturn = false;
            if ((!String.IsNullOrEmpty(strFilePathName))
                && (DataInfoManager.GetCurrentPath() != "drives"))
            {
                bReturn = RequestManager.DeleteDirFile(strFilePathName, ACTION_FROM.FROM_DEFAULT, 1);
                if (null != (DeleteFile))
                {
                    DeleteFile(strFilePathName, new EventArgs());
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Sets up the form on load. It turns off the back and forward buttons and their stored
        /// flags for the active data source, and takes the display mode from Config.INI. It starts
        /// the sort menu on name, then registers the search callback and the ViewUpdate task before
        /// starting the view thread.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            this.ApplyResource(); //设置资源

            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                BtnNextPath.Enabled = false;
                BtnLastPath.Enabled = false;
                //上一步下一步按钮的状态
                DataInfoManager.m_bmyspaceLastBtnEnable = false;
                DataInfoManager.m_bmyspaceNextBtnEnable = false;
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                BtnNextPath.Enabled = false;
                BtnLastPath.Enabled = false;
                //上一步下一步按钮的状态
                DataInfoManager.m_bpublicLastBtnEnable = false;
                DataInfoManager.m_bpublicNextBtnEnable = false;
            }
            string sMode = "";
            // The INI value is read only if the file exists. A missing file, or any value other
            // than LargeIcon, selects list mode.
            if (DataInfoManager.ExistINIFile("Config.INI"))
            {
                sMode = (DataInfoManager.IniReadValue("CommonSetting", "DisPlayMode"));
            }
            if (sMode == "LargeIcon")
            {
                dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
                // The tooltip text is the other mode's message: ListModeMsg in large icon mode and
                // LargeIconMsg in list mode.
                toolTipMode.SetToolTip(this.BtnView, LanguageResx.GetLanResx("ListModeMsg"));
                LargeIcon.Checked = true;
                Detials.Checked = false;
                dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("Thumbnail"), false);
            }
            else
            {
                dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
                toolTipMode.SetToolTip(this.BtnView, LanguageResx.GetLanResx("LargeIconMsg"));
                LargeIcon.Checked = false;
                Detials.Checked = true;
                dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("ListView"), false);
            }
            // Same menu step as a name click, flag toggle included. SetSortType and
            // SortListAndSetMenuState are not called, so the list order itself is not changed
            // here.
            SortByName.Checked = true;
            SortByModifyTime.Checked = false;
            SortBySize.Checked = false;
            SortByType.Checked = false;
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
            m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;

            FileTransmit.SetSearchResaultEvent(SearchResaultGet);
            ThreadManager.AddViewTask(ViewUpdate);
            ThreadManager.StartViewThread();
           
            SetCreateFileLoadingCircle("", false);
        }
        /// <summary>
        /// 设置网上邻居路径 辅助前后按钮是否生效修改
        /// </summary>
        /// <param name="enable"></param>
        public void SetLastButtonEnable(bool enable)
        {
            // Only the button changes; the last and next flags stored in DataInfoManager are left
            // as they are.
            BtnLastPath.Enabled = enable;
        }

        public void SetNextButtonEnable(bool enable)
        {
            BtnNextPath.Enabled = enable;
        }
        /// <summary>
        /// Moves to the root of the active data source: the disk list for DATA_NORMAL, the public
        /// share path for DATA_PUBLIC. SaveToBuffer runs before the path changes. Data already held
        /// by DataInfoManager is shown at once, and the loading circle is shown when none is held
        /// yet.
        /// </summary>
        private void MoveToHomePage()
        {
            dorderixCurFileList.setmyspaceInselect(false);
            DataInfoManager.SaveToBuffer();
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                SetDiskList();//将盘符列表加载
                // The path is set and the disk request sent before the held disk list is checked;
                // a non-empty list is shown immediately.
                DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
                if (DataInfoManager.GetDeviceDiskInfoList().Count > 0)
                {
                    ClearFileList();
                    ShowDiskView(DataInfoManager.GetDeviceDiskInfoList());
                    UpdateFullPath("drives");
                }
                else
                {
                    ClearFileList();
                    UpdateFullPath("drives");
                    dorderixCurFileList.SetLoadingCircle(true);
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                string strPublicSharePath = DataInfoManager.GetPublicSharePath();
                // An empty share path shows a warning and loads no list; only the earlier
                // SaveToBuffer and setmyspaceInselect calls have run.
                if (!string.IsNullOrEmpty(strPublicSharePath))
                {
                    SetFileList();
                    DataInfoManager.SetCurrentPath(strPublicSharePath, ACTION_FROM.FORM_PUBLICLIST);
                    RequestManager.GetFileList(strPublicSharePath, ACTION_FROM.FORM_PUBLICLIST);
                    // Both branches clear and redraw the list and the path bar. The only
                    // difference is the loading circle, shown when GetCurrFileList reports false.
                    if (DataInfoManager.GetCurrFileList())
                    {
                        ClearFileList();
                        UpDateFileList(true);
                        UpdateFullPath(strPublicSharePath);
                    }
                    else
                    {
                        ClearFileList();
                        UpDateFileList(true);
                        UpdateFullPath(strPublicSharePath);
                        dorderixCurFileList.SetLoadingCircle(true);
                    }
                }
                else
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("sharePathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }

        }

        /// <summary>
        /// Opens the double-clicked item only for a left click, outside the scroll area, by a
        /// logged-in user. In list mode two more zones are ignored: the header rectangle and the
        /// strip at X 23 or less.
        /// </summary>
        private void OnFileListDbClick(object sender, MouseEventArgs e)
        {
            if ((MouseButtons.Left == e.Button) && (!dorderixCurFileList.ClikScrollArea(e))
                && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                //PATH_BAR.生成路径列的矩形区域
                Rectangle PATH_BAR = new Rectangle(2, 0, 642, 25);
                // Rectangle.Contains accepts x from 2 up to but not including 644, and y from 0 up
                // to 24. A click at (100, 10) is ignored, (100, 40) opens the item, and (20, 40)
                // is ignored because X is not above 23.
                if (DISPLAY_MODE.MODE_LIST != dorderixCurFileList.m_nDisplayMode)
                {
                    OpenFile(e.Location);
                }
                else
                {
                    if ((!PATH_BAR.Contains(e.Location)) && (e.Location.X > 23))
                    {
                        OpenFile(e.Location);
                    }
                }
            }
        }

        public void UpDateDirSize()
        {
            // Sends one GetDirInfo request per directory from GetAllDirList, in list order. A null
            // list sends nothing.
            List<string> pathlist = new List<string>();
            pathlist = DataInfoManager.GetAllDirList();
            if (null != pathlist)
            {
                for (int i = 0; i < pathlist.Count; i++)
                {
                    string pathname = pathlist[i];
                    RequestManager.GetDirInfo(pathname);
                }
            }
        }

        private void OnFileListMouseDown(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// 更新当前视图的缩略图
        /// </summary>
        public void GetPicThumbnail()
        {
            // Only items currently visible are considered, and only names that WinApi.IsImage or
            // WinApi.IsVideo accept. Items whose main image is already refreshed are skipped.
            int[] indexs = dorderixCurFileList.GetVisableItemIdx();//获取视图可见的缩略图项的索引
            foreach (int iIndex in indexs)
            {
                string name = dorderixCurFileList.GetItemValue(iIndex, 0);//获取图片名称
                if (WinApi.IsImage(name) || WinApi.IsVideo(name))
                {
                    if (!dorderixCurFileList.IsItemMainImageRefresh(iIndex))//如果该项已经更新就不需要再获取更新
                    {
                        //先判断是不是当前目录的文件，将如果根据文件名无法找到文件则要看看是不是在搜索视图中的。
                        baseFile tempfile = DataInfoManager.GetFileItemByName(name);
                        // Files of the current folder use a cache key of the name, Th and the
                        // modify time; for example, a.jpg with time 123 gives a.jpgTh123. A
                        // missing key queues the remote file for a thumbnail.
                        if (tempfile != null)
                        {
                            //判断文件是否已经存在
                            if (!ThumbManage.IsExist(name + "Th" + tempfile.ModifyTime()))
                            {
                                ThumbManage.AddThumbFile(tempfile as RemoteFile);
                            }
                            else
                            {
                                //主要是针对某些情况下文件被修改了，更新缩略图
                                string location = dorderixCurFileList.GetCellValue(iIndex, "Location");
                                // When the key exists, the cache file is checked directly under
                                // the thumbnail cache path using the row's MDate cell instead, so
                                // a row whose modify time differs queues a new thumbnail. Location
                                // falls back to the file's full path but is only tested for being
                                // non-empty.
                                string mTime = dorderixCurFileList.GetCellValue(iIndex, "MDate");
                                if (string.IsNullOrEmpty(location))
                                {
                                    location = tempfile.FileFullPath();
                                }
                                if (!string.IsNullOrEmpty(location) && !string.IsNullOrEmpty(mTime))
                                {
                                    //判断文件修改是否是相同，如果相同则不需要更新，如果不相同则更新。
                                    if (!File.Exists(ThumbManage.GetThumbCachePath() + "\\" + name + "Th" + mTime))
                                    {
                                        ThumbManage.AddThumbFile(tempfile as RemoteFile);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Names not found in the current folder are treated as search results.
                            // realLocation is used only when Location is non-null, and both it and
                            // MDate must be non-empty before the thumbnail is queued by path and
                            // time.
                            string localpath = null;
                            string loaction = dorderixCurFileList.GetCellValue(iIndex, "Location");
                            string reallocation = dorderixCurFileList.GetCellValue(iIndex, "realLocation");
                            localpath = loaction == null ? loaction : reallocation;
                            string temptime = dorderixCurFileList.GetCellValue(iIndex, "MDate");
                            if (!string.IsNullOrEmpty(localpath) && !string.IsNullOrEmpty(temptime))//表示是搜索视图中的文件
                            {
                                if (!ThumbManage.IsExist(name + "Th" + temptime))
                                {
                                    ThumbManage.AddThumbFile(localpath, temptime);
                                }
                            }
                        }
                    }
                }
            }
        }
        //首页按钮处理
        public void OnBtnHomeClick(object sender, EventArgs e)
        {

            // Stops any path move and closes the name edit box before MoveToHomePage replaces the
            // list.
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            dorderixCurFileList.DistoryEditBox();//首页diskroom和用户中心两个界面的文件编辑框的隐藏

            MoveToHomePage();
        }
    }
}
