namespace SoldeMex
{
    partial class ShareSpaceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.userMenuButton2 = new SoldeMex.DorderixMenuButton();
            this.userMenuButton1 = new SoldeMex.DorderixMenuButton();
            this.userButton1 = new SoldeMex.DorderixButton();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.BackColor = System.Drawing.Color.LightBlue;
            this.toolStripMenuItem1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItem1.Text = "大图标";
            this.toolStripMenuItem1.ToolTipText = "12213";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.BackColor = System.Drawing.Color.LightBlue;
            this.toolStripMenuItem2.Image = global::SoldeMex.Properties.Resources.S_M_R_T_icon_sel;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItem2.Text = "小图标";
            this.toolStripMenuItem2.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // userMenuButton2
            // 
            this.userMenuButton2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.userMenuButton2.ButtonBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userMenuButton2.ButtonbackImage = null;
            this.userMenuButton2.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.userMenuButton2.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.userMenuButton2.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userMenuButton2.ButtonMouseDownImage = null;
            this.userMenuButton2.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.userMenuButton2.ButtonMouseOverImage = null;
            this.userMenuButton2.ForBackColor = System.Drawing.Color.Teal;
            this.userMenuButton2.ForMouseDownBackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.userMenuButton2.ForMouseOverBackColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.userMenuButton2.ForText = null;
            this.userMenuButton2.ForTextPosition = new System.Drawing.Point(0, 0);
            this.userMenuButton2.Highlight = false;
            this.userMenuButton2.Location = new System.Drawing.Point(103, 29);
            this.userMenuButton2.Name = "userMenuButton2";
            this.userMenuButton2.Size = new System.Drawing.Size(111, 22);
            this.userMenuButton2.TabIndex = 2;
            // 
            // userMenuButton1
            // 
            this.userMenuButton1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.userMenuButton1.ButtonBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userMenuButton1.ButtonbackImage = null;
            this.userMenuButton1.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.userMenuButton1.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.userMenuButton1.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userMenuButton1.ButtonMouseDownImage = null;
            this.userMenuButton1.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.userMenuButton1.ButtonMouseOverImage = null;
            this.userMenuButton1.ForBackColor = System.Drawing.Color.DodgerBlue;
            this.userMenuButton1.ForMouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.userMenuButton1.ForMouseOverBackColor = System.Drawing.Color.Blue;
            this.userMenuButton1.ForText = null;
            this.userMenuButton1.ForTextPosition = new System.Drawing.Point(0, 0);
            this.userMenuButton1.Highlight = false;
            this.userMenuButton1.Location = new System.Drawing.Point(259, 2);
            this.userMenuButton1.Name = "userMenuButton1";
            this.userMenuButton1.Size = new System.Drawing.Size(177, 49);
            this.userMenuButton1.TabIndex = 1;
            this.userMenuButton1.Click += new System.EventHandler(this.userMenuButton1_Click);
            // 
            // userButton1
            // 
            this.userButton1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.userButton1.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.userButton1.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userButton1.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.userButton1.ButtonBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userButton1.ButtonbackImage = null;
            this.userButton1.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.userButton1.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.userButton1.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userButton1.ButtonMouseDownImage = null;
            this.userButton1.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.userButton1.ButtonMouseOverImage = null;
            this.userButton1.ForBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userButton1.ForMouseDownBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.userButton1.ForMouseOverBackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.userButton1.ForText = null;
            this.userButton1.ForTextPosition = new System.Drawing.Point(0, 0);
            this.userButton1.HasBorder = false;
            this.userButton1.Highlight = false;
            this.userButton1.IsRoundRect = false;
            this.userButton1.Location = new System.Drawing.Point(12, 29);
            this.userButton1.Name = "userButton1";
            this.userButton1.Size = new System.Drawing.Size(75, 28);
            this.userButton1.TabIndex = 0;
            // 
            // ShareSpaceForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(803, 500);
            this.Controls.Add(this.userMenuButton2);
            this.Controls.Add(this.userMenuButton1);
            this.Controls.Add(this.userButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShareSpaceForm";
            this.Text = "ShareSpaceForm";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DorderixButton userButton1;
        private DorderixMenuButton userMenuButton1;
        private DorderixMenuButton userMenuButton2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
    }
}
