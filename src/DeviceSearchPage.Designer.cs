namespace SoldeMex
{
    partial class DeviceSearchPage
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label;
        private DorderixButton btnRightWard;
        private DorderixButton btnLeftWard;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.PictureBox searchSpinner;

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
            this.label = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.btnLeftWard = new DorderixButton();
            this.btnRightWard = new DorderixButton();
            this.searchSpinner = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.searchSpinner)).BeginInit();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.label.Location = new System.Drawing.Point(218, 308);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(122, 25);
            this.label.TabIndex = 1;
            this.label.Text = "设备扫描中...";
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.OnTickTimer);
            // 
            // btnLeftWard
            // 
            this.btnLeftWard.BackColor = System.Drawing.Color.White;
            this.btnLeftWard.BorderBackColor = System.Drawing.Color.White;
            this.btnLeftWard.BorderMouseDownBackColor = System.Drawing.Color.White;
            this.btnLeftWard.BorderMouseOverBackColor = System.Drawing.Color.White;
            this.btnLeftWard.ButtonBackColor = System.Drawing.Color.White;
            this.btnLeftWard.ButtonbackImage = null;
            this.btnLeftWard.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnLeftWard.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btnLeftWard.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.btnLeftWard.ButtonMouseDownImage = null;
            this.btnLeftWard.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.btnLeftWard.ButtonMouseOverImage = null;
            this.btnLeftWard.EnableBackColor = System.Drawing.Color.White;
            this.btnLeftWard.EnableBorderColor = System.Drawing.Color.White;
            this.btnLeftWard.EnableForColor = System.Drawing.Color.FromArgb(187, 190, 196);
            this.btnLeftWard.EnableImage = null;
            this.btnLeftWard.Font = new System.Drawing.Font("SimSun", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLeftWard.ForBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.btnLeftWard.ForMouseDownBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.btnLeftWard.ForMouseOverBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.btnLeftWard.ForText = "<";
            this.btnLeftWard.ForTextPosition = new System.Drawing.Point(-6, 13);
            this.btnLeftWard.HasBorder = true;
            this.btnLeftWard.Highlight = false;
            this.btnLeftWard.IsRoundRect = true;
            this.btnLeftWard.Location = new System.Drawing.Point(13, 118);
            this.btnLeftWard.Margin = new System.Windows.Forms.Padding(4);
            this.btnLeftWard.Name = "btnLeftWard";
            this.btnLeftWard.Radius = 3;
            this.btnLeftWard.Size = new System.Drawing.Size(32, 74);
            this.btnLeftWard.TabIndex = 3;
            this.btnLeftWard.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnLeftWardMouseClick);
            // 
            // btnRightWard
            // 
            this.btnRightWard.BackColor = System.Drawing.Color.White;
            this.btnRightWard.BorderBackColor = System.Drawing.Color.White;
            this.btnRightWard.BorderMouseDownBackColor = System.Drawing.Color.White;
            this.btnRightWard.BorderMouseOverBackColor = System.Drawing.Color.White;
            this.btnRightWard.ButtonBackColor = System.Drawing.Color.White;
            this.btnRightWard.ButtonbackImage = null;
            this.btnRightWard.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnRightWard.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btnRightWard.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.btnRightWard.ButtonMouseDownImage = null;
            this.btnRightWard.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.btnRightWard.ButtonMouseOverImage = null;
            this.btnRightWard.EnableBackColor = System.Drawing.Color.White;
            this.btnRightWard.EnableBorderColor = System.Drawing.Color.White;
            this.btnRightWard.EnableForColor = System.Drawing.Color.FromArgb(187, 190, 196);
            this.btnRightWard.EnableImage = null;
            this.btnRightWard.Font = new System.Drawing.Font("SimSun", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRightWard.ForBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.btnRightWard.ForMouseDownBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.btnRightWard.ForMouseOverBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.btnRightWard.ForText = ">";
            this.btnRightWard.ForTextPosition = new System.Drawing.Point(-6, 13);
            this.btnRightWard.HasBorder = true;
            this.btnRightWard.Highlight = false;
            this.btnRightWard.IsRoundRect = true;
            this.btnRightWard.Location = new System.Drawing.Point(499, 118);
            this.btnRightWard.Margin = new System.Windows.Forms.Padding(4);
            this.btnRightWard.Name = "btnRightWard";
            this.btnRightWard.Radius = 3;
            this.btnRightWard.Size = new System.Drawing.Size(32, 74);
            this.btnRightWard.TabIndex = 2;
            this.btnRightWard.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnRightWardMouseClick);
            // 
            // searchSpinner
            // 
            this.searchSpinner.Image = global::SoldeMex.Properties.Resources.雷达动图_1_;
            this.searchSpinner.Location = new System.Drawing.Point(146, 12);
            this.searchSpinner.Name = "searchSpinner";
            this.searchSpinner.Size = new System.Drawing.Size(260, 256);
            this.searchSpinner.TabIndex = 5;
            this.searchSpinner.TabStop = false;
            // 
            // DeviceSearchPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(553, 364);
            this.Controls.Add(this.searchSpinner);
            this.Controls.Add(this.btnLeftWard);
            this.Controls.Add(this.btnRightWard);
            this.Controls.Add(this.label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DeviceSearchPage";
            this.Text = "DeviceSearchPage";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.searchSpinner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
