/*
 * Lays out a fixed, borderless page with two picture boxes and two checkboxes side by side, each
 * checkbox drawn with its box above its caption. It has no behaviour beyond designer layout and
 * exposes none of its controls.
 */
namespace SoldeMex.LANScanPage
{
    using DSkin.Controls;
    using SoldeMex.Properties;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class StateSelectPage : Form
    {
        private IContainer components;
        private DorderixCheckBox dorderixCheckBox1;
        private DorderixCheckBox dorderixCheckBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;

        public StateSelectPage()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dorderixCheckBox2 = new DorderixCheckBox();
            this.dorderixCheckBox1 = new DorderixCheckBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2.BeginInit();
            this.pictureBox1.BeginInit();
            base.SuspendLayout();
            this.dorderixCheckBox2.ForText = "白灯闪烁状态";
            this.dorderixCheckBox2.Location = new Point(220, 0xad);
            this.dorderixCheckBox2.Name = "dorderixCheckBox2";
            this.dorderixCheckBox2.RectBackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            this.dorderixCheckBox2.RectBorderBackColor = Color.FromArgb(0x4b, 0x4b, 0x4b);
            this.dorderixCheckBox2.RectBorderMouseDownBackColor = Color.FromArgb(0x1f, 0x6f, 190);
            this.dorderixCheckBox2.RectBorderMouseOverBackColor = Color.FromArgb(0x1f, 0x6f, 190);
            this.dorderixCheckBox2.RectMouseDownBackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            this.dorderixCheckBox2.RectMouseOverBackColor = Color.FromArgb(0x80, 0xff, 0x80);
            this.dorderixCheckBox2.Size = new Size(80, 70);
            this.dorderixCheckBox2.TabIndex = 3;
            this.dorderixCheckBox2.TextRectRelation = DorderixCheckBox.TextAndRectRelation.RectAboveText;
            this.dorderixCheckBox1.ForText = "红灯状态";
            this.dorderixCheckBox1.Location = new Point(0x74, 0xad);
            this.dorderixCheckBox1.Name = "dorderixCheckBox1";
            this.dorderixCheckBox1.RectBackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            this.dorderixCheckBox1.RectBorderBackColor = Color.FromArgb(0x4b, 0x4b, 0x4b);
            this.dorderixCheckBox1.RectBorderMouseDownBackColor = Color.FromArgb(0x1f, 0x6f, 190);
            this.dorderixCheckBox1.RectBorderMouseOverBackColor = Color.FromArgb(0x1f, 0x6f, 190);
            this.dorderixCheckBox1.RectMouseDownBackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            this.dorderixCheckBox1.RectMouseOverBackColor = Color.FromArgb(0x80, 0xff, 0x80);
            this.dorderixCheckBox1.Size = new Size(0x49, 0x35);
            this.dorderixCheckBox1.TabIndex = 2;
            this.dorderixCheckBox1.TextRectRelation = DorderixCheckBox.TextAndRectRelation.RectAboveText;
            this.pictureBox2.Image = Resources.excellent_icon;
            this.pictureBox2.Location = new Point(220, 0x3e);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(80, 0x56);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            this.pictureBox1.Image = Resources.software_update_sel;
            this.pictureBox1.Location = new Point(0x69, 0x3e);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x54, 0x56);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x19f, 0x134);
            base.Controls.Add(this.pictureBox2);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.dorderixCheckBox2);
            base.Controls.Add(this.dorderixCheckBox1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "StateSelectPage";
            this.Text = "StateSelectPage";
            this.pictureBox2.EndInit();
            this.pictureBox1.EndInit();
            base.ResumeLayout(false);
        }
    }
}
