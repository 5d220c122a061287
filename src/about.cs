using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using SoldeMex.Properties;

namespace SoldeMex
{
    public partial class about : Form
    {
        public about()
        {
            InitializeComponent();
        }
       public void ApplyResource() 
        {
            // The version text is a localized prefix followed by the four-part assembly version.
            string str_version = LanguageResx.GetLanResx("versionAf") + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Assembly per_Assembly = Assembly.GetExecutingAssembly();
            AssemblyCopyrightAttribute GetAttributes = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(per_Assembly, typeof(AssemblyCopyrightAttribute));
            String CopyrightMsg = GetAttributes.Copyright;
            labelVersion.Text = str_version;
            labelCopyRight.Text = LanguageResx.GetLanResx("CopyrightMsf");
            labelCompany.Text = LanguageResx.GetLanResx("CompanyMsf");
            this.Refresh();
        }
        private void about_Load(object sender, EventArgs e)
        {
            ApplyResource();
        }

        /// <summary>
        /// Positions come from the form width. With the designed width of 441, the image (taken as
        /// 80 wide) starts at x 180, and a 44-wide label starts at x 198. Labels are moved on every
        /// paint, so they stay centred after their text changes.
        /// </summary>
        private void about_Paint(object sender, PaintEventArgs e)
        {
            Point curPoint = new Point((this.Width - 80) / 2, 64);
            e.Graphics.DrawImage(Resources.about, curPoint);
            labelVersion.Location = new Point((this.Width-labelVersion.Width)/2,155);
            labelCompany.Location = new Point((this.Width - labelCompany.Width) / 2, 183);
            labelCopyRight.Location = new Point((this.Width - labelCopyRight.Width) / 2, 203);
        }
    }
}
