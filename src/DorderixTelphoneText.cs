using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Phone-number box with an area code: the area code (areatext) stands left of SpliteLineLocation;
    /// a click on it opens the list of DataInfoConstData areas below the box, and choosing one sets
    /// areatext and raises AreaText. Typing in the number raises ChangeText.
    /// </summary>
    public class DorderixTelphoneText : DorderixEditBase
    {
        public delegate void TextChangeHandle(object sender, EventArgs e);
        public delegate void AreaChangeHandle(object sender, string e);
        public event TextChangeHandle ChangeText;
        public event AreaChangeHandle AreaText;

        private const int RowHeightValue = 48;
        private ListBox m_areaList = new ListBox();
        private bool m_bListOpen = false;
        private int m_listHeight = 145;

        private string m_areatext = "+86";
        public string areatext
        {
            get { return m_areatext; }
            set { m_areatext = value; this.Invalidate(); }
        }
        public Font areaFont { get; set; }
        public Color areacodetextBackColor { get; set; } = Color.FromArgb(145, 155, 176);
        public Color AreacodeSplitlineColor { get; set; } = Color.FromArgb(203, 206, 215);
        public Image AreacodebuttonUpBackImage { get; set; }
        public Image AreacodebuttonDownBackImage { get; set; }
        private Point spliteLineLocation = new Point(59, 9);
        public Point SpliteLineLocation
        {
            get { return spliteLineLocation; }
            set { spliteLineLocation = value; LayoutTextBox(); }
        }

        public DorderixTelphoneText()
        {
            m_areaList.Visible = false;
            m_areaList.BorderStyle = BorderStyle.FixedSingle;
            m_areaList.Click += OnAreaListClick;
            this.Size = new Size(306, 193);
            ShowList(false);
        }

        protected override int RowHeight
        {
            get { return Math.Min(RowHeightValue, this.Height); }
        }

        protected override int TextLeft
        {
            get { return spliteLineLocation.X + 10; }
        }

        private Rectangle AreaRect
        {
            get { return new Rectangle(0, 0, spliteLineLocation.X, RowHeight); }
        }

        protected override void OnEditTextChanged(EventArgs e)
        {
            if (ChangeText != null)
                ChangeText(this, e);
        }

        /// <summary>
        /// The box itself is one row high; the height given beyond the row is the height of the
        /// area list, which opens on the parent below the box so the controls under it stay usable.
        /// </summary>
        private void ShowList(bool bOpen)
        {
            m_bListOpen = bOpen;
            if (bOpen && m_areaList.Items.Count == 0)
            {
                foreach (string area in LanguageResx.GetLanguage() == LanguageResx.Language.EN ? DataInfoConstData.EN_area : DataInfoConstData.CN_area)
                    m_areaList.Items.Add(DataInfoConstData.GetCountry(area) + " " + DataInfoConstData.GetArea(area));
            }
            if (bOpen && this.Parent != null && m_areaList.Parent != this.Parent)
                this.Parent.Controls.Add(m_areaList);
            m_areaList.Bounds = new Rectangle(this.Left, this.Bottom, this.Width, m_listHeight);
            m_areaList.Visible = bOpen;
            if (bOpen)
                m_areaList.BringToFront();
            this.Invalidate();
        }

        private void OnAreaListClick(object sender, EventArgs e)
        {
            if (m_areaList.SelectedItem == null)
                return;
            string item = m_areaList.SelectedItem.ToString();
            areatext = item.Substring(item.LastIndexOf(' ') + 1);
            ShowList(false);
            if (AreaText != null)
                AreaText(this, areatext);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (this.Height > RowHeightValue)
            {
                m_listHeight = Math.Max(m_listHeight, this.Height - RowHeightValue);
                this.Height = RowHeightValue;
                return;
            }
            base.OnSizeChanged(e);
            ShowList(m_bListOpen);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (AreaRect.Contains(e.Location) && !IsOnlyRead)
                ShowList(!m_bListOpen);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Font font = areaFont ?? this.Font;
            Size size = TextRenderer.MeasureText(m_areatext ?? "", font);
            int y = RowHeight / 2 - size.Height / 2;
            TextRenderer.DrawText(g, m_areatext, font, new Point(8, y), areacodetextBackColor);
            Image image = m_bListOpen ? AreacodebuttonDownBackImage : AreacodebuttonUpBackImage;
            if (image != null)
                g.DrawImage(image, 8 + size.Width, RowHeight / 2 - image.Height / 2, image.Width, image.Height);
            using (Pen pen = new Pen(AreacodeSplitlineColor))
                g.DrawLine(pen, spliteLineLocation.X, spliteLineLocation.Y, spliteLineLocation.X, RowHeight - spliteLineLocation.Y);
        }
    }
}
