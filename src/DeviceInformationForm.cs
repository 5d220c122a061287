/*
 * Shows the logged-in device's basic details and one info box per internal disk, and lets an admin
 * format a disk and follow its progress. OnLoad reads the device and disk data from
 * DataInfoManager and builds the boxes through AddAllDiskInfoBox. The same seven-slot text, color
 * and image arrays are refilled for each disk before it is handed to the info box. A format click
 * queues a task and adds the disk to m_listDiskFormat. The timer then polls that list and, while
 * no format is pending, rebuilds the boxes when the disk list changes or updates them in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using SoldeMex.Forms;

namespace SoldeMex
{
    public class DeviceInformationForm : DorderixBaseForm
    {
        /// <summary>
        /// Raised after a format completes, with the formatted disk's encoded path as obj.
        /// </summary>
        public delegate void EventDeleteTransmit(object obj, EventArgs e);
        /// <summary>
        /// Raised after a format completes, with an empty string or the public share path as
        /// sender.
        /// </summary>
        public delegate void EventSetDisk(object sender, EventArgs e);

        private DeviceInfo m_LoginDeviceInfo = new DeviceInfo();
        /// <summary>
        /// Text slots for one disk box, by index: 0 disk label, 1 type, 2 status, 3 read-only
        /// marker, 4 name, 5 capacity, 6 used space. AddAllDiskInfoBox and UpdateDiskInfoBox
        /// overwrite every slot for each disk.
        /// </summary>
        private string[] m_arrayStrTexts = { "硬盘1", "disk_a1", "正常", "只读", "WDC W04JLDJKFHJKJH", "容量 1.8TB", "已使用" };
        /// <summary>
        /// Pixel positions of the seven texts inside a box, in the same index order as
        /// m_arrayStrTexts. AddAllDiskInfoBox replaces this array on each disk with a layout chosen
        /// by language.
        /// </summary>
        private Point[] m_arrayTextPositions = { new Point(20, 5), new Point(150, 15), new Point(70, 5), new Point(105, 5), new Point(150, 35), new Point(150, 55), new Point(150, 75) };
        /// <summary>
        /// Fonts for the seven text slots, in the same index order.
        /// </summary>
        private Font[] m_arrayTextFonts = { new Font("微软雅黑", 10.0F), new Font("微软雅黑", 9.25F), new Font("微软雅黑", 10.0F), new Font("微软雅黑", 10.0F), new Font("微软雅黑", 9.25F), new Font("微软雅黑", 9.25F), new Font("微软雅黑", 9.25F) };
        /// <summary>
        /// Colors for the seven text slots. Slot 2 is overwritten per disk with green or red by
        /// GetDiskStatusTextColor; slot 3 keeps red for the read-only text.
        /// </summary>
        private Color[] m_arrayTextColors = { Color.FromArgb(255, 83, 83, 83), Color.FromArgb(255, 116, 116, 116), Color.FromArgb(255, 61, 218, 120), Color.FromArgb(255, 255, 0, 0), Color.FromArgb(255, 116, 116, 116), Color.FromArgb(255, 116, 116, 116), Color.FromArgb(255, 116, 116, 116) };
        /// <summary>
        /// Single image slot, replaced per disk by GetDiskStatusImage.
        /// </summary>
        private Image[] m_arrayImage = { Properties.Resources.icon1 };
        /// <summary>
        /// Position of the status image inside each box.
        /// </summary>
        private Point[] m_arrayImagePositions = { new Point(25, 28) };
        /// <summary>
        /// Position of the format button inside each box.
        /// </summary>
        private Point[] m_arrayButtonPositions = { new Point(320, 40) };

        /// <summary>
        /// Taken in OnLoad and refreshed by the format handler, which finds the clicked disk in it
        /// by uuid.
        /// </summary>
        private List<diskInfo> m_listDisksInDataInfoMa = new List<diskInfo>() ;
        /// <summary>
        /// The disk list the boxes were last built from; box indices used by the info box and by
        /// the format click handler index into this list.
        /// </summary>
        public List<diskInfo> m_listDiskInfos = new List<diskInfo>();
        /// <summary>
        /// Disks that have a queued format task; OnTimerTick polls each one's progress and removes
        /// it once it reaches 100 or -1.
        /// </summary>
        private List<diskInfo> m_listDiskFormat = new List<diskInfo>();
        private ERR_CODE m_bFormatRet = ERR_CODE.OPERATION_FAILED;
        /// <summary>
        /// True from a confirmed format until the timer sees it finish or fail; while true,
        /// OnTimerTick skips both the rebuild and the in-place update of the boxes.
        /// </summary>
        private bool m_bDiskIsFormatting = false;
        /// <summary>
        /// Shared by AddAllDiskInfoBox and OnPaint, so the unsupported-DPI warning appears at most
        /// once for this form whichever path hits it first.
        /// </summary>
        private bool m_bDpiWarningShown = false;

        private int m_nDiskCount = -1;
        /// <summary>
        /// Stays -1 until a format button is clicked. OnTimerTick checks for -1 before the cleanup
        /// after a finished format.
        /// </summary>
        private int m_nDiskIndex = -1;

        private List<int> m_listDiskNameNo = new List<int>();
        private int m_nDiskNo = 1;
        private bool m_bHasDiskType = false;

        /// <summary>
        /// Null-checked before it is raised in OnTimerTick.
        /// </summary>
        public EventDeleteTransmit DeleteTransmit;
        public EventSetDisk SetDiskList;

        /// <summary>
        /// Only builds the controls; device and disk data are read later in OnLoad.
        /// </summary>
        public DeviceInformationForm()
        {
            InitializeComponent();
        }

        #region 事件
        /// <summary>
        /// The login device and the disk list are fetched before ShowDeviceInfo so the text boxes
        /// and disk boxes have data. ApplyResource runs last and replaces the designer's fixed
        /// texts with localized ones.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            m_LoginDeviceInfo = DataInfoManager.GetLoginDevice();
            m_nDiskCount = DataInfoManager.GetDiskCount();

            /* 获取本地数据中存储的硬盘信息列表 */
            m_listDisksInDataInfoMa = DataInfoManager.GetDeviceDiskInfoList();
            ShowDeviceInfo();

            ApplyResource();
        }

        /// <summary>
        /// Looks up each caption by resource key and ends with Refresh so the new texts are
        /// repainted at once.
        /// </summary>
        public void ApplyResource()
        {
            btnShowQrCode.ForText = LanguageResx.GetLanResx("viewQRDif");
            label1.Text = LanguageResx.GetLanResx("label1Dif");
            label2.Text = LanguageResx.GetLanResx("label2Dif");
            label3.Text = LanguageResx.GetLanResx("label3Dif");
            label4.Text = LanguageResx.GetLanResx("label4Dif");
            label5.Text = LanguageResx.GetLanResx("label5Dif");
            label6.Text = LanguageResx.GetLanResx("label6Dif");
            this.Text = LanguageResx.GetLanResx("thisDif");
            this.Refresh();
        }

        /// <summary>
        /// Copies the four device fields into the read-only text boxes, then builds the disk boxes.
        /// </summary>
        public void ShowDeviceInfo()
        {
            textBoxDeviceSerialsNo.Text = m_LoginDeviceInfo.m_strSerialNo;
            textBoxFirmWareVersion.Text = m_LoginDeviceInfo.m_strDeviceSoftVersion;
            textBoxIP.Text = m_LoginDeviceInfo.m_strIPv4Address;
            textBoxMAC.Text = m_LoginDeviceInfo.m_strMAC;
            AddAllDiskInfoBox();
        }

        /// <summary>
        /// Fills only element 0, so the caller must pass an array with at least one slot. A new
        /// button replaces whatever was there, and its caption is the localized format text.
        /// </summary>
        public void InitButtonParamer(DorderixButton[] arrayDorderixButtons)
        {

            arrayDorderixButtons[0] = new DorderixButton();

            arrayDorderixButtons[0].BackColor = SystemColors.ButtonHighlight;
            arrayDorderixButtons[0].BorderBackColor = Color.FromArgb(31, 111, 190);
            arrayDorderixButtons[0].BorderMouseDownBackColor = Color.FromArgb(31, 111, 190);
            arrayDorderixButtons[0].BorderMouseOverBackColor = Color.FromArgb(184, 209, 234);
            arrayDorderixButtons[0].ButtonBackColor = Color.White;
            arrayDorderixButtons[0].ButtonMouseDownBackColor = Color.FromArgb(31, 111, 190);
            arrayDorderixButtons[0].ButtonMouseOverBackColor = Color.FromArgb(184, 209, 234);
            arrayDorderixButtons[0].Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            arrayDorderixButtons[0].ForBackColor = Color.FromArgb(84, 140, 223);
            arrayDorderixButtons[0].ForMouseDownBackColor = Color.White;
            arrayDorderixButtons[0].ForMouseOverBackColor = Color.FromArgb(84, 140, 223);
            arrayDorderixButtons[0].Radius = 2;
            arrayDorderixButtons[0].HasBorder = true;
            arrayDorderixButtons[0].IsRoundRect = true;
            arrayDorderixButtons[0].Margin = new Padding(3, 4, 3, 4);
            arrayDorderixButtons[0].Name = "diskFormat";
            arrayDorderixButtons[0].ForText = LanguageResx.GetLanResx("formatDif");
            arrayDorderixButtons[0].ForTextPosition = new Point(3, 1);
            arrayDorderixButtons[0].Size = new Size(60, 27);
        }

        /// <summary>
        /// Rebuilds every disk box from a fresh clone of the device disk list. Only disks of type
        /// disk_a or disk_b get a box. Admins also get a format button on boxes for disks that are
        /// not external.
        /// </summary>
        public void AddAllDiskInfoBox()
        {

            // Box size is set before any box is added, 400 by 100 pixels.
            DiskInfoBox.SetInfoBoxWidth(400);
            DiskInfoBox.SetInfoBoxHeight(100);

            // On the first call m_listDiskInfos is still empty and there are no boxes to clear; on
            // later calls the old boxes are removed before the list is replaced.
            if (m_listDiskInfos.Count > 0)
            {
                DiskInfoBox.AllClear();
            }

            m_listDiskInfos = DataInfoManager.GetDeviceDiskInfoListClone();
            m_listDiskNameNo.Clear();
            m_nDiskNo = 1;

            // i indexes m_listDiskInfos, and that index is the one given to CalculateInfoBoxBound
            // and AddButtonToInfoBox, even when earlier disks were skipped.
            for (int i = 0; i < m_listDiskInfos.Count; i++)
            {
                /* 初始化按钮 */
                DorderixButton[] arrayDorderixButton = new DorderixButton[1];
                // Each disk gets its own one-element button array, configured before it is passed
                // to AddInfoBox.
                InitButtonParamer(arrayDorderixButton);

                m_listDiskNameNo.Add(m_nDiskNo);
                // The label is the localized DISK text followed by 1 for disk_a or 2 for disk_b;
                // an int added to a string is appended as its digits. Any other type skips the
                // rest of the loop body, so no box is added for it.
                if (m_listDiskInfos[i].strDiskType == "disk_a")
                    m_arrayStrTexts[0] = LanguageResx.GetLanResx("DISK") + 1;
                else if (m_listDiskInfos[i].strDiskType == "disk_b")
                    m_arrayStrTexts[0] = LanguageResx.GetLanResx("DISK") + 2;
                else
                    continue;
                m_nDiskNo++;
                m_bHasDiskType = false;
                
                /* 硬盘类型 */
                m_arrayStrTexts[1] = m_listDiskInfos[i].strDiskType;
                if ((m_arrayStrTexts[1] == "share") || (m_arrayStrTexts[1] == "udisk_a") || (m_arrayStrTexts[1] == "udisk_b") || (m_arrayStrTexts[1] == "sd"))
                    continue;

                /* 硬盘状态 */
                m_arrayStrTexts[2] = GetDiskStatus(m_listDiskInfos[i]);

                /* 硬盘只读 */
                m_arrayStrTexts[3] = GetReadOnly(m_listDiskInfos[i]);

                /* 硬盘昵称及名称 */
                if (string.IsNullOrEmpty(m_listDiskInfos[i].disk_nickname) || (m_listDiskInfos[i].disk_nickname == "NULL"))
                {
                    // Used when the nickname is empty or the literal text NULL: the disk name has
                    // every NAS-DISK part replaced by the localized word, or by the spaceAsf text
                    // when DataInfoManager.isSpacePath is set.
                    string diskName = LanguageResx.GetLanResx("hddMsf1");
                    if (DataInfoManager.isSpacePath)
                        diskName = LanguageResx.GetLanResx("spaceAsf");
                    m_arrayStrTexts[4] = m_listDiskInfos[i].strDiskName.Replace("NAS-DISK", diskName);
                }
                else
                {
                    m_arrayStrTexts[4] = m_listDiskInfos[i].disk_nickname;
                }
                // When both nickname and name are empty, the name falls back to the localized word
                // plus 1 or 2 chosen by whether the type contains disk_a or disk_b. This overrides
                // whatever the block above produced.
                if (string.IsNullOrEmpty(m_listDiskInfos[i].disk_nickname) && string.IsNullOrEmpty(m_listDiskInfos[i].strDiskName))
                {
                    if (m_listDiskInfos[i].strDiskType.Contains("disk_a"))
                    {
                        string diskName = LanguageResx.GetLanResx("hddMsf1");
                        if (DataInfoManager.isSpacePath)
                            diskName = LanguageResx.GetLanResx("spaceAsf");
                        m_arrayStrTexts[4] = diskName + "1";
                    }
                    else if (m_listDiskInfos[i].strDiskType.Contains("disk_b"))
                    {
                        string diskName = LanguageResx.GetLanResx("hddMsf1");
                        if (DataInfoManager.isSpacePath)
                            diskName = LanguageResx.GetLanResx("spaceAsf");
                        m_arrayStrTexts[4] = diskName + "2";
                    }
                }

                /* 容量 */
                m_arrayStrTexts[5] = LanguageResx.GetLanResx("capacityDif") + " " + WinApi.CapacityToString(m_listDiskInfos[i].nSpace);

                /* 已使用 */
                m_arrayStrTexts[6] = LanguageResx.GetLanResx("occupiedMsf") + " " + WinApi.CapacityToString(m_listDiskInfos[i].nUsed); 

                /* 状态字 颜色 */
                m_arrayTextColors[2] = GetDiskStatusTextColor(m_listDiskInfos[i]);
                /* 状态图片 */
                m_arrayImage[0] = GetDiskStatusImage(m_listDiskInfos[i]);

                // Layout supports only 96 to 192 DPI, which is 100% to 200% scaling. Outside that
                // range a warning is shown once and the method returns. Boxes not yet added stay
                // missing, and the final Refresh is skipped.
                if (!(BaseForm.DpiX >= 96 && BaseForm.DpiY >= 96 && BaseForm.DpiX <= 192 && BaseForm.DpiY <= 192))
                {
                    if (!m_bDpiWarningShown)
                    {
                        m_bDpiWarningShown = true;
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    }
                    return;
                }
                // The English layout moves the detail column from x 150 to 160, the read-only text
                // from 105 to 135, and each y by about 3. The status x scales with horizontal DPI;
                // at 144 DPI it is 70 * 144 / 96 = 105, and at 120 DPI integer division gives 8400
                // / 96 = 87.
                if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                {
                    m_arrayTextPositions = new Point[]{
                                                      new Point(20, 4),
                                                      new Point(160, 18),
                                                      new Point(70 * BaseForm.DpiX / 96, 4),
                                                      new Point(135, 4),
                                                      new Point(160, 38),
                                                      new Point(160, 58),
                                                      new Point(160, 78)
                                                  };
                }
                else
                {
                    m_arrayTextPositions = new Point[]{
                                                      new Point(20, 5),
                                                      new Point(150, 15),
                                                      new Point(70 * BaseForm.DpiX / 96, 5),
                                                      new Point(105, 5),
                                                      new Point(150, 35),
                                                      new Point(150, 55),
                                                      new Point(150, 75)
                                                  };
                }
                // The same shared arrays are passed for every disk, after being filled with this
                // disk's values just above.
                DiskInfoBox.AddInfoBox(m_arrayStrTexts, m_arrayTextPositions, m_arrayTextFonts, m_arrayTextColors, arrayDorderixButton, m_arrayButtonPositions, m_arrayImage, m_arrayImagePositions);
                // Called after AddInfoBox and before the button is attached; the comment below
                // says the button must be added to the box to show.
                DiskInfoBox.CalculateInfoBoxBound(i);

                /* 加到InfoBox上，否则会无法正常显示 */
                if (DataInfoManager.IsAdminLogin() && !m_listDiskInfos[i].bExternalDisk)
                    DiskInfoBox.AddButtonToInfoBox(i);

            }
            // Reached only when the DPI check passed for every disk that got this far, including
            // when the list is empty.
            DiskInfoBox.Refresh();
        }

        /// <summary>
        /// Refreshes texts, colors and images of existing boxes without rebuilding them. Each disk
        /// in a fresh clone is matched to m_listDiskInfos by uuid, and box j of the match is
        /// updated with the text positions last set by AddAllDiskInfoBox.
        /// </summary>
        public void UpdateDiskInfoBox()
        {
            List<diskInfo> listDiskInfos = DataInfoManager.GetDeviceDiskInfoListClone();
            m_listDiskNameNo.Clear();
            m_nDiskNo = 1;
            // The outer index i walks the fresh clone, and the inner index j finds its box; the
            // break after a match stops at the first uuid match.
            for (int i = 0; i < listDiskInfos.Count; i++)
            {
                for (int j = 0; j < m_listDiskInfos.Count; j++)
                {
                    if (listDiskInfos[i].strDisk_uuid == m_listDiskInfos[j].strDisk_uuid)
                    {
                        // An exception while filling one disk is logged with class, method and
                        // line, and the loop moves on to the next disk.
                        try
                        {
                            m_listDiskNameNo.Add(m_nDiskNo);
                            if (m_listDiskInfos[i].strDiskType == "disk_a")
                                m_arrayStrTexts[0] = LanguageResx.GetLanResx("DISK") + 1;
                            else if (m_listDiskInfos[i].strDiskType == "disk_b")
                                m_arrayStrTexts[0] = LanguageResx.GetLanResx("DISK") + 2;
                            else 
                                continue;
                            m_nDiskNo++;
                            m_bHasDiskType = false;

                            /* 硬盘类型 */
                            m_arrayStrTexts[1] = listDiskInfos[i].strDiskType;
                            if ((m_arrayStrTexts[1] == "share") || (m_arrayStrTexts[1] == "udisk_a") || (m_arrayStrTexts[1] == "udisk_b") || (m_arrayStrTexts[1] == "sd"))
                                continue;

                            /* 硬盘状态 */
                            m_arrayStrTexts[2] = GetDiskStatus(listDiskInfos[i]);

                            /* 硬盘只读 */
                            m_arrayStrTexts[3] = GetReadOnly(listDiskInfos[i]);

                            /* 硬盘昵称及名称 */
                            if (string.IsNullOrEmpty(m_listDiskInfos[i].disk_nickname) || (m_listDiskInfos[i].disk_nickname == "NULL"))
                            {
                                string diskName = LanguageResx.GetLanResx("hddMsf1");
                                if (DataInfoManager.isSpacePath)
                                    diskName = LanguageResx.GetLanResx("spaceAsf");
                                m_arrayStrTexts[4] = m_listDiskInfos[i].strDiskName.Replace("NAS-DISK", diskName);
                            }
                            else
                            {
                                m_arrayStrTexts[4] = m_listDiskInfos[i].disk_nickname;
                            }
                            if (string.IsNullOrEmpty(m_listDiskInfos[i].disk_nickname) && string.IsNullOrEmpty(m_listDiskInfos[i].strDiskName))
                            {
                                if (m_listDiskInfos[i].strDiskType.Contains("disk_a"))
                                {
                                    string diskName = LanguageResx.GetLanResx("hddMsf1");
                                    if (DataInfoManager.isSpacePath)
                                        diskName = LanguageResx.GetLanResx("spaceAsf");
                                    m_arrayStrTexts[4] = diskName + "1";
                                }
                                else if (m_listDiskInfos[i].strDiskType.Contains("disk_b"))
                                {
                                    string diskName = LanguageResx.GetLanResx("hddMsf1");
                                    if (DataInfoManager.isSpacePath)
                                        diskName = LanguageResx.GetLanResx("spaceAsf");
                                    m_arrayStrTexts[4] = diskName + "2";
                                }
                            }
                            
                            /* 容量 */
                            m_arrayStrTexts[5] = LanguageResx.GetLanResx("capacityDif") + " " + WinApi.CapacityToString(listDiskInfos[i].nSpace);

                            /* 已使用 */
                            m_arrayStrTexts[6] = LanguageResx.GetLanResx("occupiedMsf") + " " + WinApi.CapacityToString(listDiskInfos[i].nUsed);

                            /* 状态字 颜色 */
                            m_arrayTextColors[2] = GetDiskStatusTextColor(listDiskInfos[i]);
                            /* 状态图片 */
                            m_arrayImage[0] = GetDiskStatusImage(listDiskInfos[i]);

                            // j, not i, selects the box, since box order follows m_listDiskInfos.
                            DiskInfoBox.UpdateInfoBox(j, m_arrayStrTexts, m_arrayTextPositions, m_arrayTextFonts, m_arrayTextColors, m_arrayImage, m_arrayImagePositions);
                        }
                        catch (Exception ex)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string for null. Otherwise it returns the localized normal or abnormal
        /// text, depending on diskInfo.CheckDiskFormat.
        /// </summary>
        public string GetDiskStatus(diskInfo disk)
        {
            string strStatus = "";
            if(disk == null)
                return strStatus;
            if (disk.CheckDiskFormat())
                strStatus = LanguageResx.GetLanResx("normalDif");
            else
                strStatus = LanguageResx.GetLanResx("abnormalDif");
            return strStatus;
        }

        /// <summary>
        /// The localized read-only text when nStatus is READONLY, else an empty string, so slot 3
        /// shows nothing for writable disks.
        /// </summary>
        public string GetReadOnly(diskInfo disk)
        {
            string strStatus = "";
            if (disk == null)
                return strStatus;
            if (disk.nStatus == DiskStatus.READONLY)
                strStatus = LanguageResx.GetLanResx("readOnlyDif");
            else
                strStatus = "";
            return strStatus;
        }

        /// <summary>
        /// For null it returns a fully transparent color, alpha 0. Otherwise it returns the same
        /// green or red that the field defaults use for status and read-only text, keyed on
        /// CheckDiskFormat like GetDiskStatus.
        /// </summary>
        public Color GetDiskStatusTextColor(diskInfo disk)
        {
            Color color = Color.FromArgb(0, 56, 214, 255);
            if (disk == null)
                return color;
            if (disk.CheckDiskFormat())
                color = Color.FromArgb(255, 61, 218, 120);
            else
                color = Color.FromArgb(255, 255, 0, 0);
            return color;
        }

        /// <summary>
        /// A disk that fails CheckDiskFormat always gets the abnormal icon whatever its type; a
        /// passing disk gets an icon by type substring, checked as sd first, then udisk, then the
        /// plain disk icon. Null gives a null image.
        /// </summary>
        public Image GetDiskStatusImage(diskInfo disk)
        {
            Image image = null;
            if (disk == null)
                return image;
            if (disk.CheckDiskFormat()) 
            {
                if (disk.strDiskType.Contains("sd"))
                {
                    image = Properties.Resources.SD_def64;
                }
                else if (disk.strDiskType.Contains("udisk"))
                {
                    image = Properties.Resources.USB__3_1_def64;
                }
                else
                {
                    image = Properties.Resources.disk_def64;
                }
            }
            else
            {
                image = Properties.Resources.disk_abn_2x;
            }
            return image;
        }

        /// <summary>
        /// Handles the format button of any disk box. The button's Tag is read as an index into
        /// m_listDiskInfos, and indexes outside the list are ignored.
        /// </summary>
        private void OnDorderixBtnFormatDiskClick(object sender, EventArgs e)
        {
            try
            {
                DorderixButton dorderixBtn = sender as DorderixButton;
                // A Tag that is not a boxed int, or a sender that is not a DorderixButton, throws.
                // The catch below logs it and nothing is formatted.
                int nDiskIndex = (int)dorderixBtn.Tag;
                if (nDiskIndex < 0 || nDiskIndex >= m_listDiskInfos.Count)
                    return;
                // Stored before the type checks, so it is set even when the disk is sd or USB or
                // the user cancels; OnTimerTick only tests it against -1.
                m_nDiskIndex = nDiskIndex;
                string strUuid = m_listDiskInfos[nDiskIndex].strDisk_uuid;
                // SD and USB disks only get an explanatory warning; no format task is queued for
                // them.
                if (m_listDiskInfos[nDiskIndex].strDiskType == "sd")
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("sdFmTipDif"), LanguageResx.GetLanResx("formatDif"), DorderixMessageBoxButtons.OK);
                }
                else if (m_listDiskInfos[nDiskIndex].strDiskType.Contains("udisk"))
                { 
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("usbFmTipDif"), LanguageResx.GetLanResx("formatDif"), DorderixMessageBoxButtons.OK);
                }
                else
                {
                    DorderixDialogResult diResult = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("sureFmTipDif"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                    if (diResult == DorderixDialogResult.OK)
                    {
                        // The clicked disk is looked up by uuid in the current device list.
                        m_listDisksInDataInfoMa = DataInfoManager.GetDeviceDiskInfoList();
                        // The lookup uses the uuid captured from m_listDiskInfos before the dialog
                        // opened. If the disk is gone from the fresh list, nothing is queued and
                        // m_bDiskIsFormatting stays as it was.
                        diskInfo formatDisk = m_listDisksInDataInfoMa.FirstOrDefault(d => d.strDisk_uuid == strUuid);
                        if (formatDisk != null)
                        {
                            // Set before the task is queued so the timer stops rebuilding the
                            // boxes while the format runs.
                            m_bDiskIsFormatting = true;
                            BehaviorController.Instance().AddDiskFormatTask(formatDisk.strDisk_uuid);
                            // Keeps the same entry from being added twice when the button is
                            // clicked again for a disk already being polled.
                            if (!m_listDiskFormat.Contains(formatDisk))
                                m_listDiskFormat.Add(formatDisk);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
            }
        }

        /// <summary>
        /// Runs on every timer tick while the form is visible. At most one finished or failed
        /// format is handled per tick, and the disk boxes are refreshed only when no format is
        /// marked as running.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            if (m_listDiskFormat.Count > 0)
            {
                // Each branch below resets the progress to 0 and removes the entry before showing
                // its message, so the same result is not reported again; the break follows because
                // RemoveAt shifts later entries down.
                for (int i = 0; i < m_listDiskFormat.Count; i++)
                {
                    if (m_listDiskFormat[i].GetFormatProgress() == 100)
                    {
                        // The literal backslash-slash pair is turned into %2f, the
                        // percent-encoding of a slash; for example a\/b becomes a%2fb. This
                        // encoded form is what the event, the buffer deletion and the path
                        // comparison below use.
                        string strDonePath = m_listDiskFormat[i].strDiskPath.Replace(@"\/", "%2f");
                        m_listDiskFormat[i].SetDiskFormatProgress(0);
                        m_listDiskFormat.RemoveAt(i); 

                        /* 提示格式化成功 */
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("okFmTipDif"), LanguageResx.GetLanResx("formatDif"), DorderixMessageBoxButtons.OK);
                        m_bDiskIsFormatting = false;

                        // The cleanup runs only when a format button has been clicked at least
                        // once and the disk list is not empty.
                        if (m_nDiskIndex != -1 && m_listDiskInfos.Count > 0)
                        {
                            if (DeleteTransmit != null)
                                DeleteTransmit(strDonePath, new EventArgs());
                            // Removes cached entries under the formatted path before the file
                            // views are reloaded below.
                            DataInfoManager.DeleteFileFromBuffer("", strDonePath);
                            if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
                            {
                                // For the normal source the file list is cleared. If the current
                                // path lies on the formatted disk, the view moves to the drives
                                // list; otherwise only a fresh disk list is requested.
                                DataInfoManager.ClearAllCurFile(ACTION_FROM.FROM_FILELIST);
                                // 如果当前正在格式化的硬盘属于当前路径显示的数据，就跳转到硬盘列表
                                if (DataInfoManager.GetCurrentPath().Contains(strDonePath))
                                {
                                    SetDiskList("", new EventArgs());
                                    DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                                }
                                else
                                    RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
                            }
                            else if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_PUBLIC)
                            {
                                // For the public source the view returns to the public share path
                                // and reloads it; an empty path shows a warning and leaves the
                                // list cleared.
                                string strPublicPath = DataInfoManager.GetPublicSharePath();
                                DataInfoManager.ClearAllCurFile(ACTION_FROM.FORM_PUBLICLIST);
                                if (!string.IsNullOrEmpty(strPublicPath))
                                {
                                    SetDiskList(strPublicPath, new EventArgs());
                                    DataInfoManager.SetCurrentPath(strPublicPath, ACTION_FROM.FORM_PUBLICLIST);
                                    RequestManager.GetFileList(strPublicPath, ACTION_FROM.FORM_PUBLICLIST);
                                }
                                else
                                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noPathTipDif"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                            }
                        }
                        break;
                    }
                    else if (m_listDiskFormat[i].GetFormatProgress() == -1)
                    {
                        m_listDiskFormat[i].SetDiskFormatProgress(0);
                        m_listDiskFormat.RemoveAt(i); 
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("failFmTipDif"), LanguageResx.GetLanResx("formatDif"), DorderixMessageBoxButtons.OK);
                        m_bDiskIsFormatting = false;
                        break;
                    }
                }
            }

            // When a change is found, the full rebuild runs first; UpdateDiskInfoBox still runs
            // afterwards in the same tick, refreshing the boxes just built.
            if (!m_bDiskIsFormatting)
            {
                if (CheckDiskChanged())
                {
                    AddAllDiskInfoBox();
                }

                UpdateDiskInfoBox();
            }
        }

        /// <summary>
        /// Returns true when the device's disk list no longer matches m_listDiskInfos. A null or
        /// empty device list returns false, so the existing boxes stay.
        /// </summary>
        private bool CheckDiskChanged()
        {
            bool bDiskChanged = false;

            /* 获取本地数据中存储的硬盘信息列表 */
            List<diskInfo> listDiskInfos = DataInfoManager.GetDeviceDiskInfoList();
            if (listDiskInfos == null || listDiskInfos.Count == 0)
                return bDiskChanged;
            try
            {
                /* 先检测设备硬盘信息与本地数据是否一致 */
                if (listDiskInfos.Count != m_listDiskInfos.Count)
                {
                    bDiskChanged = true;
                    return bDiskChanged;
                }
                // With equal counts, one device disk without an exact match is enough. A change in
                // used space alone, say from 10 to 11, also counts and causes a full rebuild.
                for (int i = 0; i < listDiskInfos.Count; i++)
                {
                    if (!ContainedInDiskList(listDiskInfos[i]))
                    {
                        bDiskChanged = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the value found so far is returned after logging, which is false
                // unless a mismatch was already seen.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
            return bDiskChanged;
        }

        /// <summary>
        /// True when any entry in m_listDiskInfos equals the disk on all nine compared fields:
        /// uuid, type, path, name, model, format, status, space and used. disk_nickname is not
        /// compared, and the scan does not stop early.
        /// </summary>
        private bool ContainedInDiskList(diskInfo disk)
        {
            bool bContain = false;
            for(int i = 0; i < m_listDiskInfos.Count; i++)
            {
                if ((m_listDiskInfos[i].strDisk_uuid == disk.strDisk_uuid) && (m_listDiskInfos[i].strDiskType == disk.strDiskType) 
                    && (m_listDiskInfos[i].strDiskPath == disk.strDiskPath) && (m_listDiskInfos[i].strDiskName == disk.strDiskName) 
                    && (m_listDiskInfos[i].strDiskModel == disk.strDiskModel) && (m_listDiskInfos[i].strDiskFormat == disk.strDiskFormat) 
                    && (m_listDiskInfos[i].nStatus == disk.nStatus) && (m_listDiskInfos[i].nSpace == disk.nSpace) && (m_listDiskInfos[i].nUsed == disk.nUsed))
                    bContain = true;
            }
            return bContain;
        }

        /// <summary>
        /// Opens a new modeless QR code window with the device's QR data as text, or warns when
        /// DataInfoManager has no QR data yet.
        /// </summary>
        private void OnBtnShowQrCodeClick(object sender, EventArgs e)
        {
            ShowQrCodeForm showQrCodeForm = new ShowQrCodeForm();
            if (DataInfoManager.GetQRcode() != null)
            {
                showQrCodeForm.SetQRCodeContent(DataInfoManager.GetQRcode().ToString());
                showQrCodeForm.Show();
            }
            else
            {
                DorderixMessageBox.ShowWarningMessageBox("暂未获取到二维码信息，请稍后再试", LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
        }
        #endregion 事件

        /// <summary>
        /// Draws the two 2-pixel blue underlines below the section headings at y 80 and y 225, then
        /// lays out the device info row by DPI. Outside 96 to 192 DPI it shares the one-time
        /// warning with AddAllDiskInfoBox and skips the layout.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.DoubleBuffered = true;
            Color lineColor = Color.FromArgb(87, 132, 248);
            Pen myPen = new Pen(lineColor, 2);
            e.Graphics.DrawLine(myPen, new Point(20, 80), new Point(126, 80));
            e.Graphics.DrawLine(myPen, new Point(20, 225), new Point(100, 225));
            if(!(BaseForm.DpiX >= 96 && BaseForm.DpiY >= 96 && BaseForm.DpiX <= 192 && BaseForm.DpiY <= 192))
            {
                if (!m_bDpiWarningShown)
                {
                    m_bDpiWarningShown = true;
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
                return;
            }
            // Widths and heights both scale by DpiX / 96 with integer division. At 120 DPI label2
            // becomes 69 * 120 / 96 = 86 by 20 * 120 / 96 = 25. Each text box is then placed one
            // pixel right of its label.
            label2.Size = new Size(69 * BaseForm.DpiX / 96, 20 * BaseForm.DpiX / 96);
            textBoxDeviceSerialsNo.Left = label2.Right + 1;
            // label1 takes label4's left from before label4 is moved two steps later. On the first
            // paint this is the designer value, and on later paints it is the value set in the
            // previous paint.
            label1.Left = label4.Left;
            label1.Size = new Size(84 * BaseForm.DpiX / 96, 20 * BaseForm.DpiX / 96);
            textBoxFirmWareVersion.Left = label1.Right + 1;
            label3.Size = new Size(67 * BaseForm.DpiX / 96, 20 * BaseForm.DpiX / 96);
            textBoxIP.Left = label3.Right + 1;
            label4.Left = textBoxIP.Right + 1;
            label4.Size = new Size(90 * BaseForm.DpiX / 96, 20 * BaseForm.DpiX / 96);
            textBoxMAC.Left = label4.Right + 1;

            btnShowQrCode.Size = new Size(92 * BaseForm.DpiX / 96, 26 * BaseForm.DpiX / 96);
        }

        /// <summary>
        /// Clears the disk boxes after the base close handling, so boxes built for this form do not
        /// remain in the info box control.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            DiskInfoBox.AllClear();
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxDeviceSerialsNo;
        private System.Windows.Forms.TextBox textBoxFirmWareVersion;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.TextBox textBoxMAC;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DorderixInfoBox DiskInfoBox;
        private System.Windows.Forms.Timer timer;
        private DorderixButton btnShowQrCode;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which owns the timer, before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The timer is enabled here with the default 100 ms interval, so ticks
        /// can start before OnLoad; OnTimerTick returns early while the form is hidden. The disk
        /// box button click is wired to the format handler, and Load is wired to OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceInformationForm));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxDeviceSerialsNo = new System.Windows.Forms.TextBox();
            this.textBoxFirmWareVersion = new System.Windows.Forms.TextBox();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.textBoxMAC = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.DiskInfoBox = new DorderixInfoBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.btnShowQrCode = new DorderixButton();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.label2.Location = new System.Drawing.Point(49, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "序列号：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.label1.Location = new System.Drawing.Point(283, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 11;
            this.label1.Text = "固件版本：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.label3.Location = new System.Drawing.Point(50, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "IP地址：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.label4.Location = new System.Drawing.Point(283, 149);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 17);
            this.label4.TabIndex = 13;
            this.label4.Text = "MAC地址：";
            // 
            // textBoxDeviceSerialsNo
            // 
            this.textBoxDeviceSerialsNo.BackColor = System.Drawing.Color.White;
            this.textBoxDeviceSerialsNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDeviceSerialsNo.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.textBoxDeviceSerialsNo.Location = new System.Drawing.Point(120, 113);
            this.textBoxDeviceSerialsNo.Name = "textBoxDeviceSerialsNo";
            this.textBoxDeviceSerialsNo.ReadOnly = true;
            this.textBoxDeviceSerialsNo.Size = new System.Drawing.Size(161, 16);
            this.textBoxDeviceSerialsNo.TabIndex = 9;
            this.textBoxDeviceSerialsNo.Text = "123";
            // 
            // textBoxFirmWareVersion
            // 
            this.textBoxFirmWareVersion.BackColor = System.Drawing.Color.White;
            this.textBoxFirmWareVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxFirmWareVersion.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.textBoxFirmWareVersion.Location = new System.Drawing.Point(377, 112);
            this.textBoxFirmWareVersion.Name = "textBoxFirmWareVersion";
            this.textBoxFirmWareVersion.ReadOnly = true;
            this.textBoxFirmWareVersion.Size = new System.Drawing.Size(161, 16);
            this.textBoxFirmWareVersion.TabIndex = 15;
            this.textBoxFirmWareVersion.Text = "123";
            // 
            // textBoxIP
            // 
            this.textBoxIP.BackColor = System.Drawing.Color.White;
            this.textBoxIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxIP.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.textBoxIP.Location = new System.Drawing.Point(120, 150);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.ReadOnly = true;
            this.textBoxIP.Size = new System.Drawing.Size(161, 16);
            this.textBoxIP.TabIndex = 16;
            this.textBoxIP.Text = "123";
            // 
            // textBoxMAC
            // 
            this.textBoxMAC.BackColor = System.Drawing.Color.White;
            this.textBoxMAC.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMAC.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.textBoxMAC.Location = new System.Drawing.Point(377, 150);
            this.textBoxMAC.Name = "textBoxMAC";
            this.textBoxMAC.ReadOnly = true;
            this.textBoxMAC.Size = new System.Drawing.Size(161, 16);
            this.textBoxMAC.TabIndex = 17;
            this.textBoxMAC.Text = "123";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.label5.Location = new System.Drawing.Point(26, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "设备基本信息";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.label6.Location = new System.Drawing.Point(26, 197);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 20);
            this.label6.TabIndex = 19;
            this.label6.Text = "磁盘信息";
            // 
            // DiskInfoBox
            // 
            this.DiskInfoBox.BorderBackColor = System.Drawing.Color.WhiteSmoke;
            this.DiskInfoBox.BoxBackColor = System.Drawing.Color.FromArgb(245, 246, 247);
            this.DiskInfoBox.Location = new System.Drawing.Point(52, 251);
            this.DiskInfoBox.Margin = new System.Windows.Forms.Padding(3, 67, 3, 67);
            this.DiskInfoBox.Name = "DiskInfoBox";
            this.DiskInfoBox.Size = new System.Drawing.Size(462, 301);
            this.DiskInfoBox.TabIndex = 1;
            this.DiskInfoBox.DorderixButtonClick += new DorderixInfoBox.DorderixButtonEventHandle(this.OnDorderixBtnFormatDiskClick);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // btnShowQrCode
            // 
            this.btnShowQrCode.AutoSize = true;
            this.btnShowQrCode.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnShowQrCode.BorderBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.btnShowQrCode.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.btnShowQrCode.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(184, 209, 234);
            this.btnShowQrCode.ButtonBackColor = System.Drawing.Color.White;
            this.btnShowQrCode.ButtonbackImage = null;
            this.btnShowQrCode.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnShowQrCode.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btnShowQrCode.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.btnShowQrCode.ButtonMouseDownImage = null;
            this.btnShowQrCode.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(184, 209, 234);
            this.btnShowQrCode.ButtonMouseOverImage = null;
            this.btnShowQrCode.EnableBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnShowQrCode.EnableBorderColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btnShowQrCode.EnableForColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btnShowQrCode.EnableImage = null;
            this.btnShowQrCode.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.btnShowQrCode.ForBackColor = System.Drawing.Color.FromArgb(84, 140, 223);
            this.btnShowQrCode.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btnShowQrCode.ForMouseOverBackColor = System.Drawing.Color.FromArgb(84, 140, 223);
            this.btnShowQrCode.ForText = "查看二维码";
            this.btnShowQrCode.ForTextPosition = new System.Drawing.Point(12, 5);
            this.btnShowQrCode.HasBorder = true;
            this.btnShowQrCode.Highlight = false;
            this.btnShowQrCode.IsRoundRect = true;
            this.btnShowQrCode.Location = new System.Drawing.Point(426, 51);
            this.btnShowQrCode.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnShowQrCode.Name = "btnShowQrCode";
            this.btnShowQrCode.Radius = 3;
            this.btnShowQrCode.Size = new System.Drawing.Size(92, 26);
            this.btnShowQrCode.TabIndex = 2;
            this.btnShowQrCode.Click += new System.EventHandler(this.OnBtnShowQrCodeClick);
            // 
            // DeviceInformationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(572, 573);
            this.Controls.Add(this.btnShowQrCode);
            this.Controls.Add(this.DiskInfoBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxMAC);
            this.Controls.Add(this.textBoxIP);
            this.Controls.Add(this.textBoxFirmWareVersion);
            this.Controls.Add(this.textBoxDeviceSerialsNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DeviceInformationForm";
            this.Padding = new System.Windows.Forms.Padding(23, 85, 23, 28);
            this.ReSizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设备信息";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
