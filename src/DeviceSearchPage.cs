/*
 * Shows a radar-style spinner while a device search runs, then lists the found devices as
 * image-and-checkbox tiles paged with the left and right arrow buttons. OnLoad resets the paging
 * state and starts the search through SadpApi. The 50 ms timer polls SadpApi; once its device list
 * is non-empty, the timer swaps the spinner for the arrows, appends items and repaints. OnPaint
 * draws only the window of items starting at m_nCurrentIndex, and GetCheckedDevice maps the
 * selected tile's list position back to SadpApi's device index. Closing the form stops the search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class DeviceSearchPage : Form
    {
        /// <summary>
        /// Tile width in pixels; the tile rectangle is this minus 10 wide and this minus 2 high.
        /// </summary>
        public int m_nDeviceItemWidth;
        public int m_nDeviceItemHeight;
        /// <summary>
        /// Number of tiles visible per page and also the paging step; OnLoad and
        /// UpdateAllDeviceRect both set it to 1.
        /// </summary>
        public int m_nColoumCount;
        /// <summary>
        /// List index of the first visible tile.
        /// </summary>
        public int m_nCurrentIndex;
        bool m_bCheckDevice;
        /// <summary>
        /// A tile's position here is passed straight to SadpApi.GetDeviceByIndex, so this order
        /// must match SadpApi's device order.
        /// </summary>
        List<DeviceItem> m_listDeviceItems = new List<DeviceItem>(); //设备保存链表
        /// <summary>
        /// Stays -1 until GetCheckedDevice finds a selected tile; it is not reset when a later call
        /// finds none.
        /// </summary>
        int m_nSelectDevice = -1; //当前选择的设备索引值

        public DeviceSearchPage()
        {

            // Set before the controls are built, to limit flicker from the frequent Refresh calls
            // made by the timer and the buttons.
            DoubleBuffered = true;
            InitializeComponent();
            // Replaces the designer's label text with the localized scanning text.
            ApplyResource();

        }
        private void OnLoad(object sender, EventArgs e)
        {
            m_nDeviceItemWidth = 80;
            m_nDeviceItemHeight = 100;
            m_nColoumCount = 1;
            m_nCurrentIndex = 0;
            m_bCheckDevice = false;
            this.btnLeftWard.Hide();
            this.btnRightWard.Hide();
            // Clears the list so that only items appended by the timer are shown.
            m_listDeviceItems.Clear();
            //搜索设备
            SadpApi.StartSearch();
        }

        public void ApplyResource()
        {
            this.label.Text = LanguageResx.GetLanResx("scanningLsp");
            this.Refresh();
        }
        /// <summary>
        /// 得到当前选中设备信息
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        public bool GetCheckedDevice(ref DeviceInfo deviceInfo)
        {
            // The loop does not stop at the first match, so if several boxes are selected, the
            // last one sets deviceInfo and m_nSelectDevice. If none is selected, deviceInfo is
            // left untouched and the method returns false.
            bool bResult = false;
            for (int i = 0; i < this.m_listDeviceItems.Count; i++)
            {
                if (this.m_listDeviceItems[i].m_deviceCheckBox.m_bSelected)
                {
                    bResult = true;
                    deviceInfo = SadpApi.GetDeviceByIndex(i);
                    m_nSelectDevice = i;

                }
            }

            return bResult;
        }

        public int GetSelectDeviceIndex()
        {
            // Returns the index recorded by the last successful GetCheckedDevice call, or -1.
            return m_nSelectDevice;
        }

        public int GetSearchDeviceCount()
        {
            return m_listDeviceItems.Count;
        }

        public void AddDeviceItem(Image deviceImage, string deviceName)
        {
            // Only appends the item; its rectangle comes from UpdateAllDeviceRect, and its
            // checkbox position comes from DrawDeviceItem at paint time.
            DeviceItem deviceItem = new DeviceItem(deviceImage, deviceName);
            m_listDeviceItems.Add(deviceItem);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            {
                // Nothing is drawn while the list is empty.
                if (m_listDeviceItems.Count > 0)
                {
                    // Left is enabled when the view is past the first item. Right is enabled while
                    // items remain after this page. For example, with 3 items, 1 column and index
                    // 2, the check 2 < 2 fails, so right is disabled.
                    if (m_nCurrentIndex > ( 0))
                        btnLeftWard.Enabled = true;
                    else
                        btnLeftWard.Enabled = false;
                    if (m_nCurrentIndex < ( (m_listDeviceItems.Count) - m_nColoumCount) )
                        btnRightWard.Enabled = true;
                    else
                        btnRightWard.Enabled = false;

                    e.Graphics.Clear(Color.White);
                    // Exclusive end of the visible window, capped at Count. For example, with 5
                    // items, 1 column and index 1, the check 5-1 < 1 fails, so endIndex = 2 and
                    // only item 1 is drawn.
                    int endIndex = m_listDeviceItems.Count - m_nCurrentIndex < m_nColoumCount ? m_listDeviceItems.Count : m_nColoumCount + m_nCurrentIndex;
                    for (int i = m_nCurrentIndex; i < endIndex; i++)
                    {
                        DrawDeviceItem(e, m_listDeviceItems[i]);
                        // The checkboxes are child controls, so painting alone does not hide them;
                        // each one is shown or hidden to follow the window.
                        m_listDeviceItems[i].m_deviceCheckBox.Show();
                    }
                    for (int i = 0; i < m_listDeviceItems.Count; i++)
                    {
                        if (i < m_nCurrentIndex || !(i < endIndex))
                            m_listDeviceItems[i].m_deviceCheckBox.Hide();
                    }
                    string devices = "";
                    // English puts a singular or plural suffix after the count. Other languages
                    // wrap the count in a prefix and a unit string.
                    if(LanguageResx.m_curLan == LanguageResx.Language.EN)
                    {
                        if(m_listDeviceItems.Count == 1)
                            devices = m_listDeviceItems.Count.ToString() + LanguageResx.GetLanResx("oneDevLsp");
                        else
                            devices = m_listDeviceItems.Count.ToString() + LanguageResx.GetLanResx("multiDevLsp");
                    }
                    else
                        devices =LanguageResx.GetLanResx("searchedDevLsp") + m_listDeviceItems.Count.ToString() + LanguageResx.GetLanResx("unitDevLsp");
               
                    System.Drawing.Font font = new System.Drawing.Font("微软雅黑", 9.25F);
                    SizeF textSize = e.Graphics.MeasureString(devices, font);
                    // Centered horizontally by its measured width and placed 20 px above the
                    // bottom edge.
                    TextRenderer.DrawText(e.Graphics, devices, font, new Point(this.Width / 2 - (int)textSize.Width / 2, this.Height - 20), Color.FromArgb(75, 75, 75));
                }


            }
        }

        /// <summary>
        /// Centers the image horizontally in the tile, 20 px below its top. The checkbox is
        /// centered 30 px below the image and added to the form's controls on each paint.
        /// </summary>
        private void DrawDeviceItem(PaintEventArgs e, DeviceItem deviceItem)
        {
            if (deviceItem.m_deviceImage != null)
                e.Graphics.DrawImage(deviceItem.m_deviceImage, deviceItem.m_rectDeciveItem.X + deviceItem.m_rectDeciveItem.Width / 2 - deviceItem.m_imageSize.Width / 2, deviceItem.m_rectDeciveItem.Y + 20, deviceItem.m_imageSize.Width, deviceItem.m_imageSize.Height);
            deviceItem.m_deviceCheckBox.Location = (new Point(deviceItem.m_rectDeciveItem.X + deviceItem.m_rectDeciveItem.Width / 2 - deviceItem.m_deviceCheckBox.Width / 2,
                deviceItem.m_rectDeciveItem.Y + deviceItem.m_imageSize.Height + 30));
            this.Controls.Add(deviceItem.m_deviceCheckBox);

        }

        private void UpdateAllDeviceRect()
        {
            // With one column, every item gets the same X of 10 + (Width - 80) / 2. At a width of
            // 553 that is 10 + 236 = 246, so all tiles overlap and paging shows one at a time.
            m_nColoumCount = 1;
            Rectangle deviceRect = new Rectangle(0, 20, m_nDeviceItemWidth - 10, m_nDeviceItemWidth - 2);
            for (int i = 0; i < this.m_listDeviceItems.Count; i++)
            {
                deviceRect.X = m_nDeviceItemWidth * (i % m_nColoumCount) + 10 + ((this.Width) - m_nColoumCount * m_nDeviceItemWidth) / 2;
                m_listDeviceItems[i].m_rectDeciveItem = deviceRect;
            }

        }

        /// <summary>
        /// Uses the same column formula as UpdateAllDeviceRect, but for a single index and with a
        /// top of 60 instead of 20.
        /// </summary>
        private void UpdateDeviceRect(int nIndex)
        {
            Rectangle deviceRect = new Rectangle(0, 60, m_nDeviceItemWidth - 10, m_nDeviceItemWidth - 2);
            deviceRect.X = m_nDeviceItemWidth * (nIndex % m_nColoumCount) + 10 + ((this.Width) - m_nColoumCount * m_nDeviceItemWidth) / 2;
            m_listDeviceItems[nIndex].m_rectDeciveItem = deviceRect;
        }

        private void OnBtnRightWardMouseClick(object sender, MouseEventArgs e)
        {
            // Moves forward one page. At or past the last page start, it jumps to the last item
            // and disables the arrow.
            if (m_nCurrentIndex < (m_listDeviceItems.Count - m_nColoumCount))
                m_nCurrentIndex += m_nColoumCount;
            else
            {
                m_nCurrentIndex = m_listDeviceItems.Count - 1;
                btnRightWard.Enabled = false;
            }
            this.Refresh();
        }

        private void OnBtnLeftWardMouseClick(object sender, MouseEventArgs e)
        {
            // Moves back one page, never below 0.
            if (m_nCurrentIndex >= m_nColoumCount)
                m_nCurrentIndex -= m_nColoumCount;
            else
                m_nCurrentIndex = 0;
            this.Refresh();
        }

        /// <summary>
        /// The timer keeps running after devices appear. Each tick with a non-empty SadpApi list
        /// appends whatever GetNewDeviceList returns at that moment.
        /// </summary>
        private void OnTickTimer(object sender, EventArgs e)
        {
            //所有设备信息存储在SDK中，通过接口获取
            if (SadpApi.GetDeviceList().Count > 0)
            {
                this.searchSpinner.Hide();
                this.label.Hide();
                this.btnLeftWard.Show();
                this.btnRightWard.Show();
                AddAllDeviceItem();
                this.Refresh();
            }
        }
        public void AddAllDeviceItem()
        {
            List<DeviceInfo> deviceList = new List<DeviceInfo>();
            deviceList = SadpApi.GetNewDeviceList();
            for (int i = 0; i < deviceList.Count; i++)
            {
                // The tile caption is description, serial number and localized active state,
                // joined with '/'.
                string deviceInfo = deviceList[i].m_strDeviceDesc + "/" + deviceList[i].m_strSerialNo + "/" + GetActiveStr(deviceList[i]);
                Image img;
                // Active and inactive devices use separate image sets. The first substring that
                // matches, in the order checked, picks the image, so "H90" wins over later tests;
                // descriptions that match nothing fall back to the H100 images.
                if (deviceList[i].m_bActived ==true)
                {
                    if (deviceList[i].m_strDeviceDesc.Contains("H90"))
                        img = Properties.Resources.H90_bluelight_png;
                    else if ((deviceList[i].m_strDeviceDesc.Contains("H101")) || (deviceList[i].m_strDeviceDesc.Contains("MAGE10")))
                        img = Properties.Resources.H101bluelight;
                    else if (deviceList[i].m_strDeviceDesc.Contains("H99"))
                        img = Properties.Resources.h99bule;
                    else if (deviceList[i].m_strDeviceDesc.Contains("H200"))
                        img = Properties.Resources.h200_whitelight;
                    else if (deviceList[i].m_strDeviceDesc.Contains("MAGE20"))
                        img = Properties.Resources.PCMage20_act;
                    else
                        img = Properties.Resources.H100_whitelight;
                }
                else
                {
                    if (deviceList[i].m_strDeviceDesc.Contains("H90"))
                        img = Properties.Resources.H90_orangelight_png;
                    else if ((deviceList[i].m_strDeviceDesc.Contains("H101")) || (deviceList[i].m_strDeviceDesc.Contains("MAGE10")))
                        img = Properties.Resources.H101redlight;
                    else if (deviceList[i].m_strDeviceDesc.Contains("H99"))
                        img = Properties.Resources.h99orange;
                    else if (deviceList[i].m_strDeviceDesc.Contains("H200"))
                        img = Properties.Resources.h200_redlight;
                    else if (deviceList[i].m_strDeviceDesc.Contains("MAGE20"))
                        img = Properties.Resources.PCMage20_noact;
                    else
                        img = Properties.Resources.H100H100_redlight;
                }

                AddDeviceItem(img, deviceInfo);
                // The name uses i, the index within this call's batch, not the item's position in
                // m_listDeviceItems.
                m_listDeviceItems[m_listDeviceItems.Count - 1].m_deviceCheckBox.Name = "CheckBox" + i;
                m_listDeviceItems[m_listDeviceItems.Count - 1].m_deviceCheckBox.MouseClick += new MouseEventHandler(OnCheckBoxMouseClick);
            }

            // Recomputes the rectangles of all items, older ones included, after each batch.
            UpdateAllDeviceRect();
        }
        public string GetActiveStr(DeviceInfo dev)
        {
            if (dev != null)
            {
                if (dev.m_bActived)
                    return LanguageResx.GetLanResx("actLsp");
                else
                    return LanguageResx.GetLanResx("inactLsp");
            }
            // A null device gives an empty state string.
            return "";
        }
        public void OnCheckBoxMouseClick(object sender, EventArgs e)
        {
            DorderixCheckBox checkbox = sender as DorderixCheckBox;
            if (checkbox != null)
            {
                string Name = checkbox.Name;
                // If the clicked box is selected after the click, the others keep their state.
                // Otherwise every box, the clicked one included, is cleared.
                if (checkbox.m_bSelected)
                {
                }
                else
                {
                    for (int i = 0; i < m_listDeviceItems.Count; i++)
                    {
                        m_listDeviceItems[i].m_deviceCheckBox.m_bSelected = false;
                    }

                }
            }
            this.Refresh();
        }
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the search that OnLoad started.
            SadpApi.StopSearch();
        }


    }
}
