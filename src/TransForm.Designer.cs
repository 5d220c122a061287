using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Forms;

namespace SoldeMex
{
    /// <summary>
    /// 视频播放界面
    /// </summary>
    public partial class TransForm : DSkinForm
    {

        /// <summary>
        /// Designer-generated layout; panel3 and panel4 share the same bottom rectangle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransForm));
            this.dorderixPlayerButton2 = new DSkin.Controls.DSkinButton();
            this.label3 = new DSkin.Controls.DSkinPictureBox();
            this.panel4 = new DSkin.Controls.DSkinPanel();
            this.Timelabel1 = new DSkin.Controls.DSkinLabel();
            this.dSkinTimelb = new DSkin.Controls.DSkinLabel();
            this.dSkinTrackBar1 = new DSkin.Controls.DSkinTrackBar();
            this.nextPlayerButton = new DSkin.Controls.DSkinButton();
            this.lastPlayerButton = new DSkin.Controls.DSkinButton();
            this.allhikPlayerButton = new DSkin.Controls.DSkinButton();
            this.voicePlayerButton = new DSkin.Controls.DSkinButton();
            this.beginhikPlayerBtn = new DSkin.Controls.DSkinButton();
            this.panel5 = new DSkin.Controls.DSkinPanel();
            this.dorderixVoiceProgress1 = new DSkin.Controls.DSkinTrackBar();
            this.voicetext = new DSkin.DirectUI.DuiLabel();
            this.Loadinglb = new DSkin.Controls.DSkinLabel();
            this.label4 = new DSkin.Controls.DSkinLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dorderixPlayerButton4 = new DSkin.Controls.DSkinButton();
            this.label2 = new DSkin.Controls.DSkinLabel();
            this.dorderixPlayerButton3 = new DSkin.Controls.DSkinButton();
            this.label5 = new DSkin.Controls.DSkinLabel();
            this.panel2 = new DSkin.Controls.DSkinPanel();
            this.closePlayerButton = new DSkin.Controls.DSkinButton();
            this.label1 = new DSkin.Controls.DSkinLabel();
            this.nanelb = new DSkin.Controls.DSkinLabel();
            this.maxPlayerButton = new DSkin.Controls.DSkinButton();
            this.dorderixPlayerButton1 = new DSkin.Controls.DSkinButton();
            this.panel3 = new DSkin.Controls.DSkinPanel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dorderixPlayerButton2
            // 
            this.dorderixPlayerButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixPlayerButton2.BaseColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.ButtonBorderWidth = 1;
            this.dorderixPlayerButton2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dorderixPlayerButton2.HoverColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton2.HoverImage = global::SoldeMex.Properties.Resources.nextPlayH;
            this.dorderixPlayerButton2.Location = new System.Drawing.Point(690, 256);
            this.dorderixPlayerButton2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPlayerButton2.Name = "dorderixPlayerButton2";
            this.dorderixPlayerButton2.NormalImage = global::SoldeMex.Properties.Resources.nextPlay;
            this.dorderixPlayerButton2.PressColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton2.PressedImage = global::SoldeMex.Properties.Resources.nextPlayH;
            this.dorderixPlayerButton2.Radius = 10;
            this.dorderixPlayerButton2.ShowButtonBorder = true;
            this.dorderixPlayerButton2.Size = new System.Drawing.Size(80, 80);
            this.dorderixPlayerButton2.TabIndex = 0;
            this.dorderixPlayerButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dorderixPlayerButton2.TextPadding = 0;
            this.dorderixPlayerButton2.Visible = false;
            this.dorderixPlayerButton2.Click += new System.EventHandler(this.dSkinButton1_Click);
            this.dorderixPlayerButton2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dSkinButton1_MouseClick);
            this.dorderixPlayerButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton2_MouseDown);
            this.dorderixPlayerButton2.MouseEnter += new System.EventHandler(this.dorderixPlayerButton2_MouseEnter);
            // 
            // label3
            // 
            this.label3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.label3.Image = global::SoldeMex.Properties.Resources.PC_loading_1_;
            this.label3.Images = new System.Drawing.Image[] {
        global::SoldeMex.Properties.Resources.PC_loading_1_};
            this.label3.Location = new System.Drawing.Point(129, 256);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 120);
            this.label3.TabIndex = 4;
            this.label3.Text = "dSkinPictureBox1";
            this.label3.Visible = false;
            this.label3.MouseEnter += new System.EventHandler(this.label3_MouseEnter);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.BackgroundImage = global::SoldeMex.Properties.Resources.videoaction;
            this.panel4.Controls.Add(this.Timelabel1);
            this.panel4.Controls.Add(this.dSkinTimelb);
            this.panel4.Controls.Add(this.dSkinTrackBar1);
            this.panel4.Controls.Add(this.nextPlayerButton);
            this.panel4.Controls.Add(this.lastPlayerButton);
            this.panel4.Controls.Add(this.allhikPlayerButton);
            this.panel4.Controls.Add(this.voicePlayerButton);
            this.panel4.Controls.Add(this.beginhikPlayerBtn);
            this.panel4.Location = new System.Drawing.Point(0, 492);
            this.panel4.Name = "panel4";
            this.panel4.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel4.RightBottom")));
            this.panel4.Size = new System.Drawing.Size(1125, 140);
            this.panel4.TabIndex = 5;
            this.panel4.Text = "dSkinPanel1";
            this.panel4.Visible = false;
            this.panel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseDown);
            this.panel4.MouseEnter += new System.EventHandler(this.panel4_MouseEnter);
            this.panel4.MouseLeave += new System.EventHandler(this.panel4_MouseLeave);
            this.panel4.MouseHover += new System.EventHandler(this.panel4_MouseHover);
            this.panel4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseMove);
            this.panel4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseUp);
            // 
            // Timelabel1
            // 
            this.Timelabel1.EffectColor = System.Drawing.Color.Transparent;
            this.Timelabel1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.Timelabel1.ForeColor = System.Drawing.Color.White;
            this.Timelabel1.Location = new System.Drawing.Point(204, 98);
            this.Timelabel1.Name = "Timelabel1";
            this.Timelabel1.Size = new System.Drawing.Size(127, 21);
            this.Timelabel1.TabIndex = 1;
            this.Timelabel1.Text = "00:00:00/00:00:00";
            this.Timelabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Timelabel1_MouseDown);
            // 
            // dSkinTimelb
            // 
            this.dSkinTimelb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dSkinTimelb.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.dSkinTimelb.ForeColor = System.Drawing.Color.White;
            this.dSkinTimelb.Location = new System.Drawing.Point(520, 3);
            this.dSkinTimelb.Name = "dSkinTimelb";
            this.dSkinTimelb.Size = new System.Drawing.Size(101, 24);
            this.dSkinTimelb.TabIndex = 7;
            this.dSkinTimelb.Text = "dSkinLabel1";
            this.dSkinTimelb.Visible = false;
            // 
            // dSkinTrackBar1
            // 
            this.dSkinTrackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dSkinTrackBar1.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.DuiBackgroundRender.Radius = 4;
            this.dSkinTrackBar1.ForeImagePartitionWidth = new System.Windows.Forms.Padding(15, 5, 30, 5);
            this.dSkinTrackBar1.InnerPadding = 30;
            this.dSkinTrackBar1.IsEllipsePointButton = false;
            this.dSkinTrackBar1.Location = new System.Drawing.Point(5, 33);
            this.dSkinTrackBar1.MainLineBorderColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.MainLineBorderWidth = 1;
            this.dSkinTrackBar1.MainLineBrushDown = null;
            this.dSkinTrackBar1.MainLineBrushUp = null;
            this.dSkinTrackBar1.MainLineColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dSkinTrackBar1.MainLineColorUp = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.dSkinTrackBar1.MainLineWidth = 2;
            this.dSkinTrackBar1.Maximum = 1000;
            this.dSkinTrackBar1.Minimum = 0;
            this.dSkinTrackBar1.Name = "dSkinTrackBar1";
            this.dSkinTrackBar1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dSkinTrackBar1.PointButtonBorderColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.PointButtonBorderWidth = 1;
            this.dSkinTrackBar1.PointButtonHoverColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.PointButtonHoverImage = global::SoldeMex.Properties.Resources.MouseinLight1;
            this.dSkinTrackBar1.PointButtonNormalColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.PointButtonNormalImage = global::SoldeMex.Properties.Resources.playProLight;
            this.dSkinTrackBar1.PointButtonPressColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.PointButtonPressImage = global::SoldeMex.Properties.Resources.MouseinLight1;
            this.dSkinTrackBar1.PointButtonSize = new System.Drawing.Size(60, 60);
            this.dSkinTrackBar1.Size = new System.Drawing.Size(1116, 60);
            this.dSkinTrackBar1.SudokuPartitionWidth = new System.Windows.Forms.Padding(15);
            this.dSkinTrackBar1.TabIndex = 10;
            this.dSkinTrackBar1.Text = "dSkinTrackBar1";
            this.dSkinTrackBar1.Value = 0;
            this.dSkinTrackBar1.ValueChanged += new System.EventHandler(this.dSkinTrackBar1_ValueChanged);
            this.dSkinTrackBar1.LayeredPaintEvent += new System.EventHandler<System.Windows.Forms.PaintEventArgs>(this.dSkinTrackBar1_LayeredPaintEvent);
            this.dSkinTrackBar1.Click += new System.EventHandler(this.dSkinTrackBar1_Click);
            this.dSkinTrackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dSkinTrackBar1_MouseDown);
            this.dSkinTrackBar1.MouseEnter += new System.EventHandler(this.dSkinTrackBar1_MouseEnter);
            this.dSkinTrackBar1.MouseLeave += new System.EventHandler(this.dSkinTrackBar1_MouseLeave);
            this.dSkinTrackBar1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dSkinTrackBar1_MouseMove);
            this.dSkinTrackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dSkinTrackBar1_MouseUp);
            // 
            // nextPlayerButton
            // 
            this.nextPlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.nextPlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.ButtonBorderWidth = 1;
            this.nextPlayerButton.CausesValidation = false;
            this.nextPlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.nextPlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.nextPlayerButton.HoverImage = global::SoldeMex.Properties.Resources.next;
            this.nextPlayerButton.Location = new System.Drawing.Point(140, 80);
            this.nextPlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nextPlayerButton.Name = "nextPlayerButton";
            this.nextPlayerButton.NormalImage = global::SoldeMex.Properties.Resources.下一个;
            this.nextPlayerButton.PressColor = System.Drawing.Color.Empty;
            this.nextPlayerButton.PressedImage = global::SoldeMex.Properties.Resources.next;
            this.nextPlayerButton.Radius = 10;
            this.nextPlayerButton.ShowButtonBorder = true;
            this.nextPlayerButton.Size = new System.Drawing.Size(56, 56);
            this.nextPlayerButton.TabIndex = 0;
            this.nextPlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nextPlayerButton.TextPadding = 0;
            this.nextPlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nextPlayerButton_MouseClick);
            this.nextPlayerButton.MouseEnter += new System.EventHandler(this.nextPlayerButton_MouseEnter);
            this.nextPlayerButton.MouseLeave += new System.EventHandler(this.nextPlayerButton_MouseLeave);
            // 
            // lastPlayerButton
            // 
            this.lastPlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lastPlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.ButtonBorderWidth = 1;
            this.lastPlayerButton.CausesValidation = false;
            this.lastPlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lastPlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.lastPlayerButton.HoverImage = global::SoldeMex.Properties.Resources.last;
            this.lastPlayerButton.Location = new System.Drawing.Point(82, 80);
            this.lastPlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lastPlayerButton.Name = "lastPlayerButton";
            this.lastPlayerButton.NormalImage = global::SoldeMex.Properties.Resources.上一个;
            this.lastPlayerButton.PressColor = System.Drawing.Color.Empty;
            this.lastPlayerButton.PressedImage = global::SoldeMex.Properties.Resources.last;
            this.lastPlayerButton.Radius = 10;
            this.lastPlayerButton.ShowButtonBorder = true;
            this.lastPlayerButton.Size = new System.Drawing.Size(56, 56);
            this.lastPlayerButton.TabIndex = 0;
            this.lastPlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lastPlayerButton.TextPadding = 0;
            this.lastPlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lastPlayerButton_MouseClick);
            this.lastPlayerButton.MouseEnter += new System.EventHandler(this.lastPlayerButton_MouseEnter);
            this.lastPlayerButton.MouseLeave += new System.EventHandler(this.lastPlayerButton_MouseLeave);
            // 
            // allhikPlayerButton
            // 
            this.allhikPlayerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.allhikPlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.allhikPlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.ButtonBorderWidth = 1;
            this.allhikPlayerButton.CausesValidation = false;
            this.allhikPlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.allhikPlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.allhikPlayerButton.HoverImage = global::SoldeMex.Properties.Resources.MaxHover1;
            this.allhikPlayerButton.Location = new System.Drawing.Point(1056, 79);
            this.allhikPlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.allhikPlayerButton.Name = "allhikPlayerButton";
            this.allhikPlayerButton.NormalImage = global::SoldeMex.Properties.Resources.全屏;
            this.allhikPlayerButton.PressColor = System.Drawing.Color.Empty;
            this.allhikPlayerButton.PressedImage = global::SoldeMex.Properties.Resources.MaxHover1;
            this.allhikPlayerButton.Radius = 10;
            this.allhikPlayerButton.ShowButtonBorder = true;
            this.allhikPlayerButton.Size = new System.Drawing.Size(56, 56);
            this.allhikPlayerButton.TabIndex = 0;
            this.allhikPlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.allhikPlayerButton.TextPadding = 0;
            this.allhikPlayerButton.Click += new System.EventHandler(this.allhikPlayerButton_Click);
            this.allhikPlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.allhikPlayerButton_MouseClick);
            this.allhikPlayerButton.MouseLeave += new System.EventHandler(this.allhikPlayerButton_MouseLeave);
            this.allhikPlayerButton.Resize += new System.EventHandler(this.allhikPlayerButton_Resize);
            // 
            // voicePlayerButton
            // 
            this.voicePlayerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.voicePlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.voicePlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.ButtonBorderWidth = 1;
            this.voicePlayerButton.CausesValidation = false;
            this.voicePlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.voicePlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.voicePlayerButton.HoverImage = global::SoldeMex.Properties.Resources.voicehover;
            this.voicePlayerButton.Location = new System.Drawing.Point(997, 79);
            this.voicePlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.voicePlayerButton.Name = "voicePlayerButton";
            this.voicePlayerButton.NormalImage = global::SoldeMex.Properties.Resources.音量;
            this.voicePlayerButton.PressColor = System.Drawing.Color.Empty;
            this.voicePlayerButton.PressedImage = global::SoldeMex.Properties.Resources.voicehover;
            this.voicePlayerButton.Radius = 10;
            this.voicePlayerButton.ShowButtonBorder = true;
            this.voicePlayerButton.Size = new System.Drawing.Size(56, 56);
            this.voicePlayerButton.TabIndex = 0;
            this.voicePlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.voicePlayerButton.TextPadding = 0;
            this.voicePlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.voicePlayerButton_MouseClick);
            this.voicePlayerButton.MouseEnter += new System.EventHandler(this.voicePlayerButton_MouseEnter);
            this.voicePlayerButton.MouseLeave += new System.EventHandler(this.voicePlayerButton_MouseLeave);
            // 
            // beginhikPlayerBtn
            // 
            this.beginhikPlayerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.beginhikPlayerBtn.BaseColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.Borders.RightColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.Borders.TopColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.ButtonBorderWidth = 1;
            this.beginhikPlayerBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.beginhikPlayerBtn.HoverColor = System.Drawing.Color.Empty;
            this.beginhikPlayerBtn.HoverImage = global::SoldeMex.Properties.Resources.begin_norhover;
            this.beginhikPlayerBtn.Location = new System.Drawing.Point(24, 80);
            this.beginhikPlayerBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.beginhikPlayerBtn.Name = "beginhikPlayerBtn";
            this.beginhikPlayerBtn.NormalImage = global::SoldeMex.Properties.Resources.begin_nor;
            this.beginhikPlayerBtn.PressColor = System.Drawing.Color.Empty;
            this.beginhikPlayerBtn.PressedImage = global::SoldeMex.Properties.Resources.begin_norhover;
            this.beginhikPlayerBtn.Radius = 10;
            this.beginhikPlayerBtn.ShowButtonBorder = true;
            this.beginhikPlayerBtn.Size = new System.Drawing.Size(56, 56);
            this.beginhikPlayerBtn.TabIndex = 0;
            this.beginhikPlayerBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.beginhikPlayerBtn.TextPadding = 0;
            this.beginhikPlayerBtn.Click += new System.EventHandler(this.beginhikPlayerBtn_Click);
            this.beginhikPlayerBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.beginhikPlayerBtn_MouseClick);
            this.beginhikPlayerBtn.MouseEnter += new System.EventHandler(this.beginhikPlayerBtn_MouseEnter);
            this.beginhikPlayerBtn.MouseLeave += new System.EventHandler(this.beginhikPlayerBtn_MouseLeave);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.dorderixVoiceProgress1);
            this.panel5.Location = new System.Drawing.Point(967, 270);
            this.panel5.Name = "panel5";
            this.panel5.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel5.RightBottom")));
            this.panel5.Size = new System.Drawing.Size(45, 152);
            this.panel5.TabIndex = 3;
            this.panel5.Text = "dSkinPanel1";
            this.panel5.Visible = false;
            // 
            // dorderixVoiceProgress1
            // 
            this.dorderixVoiceProgress1.BackgroundImage = global::SoldeMex.Properties.Resources.voiceback;
            this.dorderixVoiceProgress1.DUIControls.Add(this.voicetext);
            this.dorderixVoiceProgress1.InnerPadding = 20;
            this.dorderixVoiceProgress1.IsEllipsePointButton = false;
            this.dorderixVoiceProgress1.Location = new System.Drawing.Point(2, 0);
            this.dorderixVoiceProgress1.MainLineBorderColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.MainLineBorderWidth = 1;
            this.dorderixVoiceProgress1.MainLineBrushDown = null;
            this.dorderixVoiceProgress1.MainLineBrushUp = null;
            this.dorderixVoiceProgress1.MainLineColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.dorderixVoiceProgress1.MainLineColorUp = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.dorderixVoiceProgress1.MainLineWidth = 2;
            this.dorderixVoiceProgress1.Maximum = 100;
            this.dorderixVoiceProgress1.Minimum = 0;
            this.dorderixVoiceProgress1.Name = "dorderixVoiceProgress1";
            this.dorderixVoiceProgress1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.dorderixVoiceProgress1.PointButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.PointButtonBorderWidth = 1;
            this.dorderixVoiceProgress1.PointButtonHoverColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.PointButtonHoverImage = global::SoldeMex.Properties.Resources.voiceLight;
            this.dorderixVoiceProgress1.PointButtonNormalColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.PointButtonNormalImage = global::SoldeMex.Properties.Resources.voiceLight;
            this.dorderixVoiceProgress1.PointButtonPressColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.PointButtonPressImage = global::SoldeMex.Properties.Resources.voiceLight;
            this.dorderixVoiceProgress1.PointButtonSize = new System.Drawing.Size(40, 40);
            this.dorderixVoiceProgress1.Size = new System.Drawing.Size(41, 150);
            this.dorderixVoiceProgress1.TabIndex = 0;
            this.dorderixVoiceProgress1.Text = "dSkinTrackBar2";
            this.dorderixVoiceProgress1.Value = 0;
            this.dorderixVoiceProgress1.ValueChanged += new System.EventHandler(this.dorderixVoiceProgress1_ValueChanged);
            this.dorderixVoiceProgress1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixVoiceProgress1_MouseDown);
            // 
            // voicetext
            // 
            this.voicetext.AutoSize = true;
            this.voicetext.DesignModeCanResize = false;
            this.voicetext.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.voicetext.ForeColor = System.Drawing.Color.White;
            this.voicetext.Location = new System.Drawing.Point(10, 0);
            this.voicetext.Name = "voicetext";
            this.voicetext.ShowBorder = false;
            this.voicetext.Size = new System.Drawing.Size(22, 21);
            this.voicetext.Text = "55";
            // 
            // Loadinglb
            // 
            this.Loadinglb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Loadinglb.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.Loadinglb.ForeColor = System.Drawing.Color.White;
            this.Loadinglb.Location = new System.Drawing.Point(28, 96);
            this.Loadinglb.Name = "Loadinglb";
            this.Loadinglb.Size = new System.Drawing.Size(101, 24);
            this.Loadinglb.TabIndex = 2;
            this.Loadinglb.Text = "dSkinLabel2";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(411, 231);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 24);
            this.label4.TabIndex = 6;
            this.label4.Text = "dSkinLabel2";
            this.label4.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dorderixPlayerButton4
            // 
            this.dorderixPlayerButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixPlayerButton4.BaseColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.ButtonBorderWidth = 1;
            this.dorderixPlayerButton4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dorderixPlayerButton4.HoverColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton4.HoverImage = global::SoldeMex.Properties.Resources.NoVideo;
            this.dorderixPlayerButton4.Location = new System.Drawing.Point(707, 98);
            this.dorderixPlayerButton4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPlayerButton4.Name = "dorderixPlayerButton4";
            this.dorderixPlayerButton4.NormalImage = global::SoldeMex.Properties.Resources.NoVideo;
            this.dorderixPlayerButton4.PressColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton4.PressedImage = global::SoldeMex.Properties.Resources.NoVideo;
            this.dorderixPlayerButton4.Radius = 10;
            this.dorderixPlayerButton4.ShowButtonBorder = true;
            this.dorderixPlayerButton4.Size = new System.Drawing.Size(218, 150);
            this.dorderixPlayerButton4.TabIndex = 0;
            this.dorderixPlayerButton4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dorderixPlayerButton4.TextPadding = 0;
            this.dorderixPlayerButton4.Visible = false;
            this.dorderixPlayerButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton4_MouseDown);
            this.dorderixPlayerButton4.MouseEnter += new System.EventHandler(this.dorderixPlayerButton4_MouseEnter);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(855, 289);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 24);
            this.label2.TabIndex = 7;
            this.label2.Text = "dSkinLabel1";
            this.label2.Visible = false;
            // 
            // dorderixPlayerButton3
            // 
            this.dorderixPlayerButton3.BackgroundImage = global::SoldeMex.Properties.Resources.pausebt;
            this.dorderixPlayerButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixPlayerButton3.BaseColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.ButtonBorderWidth = 1;
            this.dorderixPlayerButton3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dorderixPlayerButton3.HoverColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton3.HoverImage = null;
            this.dorderixPlayerButton3.Location = new System.Drawing.Point(563, 242);
            this.dorderixPlayerButton3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPlayerButton3.Name = "dorderixPlayerButton3";
            this.dorderixPlayerButton3.NormalImage = null;
            this.dorderixPlayerButton3.PressColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton3.PressedImage = null;
            this.dorderixPlayerButton3.Radius = 10;
            this.dorderixPlayerButton3.ShowButtonBorder = true;
            this.dorderixPlayerButton3.Size = new System.Drawing.Size(80, 80);
            this.dorderixPlayerButton3.TabIndex = 0;
            this.dorderixPlayerButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dorderixPlayerButton3.TextPadding = 0;
            this.dorderixPlayerButton3.Visible = false;
            this.dorderixPlayerButton3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton3_MouseClick);
            this.dorderixPlayerButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton3_MouseDown);
            this.dorderixPlayerButton3.MouseEnter += new System.EventHandler(this.dorderixPlayerButton3_MouseEnter);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label5.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(542, 233);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(2, 19);
            this.label5.TabIndex = 6;
            this.label5.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::SoldeMex.Properties.Resources.PlayMeng;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.closePlayerButton);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.nanelb);
            this.panel2.Controls.Add(this.maxPlayerButton);
            this.panel2.Controls.Add(this.dorderixPlayerButton1);
            this.panel2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel2.RightBottom")));
            this.panel2.Size = new System.Drawing.Size(1125, 100);
            this.panel2.TabIndex = 8;
            this.panel2.Text = "dSkinPanel1";
            this.panel2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDoubleClick);
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            this.panel2.MouseEnter += new System.EventHandler(this.panel2_MouseEnter);
            this.panel2.MouseLeave += new System.EventHandler(this.panel2_MouseLeave);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseMove);
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseUp);
            // 
            // closePlayerButton
            // 
            this.closePlayerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closePlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.closePlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.ButtonBorderWidth = 1;
            this.closePlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.closePlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.closePlayerButton.HoverImage = global::SoldeMex.Properties.Resources.delhover_2x__2_;
            this.closePlayerButton.Location = new System.Drawing.Point(1069, 15);
            this.closePlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.closePlayerButton.Name = "closePlayerButton";
            this.closePlayerButton.NormalImage = global::SoldeMex.Properties.Resources.close1;
            this.closePlayerButton.PressColor = System.Drawing.Color.Empty;
            this.closePlayerButton.PressedImage = global::SoldeMex.Properties.Resources.delhover_2x__2_;
            this.closePlayerButton.Radius = 10;
            this.closePlayerButton.ShowButtonBorder = true;
            this.closePlayerButton.Size = new System.Drawing.Size(30, 30);
            this.closePlayerButton.TabIndex = 0;
            this.closePlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.closePlayerButton.TextPadding = 0;
            this.closePlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.closePlayerButton_MouseClick);
            this.closePlayerButton.MouseEnter += new System.EventHandler(this.closePlayerButton_MouseEnter);
            this.closePlayerButton.MouseLeave += new System.EventHandler(this.closePlayerButton_MouseLeave);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(482, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 28);
            this.label1.TabIndex = 7;
            this.label1.Text = "dSkinLabel1";
            this.label1.Visible = false;
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            // 
            // nanelb
            // 
            this.nanelb.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F);
            this.nanelb.ForeColor = System.Drawing.Color.White;
            this.nanelb.Location = new System.Drawing.Point(18, 21);
            this.nanelb.Name = "nanelb";
            this.nanelb.Size = new System.Drawing.Size(120, 28);
            this.nanelb.TabIndex = 7;
            this.nanelb.Text = "dSkinLabel1";
            this.nanelb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nanelb_MouseDown);
            this.nanelb.MouseEnter += new System.EventHandler(this.nanelb_MouseEnter);
            this.nanelb.MouseLeave += new System.EventHandler(this.nanelb_MouseLeave);
            // 
            // maxPlayerButton
            // 
            this.maxPlayerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxPlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.maxPlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.ButtonBorderWidth = 1;
            this.maxPlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.maxPlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.maxPlayerButton.HoverImage = global::SoldeMex.Properties.Resources.MaxHover;
            this.maxPlayerButton.Location = new System.Drawing.Point(1018, 15);
            this.maxPlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maxPlayerButton.Name = "maxPlayerButton";
            this.maxPlayerButton.NormalImage = global::SoldeMex.Properties.Resources.Max;
            this.maxPlayerButton.PressColor = System.Drawing.Color.Empty;
            this.maxPlayerButton.PressedImage = global::SoldeMex.Properties.Resources.MaxHover;
            this.maxPlayerButton.Radius = 10;
            this.maxPlayerButton.ShowButtonBorder = true;
            this.maxPlayerButton.Size = new System.Drawing.Size(30, 30);
            this.maxPlayerButton.TabIndex = 0;
            this.maxPlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.maxPlayerButton.TextPadding = 0;
            this.maxPlayerButton.Click += new System.EventHandler(this.maxPlayerButton_Click);
            this.maxPlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.maxPlayerButton_MouseClick);
            this.maxPlayerButton.MouseEnter += new System.EventHandler(this.maxPlayerButton_MouseEnter);
            this.maxPlayerButton.MouseLeave += new System.EventHandler(this.maxPlayerButton_MouseLeave);
            // 
            // dorderixPlayerButton1
            // 
            this.dorderixPlayerButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorderixPlayerButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixPlayerButton1.BaseColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.ButtonBorderWidth = 1;
            this.dorderixPlayerButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dorderixPlayerButton1.HoverColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton1.HoverImage = global::SoldeMex.Properties.Resources.minhover;
            this.dorderixPlayerButton1.Location = new System.Drawing.Point(967, 15);
            this.dorderixPlayerButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPlayerButton1.Name = "dorderixPlayerButton1";
            this.dorderixPlayerButton1.NormalImage = global::SoldeMex.Properties.Resources.Min;
            this.dorderixPlayerButton1.PressColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton1.PressedImage = global::SoldeMex.Properties.Resources.minihorver;
            this.dorderixPlayerButton1.Radius = 10;
            this.dorderixPlayerButton1.ShowButtonBorder = true;
            this.dorderixPlayerButton1.Size = new System.Drawing.Size(30, 30);
            this.dorderixPlayerButton1.TabIndex = 0;
            this.dorderixPlayerButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dorderixPlayerButton1.TextPadding = 0;
            this.dorderixPlayerButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton1_MouseClick);
            this.dorderixPlayerButton1.MouseEnter += new System.EventHandler(this.dorderixPlayerButton1_MouseEnter);
            this.dorderixPlayerButton1.MouseLeave += new System.EventHandler(this.dorderixPlayerButton1_MouseLeave);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = global::SoldeMex.Properties.Resources.videoaction;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel3.Controls.Add(this.Loadinglb);
            this.panel3.Location = new System.Drawing.Point(0, 492);
            this.panel3.Name = "panel3";
            this.panel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel3.RightBottom")));
            this.panel3.Size = new System.Drawing.Size(1125, 140);
            this.panel3.TabIndex = 9;
            this.panel3.Text = "dSkinPanel1";
            this.panel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseDown);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 10;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 10;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // TransForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CaptionColor = System.Drawing.Color.Transparent;
            this.CaptionFont = new System.Drawing.Font("Microsoft YaHei", 14.25F);
            this.CaptionHeight = 4;
            this.CaptionOffset = new System.Drawing.Point(15, 18);
            this.CaptionShowMode = DSkin.TextShowModes.Text;
            this.ClientSize = new System.Drawing.Size(1125, 632);
            this.CloseBox.HoverBackColor = System.Drawing.Color.Transparent;
            this.CloseBox.ImageSize = new System.Drawing.Size(30, 30);
            this.CloseBox.PressBackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dorderixPlayerButton4);
            this.Controls.Add(this.dorderixPlayerButton3);
            this.Controls.Add(this.dorderixPlayerButton2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label3);
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.EnabledDWM = true;
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HaloColor = System.Drawing.Color.Transparent;
            this.HaloSize = 0;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaxBox.HoverBackColor = System.Drawing.Color.Transparent;
            this.MaxBox.PressBackColor = System.Drawing.Color.Transparent;
            this.MinBox.HoverBackColor = System.Drawing.Color.Transparent;
            this.MinBox.PressBackColor = System.Drawing.Color.Transparent;
            this.MinimumSize = new System.Drawing.Size(625, 500);
            this.Name = "TransForm";
            this.NormalBox.HoverBackColor = System.Drawing.Color.Transparent;
            this.NormalBox.PressBackColor = System.Drawing.Color.Transparent;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.SystemButtonsGap = 21;
            this.SystemButtonsOffset = new System.Drawing.Point(26, 15);
            this.Text = "7777.jpg";
            this.SystemButtonMouseClick += new System.EventHandler<DSkin.Forms.SystemButtonMouseClickEventArgs>(this.TransForm_SystemButtonMouseClick);
            this.MaximumSizeChanged += new System.EventHandler(this.TransForm_MaximumSizeChanged);
            this.Activated += new System.EventHandler(this.TransForm_Activated);
            this.ResizeBegin += new System.EventHandler(this.TransForm_ResizeBegin);
            this.SizeChanged += new System.EventHandler(this.TransForm_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TransForm_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransForm_MouseDown);
            this.MouseEnter += new System.EventHandler(this.TransForm_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.TransForm_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransForm_MouseMove);
            this.Move += new System.EventHandler(this.TransForm_Move);
            this.Resize += new System.EventHandler(this.TransForm_Resize);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
