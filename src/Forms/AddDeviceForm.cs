/*
 * Builds a dialog for entering a device serial number, an account identity and a password, on top
 * of the BaseLoginForm chrome. The constructor fills UserNameMenuStrip from subItemCollection and
 * sizes it to the serial-number box. It then swaps the designer text for strings from
 * LanguageResx. The box's button drops that menu below it, and choosing an entry copies its text
 * into the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex.Forms
{
    public partial class AddDeviceForm : BaseLoginForm
    {
        /// <summary>
        /// Entries offered in the serial-number box's dropdown menu. Each string becomes one menu
        /// item, used as both its Name and its Text.
        /// </summary>
        public string[] subItemCollection = new string[] { "13800000001", "13800000002" };

        public AddDeviceForm()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // Must follow InitializeComponent, because that call creates UserNameMenuStrip.
            AddSubMenuItem(subItemCollection);
            // The menu is as wide as the box, so it lines up with the box when dropped below it.
            UserNameMenuStrip.Width = dorderixDeviceSerialNoTextBox.Width;
            // Runs last so the localized strings replace the text the designer set.
            ApplyResource();
        }

        /// <summary>
        /// 加载多语言文本
        /// </summary>
        public void ApplyResource()
        {
            label1.Text = LanguageResx.GetLanResx("label1Adf");
            label2.Text = LanguageResx.GetLanResx("label2Adf");
            label3.Text = LanguageResx.GetLanResx("label3Adf");
            this.Text = LanguageResx.GetLanResx("addDevAdf");
            BtnAddDevice.ForText = LanguageResx.GetLanResx("completedAbf");
            dorderixDeviceSerialNoTextBox.EmptyTextTip = LanguageResx.GetLanResx("entNoAdf");
            dorderixAccountIdentityTextBox.EmptyTextTip = LanguageResx.GetLanResx("adminAdf");
            dorderixLoginPassWordTextBox.EmptyTextTip = LanguageResx.GetLanResx("psdAdf");
            // Repaints so the custom-drawn button and the empty-text hints show the new text at
            // once.
            this.Refresh();
        }

        private void OnhikUserNameBtnClick(object sender, EventArgs e)
        {
            // Drops the menu just below the box, aligned with the X of m_rectTextBox.
            UserNameMenuStrip.Show(dorderixDeviceSerialNoTextBox, new Point(dorderixDeviceSerialNoTextBox.m_rectTextBox.X, dorderixDeviceSerialNoTextBox.Height));
        }

        private void AddSubMenuItem(string[] subItemCollection)
        {
            foreach (string itemText in subItemCollection)
            {
                ToolStripItem menuItem = new ToolStripMenuItem();
                menuItem.Text = itemText;
                menuItem.Name = itemText;
                menuItem.Click += new EventHandler(OnMenuItemClick);
                UserNameMenuStrip.Items.Add(menuItem);
            }
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            ToolStripItem menuItem = (ToolStripItem)sender;
            // The chosen entry's text goes into the serial-number box through SetText.
            dorderixDeviceSerialNoTextBox.SetText(menuItem.Text);
        }

        private void OnLoginBtnClick(object sender, EventArgs e)
        {
        }
    }
}
