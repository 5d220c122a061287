/*
 * A borderless WinForms page that shows the logged-in device's serial number, firmware version, IP
 * and MAC, plus one info box per internal disk. OnLoad pulls device and disk state from
 * DataInfoManager, then ShowDeviceInfo fills the read-only text boxes and AddAllDiskInfoBox
 * rebuilds the disk boxes from a fresh clone of the manager's disk list. The same refresh runs on
 * every VisibleChanged. The stored clone, m_listDiskInfos, is also the baseline that
 * CheckDiskChanged compares the manager's current list against. OnPaint redraws an accent bar and
 * recomputes the label and text-box positions on each paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;



namespace SoldeMex
{
    public class DeviceInfoPage : Form
    {

        #region 成员变量
        public delegate void EventDeleteTransmit(object obj, EventArgs e);
        public delegate void EventSetDisk(object sender, EventArgs e);

        /// <summary>
        /// Starts as an empty DeviceInfo, so ShowDeviceInfo can read its fields without a null
        /// reference even before OnLoad replaces it with the logged-in device.
        /// </summary>
        private DeviceInfo m_LoginDeviceInfo = new DeviceInfo();
        public EventDeleteTransmit DeleteTransmit;
        public EventSetDisk SetDiskList;

        private List<diskInfo> m_listDisksInDataInfoMa = new List<diskInfo>();

        /// <summary>
        /// Snapshot taken by the last AddAllDiskInfoBox call. A non-empty snapshot makes the next
        /// rebuild clear the old boxes first.
        /// </summary>
        public List<diskInfo> m_listDiskInfos = new List<diskInfo>();
        private List<diskInfo> m_listDiskFormat = new List<diskInfo>();
        /// <summary>
        /// Stays -1 until OnLoad reads the count from DataInfoManager.
        /// </summary>
        private int m_nDiskCount = -1;
        private int m_nDiskIndex = -1;
        /// <summary>
        /// Holds one number per snapshot entry, including entries that get no box.
        /// </summary>
        List<int> m_listDiskNameNo = new List<int>();
        private int m_nDiskNo = 1;
        private bool m_bHasDiskType = false;
        #endregion

        #region 构造析构
        public DeviceInfoPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Captions are localized after the controls are filled, which replaces the designer's
        /// Chinese text.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            m_LoginDeviceInfo = DataInfoManager.GetLoginDevice();
            m_nDiskCount = DataInfoManager.GetDiskCount();
            m_listDisksInDataInfoMa = DataInfoManager.GetDeviceDiskInfoList();
            ShowDeviceInfo();
            ApplyResource();

        }
        #endregion

        /// <summary>
        /// 资源国际化
        /// </summary>
        public void ApplyResource()
        {
            label1.Text = LanguageResx.GetLanResx("label1Dif");
            label2.Text = LanguageResx.GetLanResx("label2Dif");
            label3.Text = LanguageResx.GetLanResx("label3Dif");
            label4.Text = LanguageResx.GetLanResx("label4Dif");
            label5.Text = LanguageResx.GetLanResx("label5Dif");
            label6.Text = LanguageResx.GetLanResx("label6Dif");
            Text = LanguageResx.GetLanResx("deviceinfo");
            this.Refresh();
        }

        public void ShowDeviceInfo()
        {
            this.textBoxDeviceSerialsNo.Text = this.m_LoginDeviceInfo.m_strSerialNo;
            this.textBoxFirmWareVersion.Text = this.m_LoginDeviceInfo.m_strDeviceSoftVersion;
            this.textBoxIP.Text = DataInfoManager.networkIp;
            this.textBoxMAC.Text = m_LoginDeviceInfo.m_strMAC;

            AddAllDiskInfoBox();
        }

        public void AddAllDiskInfoBox()
        {
            dorderixDevInfoBox1.SetInfoBoxWidth(320);
            dorderixDevInfoBox1.SetInfoBoxHeight(65);

            // Old boxes are cleared only when the previous snapshot had entries. On the first call
            // the snapshot is empty, so nothing is cleared.
            if (m_listDiskInfos.Count > 0)
            {
                dorderixDevInfoBox1.ClearDiskInfo();
            }

            m_listDiskInfos = DataInfoManager.GetDeviceDiskInfoListClone();

            m_listDiskNameNo.Clear();
            m_nDiskNo = 1;
            for (int i = 0; i < m_listDiskInfos.Count; i++)
            {
                // The number is recorded before the type check, but the counter only advances for
                // disk_a and disk_b. So the types [share, disk_a, disk_b] give [1, 1, 2].
                m_listDiskNameNo.Add(m_nDiskNo);
                string strPath = "";
                // Only the two internal disk types get a box. Their fixed path string is also the
                // base of the default display name, and every other type is skipped here.
                if (m_listDiskInfos[i].strDiskType == "disk_a")
                {
                    strPath = "NAS-DISK1";
                }
                else if (m_listDiskInfos[i].strDiskType == "disk_b")
                {
                    strPath = "NAS-DISK2";
                }
                else
                {
                    continue;
                }

                m_nDiskNo++;

                m_bHasDiskType = false;

                string strType = m_listDiskInfos[i].strDiskType;

                if (strType == "share" || strType == "udisk_a" || 
                    strType == "udisk_b" || strType == "sd")
                {
                    continue;
                }

                long ltotalspace;
                long lusedspace;
                bool bDiskLocked;
                // A disk counts as locked whenever GetDiskStatus is false, which includes a failed
                // format check.
                if(GetDiskStatus(m_listDiskInfos[i]))
                {
                    bDiskLocked = false;
                }
                else
                {
                    bDiskLocked = true;
                }
                bool bDiskReadOnly;
                if (m_listDiskInfos[i].nStatus == DiskStatus.READONLY)
                {
                    bDiskReadOnly = true;
                }
                else
                {
                    bDiskReadOnly = false;
                }              

                // When the nickname is empty or the literal "NULL", a localized name ("hddMsf1",
                // or "spaceAsf" when isSpacePath is set) replaces the "NAS-DISK" prefix. For
                // example, "NAS-DISK2" becomes that name followed by "2".
                if (String.IsNullOrEmpty(m_listDiskInfos[i].disk_nickname) || m_listDiskInfos[i].disk_nickname == "NULL")
                {
                    string strHardDiskName = LanguageResx.GetLanResx("hddMsf1");
                    if (DataInfoManager.isSpacePath)
                    {
                        strHardDiskName = LanguageResx.GetLanResx("spaceAsf");
                    }
                    strType = strPath.Replace("NAS-DISK", strHardDiskName);
                }
                else
                {
                    strType = m_listDiskInfos[i].disk_nickname;
                }

                if (String.IsNullOrEmpty(m_listDiskInfos[i].disk_nickname) && String.IsNullOrEmpty(m_listDiskInfos[i].strDiskName))
                {
                    if (m_listDiskInfos[i].strDiskType.Contains("disk_a"))
                    {
                        string strHardDiskName = LanguageResx.GetLanResx("hddMsf1");
                        if (DataInfoManager.isSpacePath)
                        {
                            strHardDiskName = LanguageResx.GetLanResx("spaceAsf");
                        }
                        strType = strHardDiskName + "1";
                    }
                    else if (m_listDiskInfos[i].strDiskType.Contains("disk_b"))
                    {
                        string strHardDiskName = LanguageResx.GetLanResx("hddMsf1");
                        if (DataInfoManager.isSpacePath)
                        {
                            strHardDiskName = LanguageResx.GetLanResx("spaceAsf");
                        }
                        strType = strHardDiskName + "2";
                    }
                }

                ltotalspace = m_listDiskInfos[i].nSpace;
                lusedspace = m_listDiskInfos[i].nUsed;
                dorderixDevInfoBox1.AddInfoBox(strType, strPath, ltotalspace, lusedspace, bDiskLocked, bDiskReadOnly);
                // Passes the list index i, not the number of boxes added so far. Skipped entries
                // therefore leave gaps: with [share, disk_a], disk_a's bounds are computed with
                // index 1.
                dorderixDevInfoBox1.CalculateInfoBoxBound(i);
            }

            // One repaint after all boxes are added, rather than one per box.
            dorderixDevInfoBox1.Refresh();
        }

        /// <summary>
        /// Returns false for null or when CheckDiskFormat fails; AddAllDiskInfoBox treats false as
        /// locked.
        /// </summary>
        public bool GetDiskStatus(diskInfo disk)
        {
            if (disk == null)
                return false;

            if (disk.CheckDiskFormat())
                return true;

            return false;
        }

        /// <summary>
        /// Reports whether DataInfoManager's current disk list differs from the snapshot. A null or
        /// empty current list counts as unchanged, even if the snapshot still holds disks. A
        /// differing count counts as changed. On an exception it logs the class, method and line,
        /// and returns whatever was found before the throw.
        /// </summary>
        private bool CheckDiskChanged()
        {
            bool bchanged = false;

            List<diskInfo> disklist = DataInfoManager.GetDeviceDiskInfoList();
            if (disklist == null || disklist.Count == 0)
                return false;

            try
            {
                if (disklist.Count != m_listDiskInfos.Count)
                {
                    bchanged = true;
                    return bchanged;
                }

                // Each fresh disk only has to match some snapshot entry, not a distinct one. So a
                // fresh [A, A] against a snapshot [A, B] reports no change.
                for (int i = 0; i < disklist.Count; i++)
                {
                    if (!ContainedInDiskList(disklist[i]))
                    {
                        bchanged = true;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- "
                                        + "Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }

            return bchanged;
        }

        /// <summary>
        /// True when any snapshot entry equals the disk in all nine compared fields. Strings are
        /// compared ordinally, so a difference only in case or spacing counts as a mismatch. The
        /// loop checks every entry even after a match, but the result is the same.
        /// </summary>
        private bool ContainedInDiskList(diskInfo disk)
        {
            bool bResult = false;
            for (int i = 0; i < m_listDiskInfos.Count; i++)
            {
                if (m_listDiskInfos[i].strDisk_uuid == disk.strDisk_uuid &&
                    m_listDiskInfos[i].strDiskType == disk.strDiskType &&
                    m_listDiskInfos[i].strDiskPath == disk.strDiskPath &&
                    m_listDiskInfos[i].strDiskName == disk.strDiskName &&
                    m_listDiskInfos[i].strDiskModel == disk.strDiskModel &&
                    m_listDiskInfos[i].strDiskFormat == disk.strDiskFormat &&
                    m_listDiskInfos[i].nStatus == disk.nStatus &&
                    m_listDiskInfos[i].nSpace == disk.nSpace &&
                    m_listDiskInfos[i].nUsed == disk.nUsed)
                {
                    bResult = true;
                }
            }
            return bResult;
        }
        #region 接口实现
        /// <summary>
        /// Besides base painting, this draws a 2×12 bar in (92, 137, 255) at x=40, just left of the
        /// heading label5 at x=47. It then recomputes the header row layout on every paint.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            using (SolidBrush b = new SolidBrush(Color.FromArgb(92, 137, 255)))
            {
                Rectangle r = new Rectangle(40, 27, 2, 12);
                e.Graphics.FillRectangle(b, r);
            }
            DoubleBuffered = true;

            // Each text box sits 1 px right of its label, and the right column starts 22 px after
            // textBoxIP. For example, with label3 at x=47 and 52 px wide, textBoxIP starts at 100
            // and ends at 200. label4 and label1 then start at 222, textBoxMAC at 303 and
            // textBoxFirmWareVersion at 297.
            int iDistance = 22;
            label2.Size = new Size(50, 20);
            textBoxDeviceSerialsNo.Left = label2.Right + 1;

            label3.Size = new Size(52, 20);
            textBoxIP.Left = label3.Right + 1;

            label4.Left = textBoxIP.Right + iDistance;
            label4.Size = new Size(80, 20);
            textBoxMAC.Left = label4.Right + 1;

            label1.Left = label4.Left;
            label1.Size = new Size(74, 20);
            textBoxFirmWareVersion.Left = label1.Right + 1;

        }

        /// <summary>
        /// Runs on both show and hide, so the disk boxes are rebuilt from a fresh clone each time.
        /// </summary>
        private void DeviceInfoPage_VisibleChanged(object sender, EventArgs e)
        {
            ShowDeviceInfo();
        }
        #endregion

        #region 资源释放
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// The container owns the timer, so disposing it in Dispose releases the timer too.
        /// </summary>
        private IContainer components = null;

        private Label label2;
        private Label label1;
        private Label label3;
        private Label label4;
        private TextBox textBoxDeviceSerialsNo;
        private TextBox textBoxFirmWareVersion;
        private TextBox textBoxIP;
        private TextBox textBoxMAC;
        private Label label5;
        private Label label6;
        private Timer timer;
        /// <summary>
        /// Designer-hidden along with label6; nothing in this class sets either visible.
        /// </summary>
        private DorderixDevInfoBox dorderixDevInfoBox1;

        /// <summary>
        /// Builds and positions all controls, then wires Load and VisibleChanged last, so neither
        /// handler can run before every control exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeviceInfoPage));
            this.label2 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.textBoxDeviceSerialsNo = new TextBox();
            this.textBoxFirmWareVersion = new TextBox();
            this.textBoxIP = new TextBox();
            this.textBoxMAC = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.timer = new Timer(this.components);
            this.dorderixDevInfoBox1 = new DorderixDevInfoBox();
            this.SuspendLayout();

            // label2
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.White;
            this.label2.Font = new Font("Microsoft YaHei", 8.25F);
            this.label2.ForeColor = Color.FromArgb(144, 153, 184);
            this.label2.Location = new Point(47, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "序列号：";

            // label1
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("Microsoft YaHei", 8.25F);
            this.label1.ForeColor = Color.FromArgb(144, 153, 184);
            this.label1.Location = new Point(209, 53);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "固件版本：";

            // label3
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.White;
            this.label3.Font = new Font("Microsoft YaHei", 8.25F);
            this.label3.ForeColor = Color.FromArgb(144, 153, 184);
            this.label3.Location = new Point(47, 75);
            this.label3.Name = "label3";
            this.label3.Size = new Size(51, 16);
            this.label3.TabIndex = 12;
            this.label3.Text = "IP地址：";

            // label4
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.White;
            this.label4.Font = new Font("Microsoft YaHei", 8.25F);
            this.label4.ForeColor = Color.FromArgb(144, 153, 184);
            this.label4.Location = new Point(209, 75);
            this.label4.Name = "label4";
            this.label4.Size = new Size(67, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "MAC地址：";

            // textBoxDeviceSerialsNo
            this.textBoxDeviceSerialsNo.BackColor = Color.White;
            this.textBoxDeviceSerialsNo.BorderStyle = BorderStyle.None;
            this.textBoxDeviceSerialsNo.Font = new Font("Microsoft YaHei", 8.25F);
            this.textBoxDeviceSerialsNo.ForeColor = Color.FromArgb(51, 51, 51);
            this.textBoxDeviceSerialsNo.Location = new Point(93, 53);
            this.textBoxDeviceSerialsNo.Name = "textBoxDeviceSerialsNo";
            this.textBoxDeviceSerialsNo.ReadOnly = true;
            this.textBoxDeviceSerialsNo.Size = new Size(100, 15);
            this.textBoxDeviceSerialsNo.TabIndex = 9;
            this.textBoxDeviceSerialsNo.Text = "123";

            // textBoxFirmWareVersion
            this.textBoxFirmWareVersion.BackColor = Color.White;
            this.textBoxFirmWareVersion.BorderStyle = BorderStyle.None;
            this.textBoxFirmWareVersion.Font = new Font("Microsoft YaHei", 8.25F);
            this.textBoxFirmWareVersion.ForeColor = Color.FromArgb(51, 51, 51);
            this.textBoxFirmWareVersion.Location = new Point(268, 53);
            this.textBoxFirmWareVersion.Name = "textBoxFirmWareVersion";
            this.textBoxFirmWareVersion.ReadOnly = true;
            this.textBoxFirmWareVersion.Size = new Size(161, 15);
            this.textBoxFirmWareVersion.TabIndex = 15;
            this.textBoxFirmWareVersion.Text = "123";

            // textBoxIP
            this.textBoxIP.BackColor = Color.White;
            this.textBoxIP.BorderStyle = BorderStyle.None;
            this.textBoxIP.Font = new Font("Microsoft YaHei", 8.25F);
            this.textBoxIP.ForeColor = Color.FromArgb(51, 51, 51);
            this.textBoxIP.Location = new Point(93, 75);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.ReadOnly = true;
            this.textBoxIP.Size = new Size(100, 15);
            this.textBoxIP.TabIndex = 16;
            this.textBoxIP.Text = "123";

            // textBoxMAC
            this.textBoxMAC.BackColor = Color.White;
            this.textBoxMAC.BorderStyle = BorderStyle.None;
            this.textBoxMAC.Font = new Font("Microsoft YaHei", 8.25F);
            this.textBoxMAC.ForeColor = Color.FromArgb(51, 51, 51);
            this.textBoxMAC.Location = new Point(270, 75);
            this.textBoxMAC.Name = "textBoxMAC";
            this.textBoxMAC.ReadOnly = true;
            this.textBoxMAC.Size = new Size(161, 15);
            this.textBoxMAC.TabIndex = 17;
            this.textBoxMAC.Text = "123";

            // label5
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.White;
            this.label5.Font = new Font("Microsoft YaHei", 9F, FontStyle.Bold);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(47, 25);
            this.label5.Name = "label5";
            this.label5.Size = new Size(56, 17);
            this.label5.TabIndex = 1;
            this.label5.Text = "设备信息";

            // label6
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.White;
            this.label6.Font = new Font("Microsoft YaHei", 9F, FontStyle.Bold);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(47, 129);
            this.label6.Name = "label6";
            this.label6.Size = new Size(56, 17);
            this.label6.TabIndex = 19;
            this.label6.Text = "磁盘信息";
            this.label6.Visible = false;

            // dorderixDevInfoBox1
            this.dorderixDevInfoBox1.BackColor = Color.FromArgb(255, 192, 192);
            this.dorderixDevInfoBox1.Location = new Point(30, 161);
            this.dorderixDevInfoBox1.Margin = new Padding(3, 4, 3, 4);
            this.dorderixDevInfoBox1.Name = "dorderixDevInfoBox1";
            this.dorderixDevInfoBox1.Size = new Size(386, 157);
            this.dorderixDevInfoBox1.TabIndex = 1;
            this.dorderixDevInfoBox1.Visible = false;

            // DeviceInfoPage
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(441, 337);
            this.Controls.Add(this.dorderixDevInfoBox1);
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
            this.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "DeviceInfoPage";
            this.Padding = new Padding(23, 85, 23, 28);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设备信息";
            this.Load += new EventHandler(this.OnLoad);
            this.VisibleChanged += new EventHandler(this.DeviceInfoPage_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
