using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SoldeMex.Forms;

namespace SoldeMex
{
    public class MainForm : Forms.MainBaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            FileTransmit.Dispose();
            System.Threading.Thread.Sleep(100);
            WebRequestAPP.HttpUtility.ClearServer();
            ThreadManager.Dispose();
            BehaviorController.Instance().Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.PanelCtrol = new System.Windows.Forms.Panel();
            this.timerView = new System.Windows.Forms.Timer(this.components);
            this.btnAccountSetting = new SoldeMex.DorderixMenuButton();
            this.accountSettingMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feedbackStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelSumCount = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.MiniMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MiniToolStripMenuItem_Usename = new System.Windows.Forms.ToolStripMenuItem();
            this.MiniToolStripMenuItem_DeviceMsg = new System.Windows.Forms.ToolStripMenuItem();
            this.MiniToolStripMenuItem_ShowMain = new System.Windows.Forms.ToolStripMenuItem();
            this.MiniToolStripMenuItem_Changedev = new System.Windows.Forms.ToolStripMenuItem();
            this.MiniToolStripMenuItem_ChangeUser = new System.Windows.Forms.ToolStripMenuItem();
            this.MiniToolStripMenuItem_ParamSet = new System.Windows.Forms.ToolStripMenuItem();
            this.MiniToolStripMenuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.MiniToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.locktoolTip = new System.Windows.Forms.ToolTip(this.components);
            this.LockMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon2 = new System.Windows.Forms.NotifyIcon(this.components);
            this.LockImage = new SoldeMex.DorderixButton();
            this.pictureBoxStatusBar = new System.Windows.Forms.PictureBox();
            this.BtnAutoBackUp = new SoldeMex.DorderixButton();
            this.BtnTransmit = new SoldeMex.DorderixButton();
            this.BtnMySpace = new SoldeMex.DorderixButton();
            this.BtnEnterprisesManagement = new SoldeMex.DorderixButton();
            this.BtnRecycleBin = new SoldeMex.DorderixButton();
            this.BtnSharedSpace = new SoldeMex.DorderixButton();
            this.AccountMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.usernameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowSettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitLoginMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MyShare = new SoldeMex.DorderixButton();
            this.accountSettingMenuStrip.SuspendLayout();
            this.MiniMenuStrip.SuspendLayout();
            this.LockMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusBar)).BeginInit();
            this.AccountMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelCtrol
            // 
            resources.ApplyResources(this.PanelCtrol, "PanelCtrol");
            this.PanelCtrol.BackColor = System.Drawing.Color.Transparent;
            this.PanelCtrol.Name = "PanelCtrol";
            // 
            // timerView
            // 
            this.timerView.Enabled = true;
            this.timerView.Tick += new System.EventHandler(this.OnTimerView);
            // 
            // btnAccountSetting
            // 
            resources.ApplyResources(this.btnAccountSetting, "btnAccountSetting");
            this.btnAccountSetting.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnAccountSetting.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(141)))), ((int)(((byte)(252)))));
            this.btnAccountSetting.ButtonbackImage = null;
            this.btnAccountSetting.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnAccountSetting.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btnAccountSetting.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(141)))), ((int)(((byte)(252)))));
            this.btnAccountSetting.ButtonMouseDownImage = null;
            this.btnAccountSetting.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(141)))), ((int)(((byte)(252)))));
            this.btnAccountSetting.ButtonMouseOverImage = null;
            this.btnAccountSetting.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(140)))), ((int)(((byte)(252)))));
            this.btnAccountSetting.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnAccountSetting.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnAccountSetting.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.btnAccountSetting.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.btnAccountSetting.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btnAccountSetting.ForText = "";
            this.btnAccountSetting.ForTextPosition = new System.Drawing.Point(0, 11);
            this.btnAccountSetting.HasDorpTranigle = true;
            this.btnAccountSetting.Highlight = false;
            this.btnAccountSetting.IsDorp = true;
            this.btnAccountSetting.Name = "btnAccountSetting";
            this.btnAccountSetting.Click += new System.EventHandler(this.OnBtnAccountSettingClick);
            // 
            // accountSettingMenuStrip
            // 
            this.accountSettingMenuStrip.BackColor = System.Drawing.Color.White;
            this.accountSettingMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem,
            this.SetToolStripMenuItem,
            this.feedbackStripMenuItem,
            this.exitStripMenuItem});
            this.accountSettingMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.accountSettingMenuStrip.Name = "AccountSettingMenuStrip";
            this.accountSettingMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.accountSettingMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.accountSettingMenuStrip, "accountSettingMenuStrip");
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            resources.ApplyResources(this.updateToolStripMenuItem, "updateToolStripMenuItem");
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click_1);
            // 
            // SetToolStripMenuItem
            // 
            this.SetToolStripMenuItem.Name = "SetToolStripMenuItem";
            resources.ApplyResources(this.SetToolStripMenuItem, "SetToolStripMenuItem");
            this.SetToolStripMenuItem.Click += new System.EventHandler(this.SetToolStripMenuItem_Click_1);
            // 
            // feedbackStripMenuItem
            // 
            this.feedbackStripMenuItem.Name = "feedbackStripMenuItem";
            resources.ApplyResources(this.feedbackStripMenuItem, "feedbackStripMenuItem");
            this.feedbackStripMenuItem.Click += new System.EventHandler(this.feedbackStripMenuItem_Click);
            // 
            // exitStripMenuItem
            // 
            this.exitStripMenuItem.Name = "exitStripMenuItem";
            resources.ApplyResources(this.exitStripMenuItem, "exitStripMenuItem");
            this.exitStripMenuItem.Click += new System.EventHandler(this.exitStripMenuItem_Click_1);
            // 
            // labelSumCount
            // 
            resources.ApplyResources(this.labelSumCount, "labelSumCount");
            this.labelSumCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelSumCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.labelSumCount.Name = "labelSumCount";
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // MiniMenuStrip
            // 
            this.MiniMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MiniToolStripMenuItem_Usename,
            this.MiniToolStripMenuItem_DeviceMsg,
            this.MiniToolStripMenuItem_ShowMain,
            this.MiniToolStripMenuItem_Changedev,
            this.MiniToolStripMenuItem_ChangeUser,
            this.MiniToolStripMenuItem_ParamSet,
            this.MiniToolStripMenuItem_About,
            this.MiniToolStripMenuItem_Exit});
            this.MiniMenuStrip.Name = "MiniMenuStrip";
            resources.ApplyResources(this.MiniMenuStrip, "MiniMenuStrip");
            // 
            // MiniToolStripMenuItem_Usename
            // 
            this.MiniToolStripMenuItem_Usename.Name = "MiniToolStripMenuItem_Usename";
            resources.ApplyResources(this.MiniToolStripMenuItem_Usename, "MiniToolStripMenuItem_Usename");
            // 
            // MiniToolStripMenuItem_DeviceMsg
            // 
            this.MiniToolStripMenuItem_DeviceMsg.Name = "MiniToolStripMenuItem_DeviceMsg";
            resources.ApplyResources(this.MiniToolStripMenuItem_DeviceMsg, "MiniToolStripMenuItem_DeviceMsg");
            this.MiniToolStripMenuItem_DeviceMsg.Click += new System.EventHandler(this.MiniToolStripMenuItem_DeviceMsg_Click);
            // 
            // MiniToolStripMenuItem_ShowMain
            // 
            this.MiniToolStripMenuItem_ShowMain.Name = "MiniToolStripMenuItem_ShowMain";
            resources.ApplyResources(this.MiniToolStripMenuItem_ShowMain, "MiniToolStripMenuItem_ShowMain");
            this.MiniToolStripMenuItem_ShowMain.Click += new System.EventHandler(this.MiniToolStripMenuItem_ShowMain_Click);
            // 
            // MiniToolStripMenuItem_Changedev
            // 
            this.MiniToolStripMenuItem_Changedev.Name = "MiniToolStripMenuItem_Changedev";
            resources.ApplyResources(this.MiniToolStripMenuItem_Changedev, "MiniToolStripMenuItem_Changedev");
            this.MiniToolStripMenuItem_Changedev.Click += new System.EventHandler(this.MiniToolStripMenuItem_Changedev_Click);
            // 
            // MiniToolStripMenuItem_ChangeUser
            // 
            this.MiniToolStripMenuItem_ChangeUser.Name = "MiniToolStripMenuItem_ChangeUser";
            resources.ApplyResources(this.MiniToolStripMenuItem_ChangeUser, "MiniToolStripMenuItem_ChangeUser");
            this.MiniToolStripMenuItem_ChangeUser.Click += new System.EventHandler(this.MiniToolStripMenuItem_ChangeUser_Click);
            // 
            // MiniToolStripMenuItem_ParamSet
            // 
            this.MiniToolStripMenuItem_ParamSet.Name = "MiniToolStripMenuItem_ParamSet";
            resources.ApplyResources(this.MiniToolStripMenuItem_ParamSet, "MiniToolStripMenuItem_ParamSet");
            this.MiniToolStripMenuItem_ParamSet.Click += new System.EventHandler(this.MiniToolStripMenuItem_ParamSet_Click);
            // 
            // MiniToolStripMenuItem_About
            // 
            this.MiniToolStripMenuItem_About.Name = "MiniToolStripMenuItem_About";
            resources.ApplyResources(this.MiniToolStripMenuItem_About, "MiniToolStripMenuItem_About");
            this.MiniToolStripMenuItem_About.Click += new System.EventHandler(this.MiniToolStripMenuItem_About_Click);
            // 
            // MiniToolStripMenuItem_Exit
            // 
            this.MiniToolStripMenuItem_Exit.Name = "MiniToolStripMenuItem_Exit";
            resources.ApplyResources(this.MiniToolStripMenuItem_Exit, "MiniToolStripMenuItem_Exit");
            this.MiniToolStripMenuItem_Exit.Click += new System.EventHandler(this.MiniToolStripMenuItem_Exit_Click);
            // 
            // LockMenuStrip
            // 
            this.LockMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.LockMenuStrip.Name = "LockMenuStrip";
            resources.ApplyResources(this.LockMenuStrip, "LockMenuStrip");
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // notifyIcon2
            // 
            resources.ApplyResources(this.notifyIcon2, "notifyIcon2");
            this.notifyIcon2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon2_MouseClick);
            // 
            // LockImage
            // 
            resources.ApplyResources(this.LockImage, "LockImage");
            this.LockImage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LockImage.BorderBackColor = System.Drawing.Color.White;
            this.LockImage.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.LockImage.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.LockImage.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.LockImage.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.LockImage.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.LockImage.ButtonBackColor = System.Drawing.Color.White;
            this.LockImage.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.LockImage.ButtonbackImage = global::SoldeMex.Properties.Resources.Lock;
            this.LockImage.ButtonImageSize = new System.Drawing.Size(22, 22);
            this.LockImage.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.LockImage.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.LockImage.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.LockImage.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.Lock;
            this.LockImage.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.LockImage.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.LockImage.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.Lock;
            this.LockImage.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.LockImage.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.LockImage.EnableBorderColor = System.Drawing.Color.White;
            this.LockImage.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.LockImage.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.LockImage.EnableImage = null;
            this.LockImage.ForBackColor = System.Drawing.Color.White;
            this.LockImage.ForMouseDownBackColor = System.Drawing.Color.White;
            this.LockImage.ForMouseOverBackColor = System.Drawing.Color.White;
            this.LockImage.ForText = null;
            this.LockImage.ForTextend = null;
            this.LockImage.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.LockImage.ForTextPosition = new System.Drawing.Point(11, 11);
            this.LockImage.HasBorder = false;
            this.LockImage.Highlight = false;
            this.LockImage.IsChangingColor = false;
            this.LockImage.IsLeft = false;
            this.LockImage.IsRoundRect = false;
            this.LockImage.Name = "LockImage";
            this.LockImage.Radius = 2;
            this.LockImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LockImage_MouseClick);
            this.LockImage.MouseLeave += new System.EventHandler(this.LockImage_MouseLeave);
            this.LockImage.MouseHover += new System.EventHandler(this.LockImage_MouseHover);
            // 
            // pictureBoxStatusBar
            // 
            resources.ApplyResources(this.pictureBoxStatusBar, "pictureBoxStatusBar");
            this.pictureBoxStatusBar.Name = "pictureBoxStatusBar";
            this.pictureBoxStatusBar.TabStop = false;
            // 
            // BtnAutoBackUp
            // 
            resources.ApplyResources(this.BtnAutoBackUp, "BtnAutoBackUp");
            this.BtnAutoBackUp.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnAutoBackUp.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnAutoBackUp.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnAutoBackUp.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnAutoBackUp.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnAutoBackUp.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnAutoBackUp.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnAutoBackUp.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.BtnAutoBackUp.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnAutoBackUp.ButtonbackImage = global::SoldeMex.Properties.Resources.backup_def1;
            this.BtnAutoBackUp.ButtonImagePosition = new System.Drawing.Point(6, 12);
            this.BtnAutoBackUp.ButtonImageSize = new System.Drawing.Size(20, 20);
            this.BtnAutoBackUp.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnAutoBackUp.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnAutoBackUp.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.backup_che;
            this.BtnAutoBackUp.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnAutoBackUp.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnAutoBackUp.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.backup_che;
            this.BtnAutoBackUp.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnAutoBackUp.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnAutoBackUp.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnAutoBackUp.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnAutoBackUp.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnAutoBackUp.EnableImage = null;
            this.BtnAutoBackUp.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.BtnAutoBackUp.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnAutoBackUp.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnAutoBackUp.ForText = "自动备份";
            this.BtnAutoBackUp.ForTextend = null;
            this.BtnAutoBackUp.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnAutoBackUp.ForTextPosition = new System.Drawing.Point(25, 11);
            this.BtnAutoBackUp.HasBorder = false;
            this.BtnAutoBackUp.Highlight = false;
            this.BtnAutoBackUp.IsChangingColor = false;
            this.BtnAutoBackUp.IsLeft = false;
            this.BtnAutoBackUp.IsRoundRect = false;
            this.BtnAutoBackUp.Name = "BtnAutoBackUp";
            this.BtnAutoBackUp.Radius = 3;
            this.BtnAutoBackUp.Click += new System.EventHandler(this.OnBtnAutoBackUpClick);
            // 
            // BtnTransmit
            // 
            this.BtnTransmit.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnTransmit.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnTransmit.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnTransmit.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnTransmit.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnTransmit.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnTransmit.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnTransmit.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.BtnTransmit.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnTransmit.ButtonbackImage = global::SoldeMex.Properties.Resources.tran_def;
            this.BtnTransmit.ButtonImagePosition = new System.Drawing.Point(6, 13);
            this.BtnTransmit.ButtonImageSize = new System.Drawing.Size(20, 20);
            this.BtnTransmit.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnTransmit.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnTransmit.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.tran_che;
            this.BtnTransmit.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnTransmit.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnTransmit.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.tran_che;
            this.BtnTransmit.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnTransmit.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnTransmit.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnTransmit.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnTransmit.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnTransmit.EnableImage = global::SoldeMex.Properties.Resources.tran_def;
            resources.ApplyResources(this.BtnTransmit, "BtnTransmit");
            this.BtnTransmit.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.BtnTransmit.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnTransmit.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnTransmit.ForText = "传输列表";
            this.BtnTransmit.ForTextend = null;
            this.BtnTransmit.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnTransmit.ForTextPosition = new System.Drawing.Point(25, 11);
            this.BtnTransmit.HasBorder = false;
            this.BtnTransmit.Highlight = false;
            this.BtnTransmit.IsChangingColor = false;
            this.BtnTransmit.IsLeft = false;
            this.BtnTransmit.IsRoundRect = false;
            this.BtnTransmit.Name = "BtnTransmit";
            this.BtnTransmit.Radius = 3;
            this.BtnTransmit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBtnTransmitListDown);
            // 
            // BtnMySpace
            // 
            this.BtnMySpace.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnMySpace.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnMySpace.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnMySpace.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnMySpace.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnMySpace.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnMySpace.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnMySpace.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.BtnMySpace.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnMySpace.ButtonbackImage = global::SoldeMex.Properties.Resources.my_def;
            this.BtnMySpace.ButtonImagePosition = new System.Drawing.Point(6, 14);
            this.BtnMySpace.ButtonImageSize = new System.Drawing.Size(20, 20);
            this.BtnMySpace.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnMySpace.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnMySpace.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.my_che;
            this.BtnMySpace.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnMySpace.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnMySpace.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.my_che;
            this.BtnMySpace.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnMySpace.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnMySpace.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnMySpace.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnMySpace.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnMySpace.EnableImage = global::SoldeMex.Properties.Resources.空间;
            resources.ApplyResources(this.BtnMySpace, "BtnMySpace");
            this.BtnMySpace.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.BtnMySpace.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnMySpace.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnMySpace.ForText = "我的空间";
            this.BtnMySpace.ForTextend = null;
            this.BtnMySpace.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnMySpace.ForTextPosition = new System.Drawing.Point(25, 11);
            this.BtnMySpace.HasBorder = false;
            this.BtnMySpace.Highlight = false;
            this.BtnMySpace.IsChangingColor = false;
            this.BtnMySpace.IsLeft = false;
            this.BtnMySpace.IsRoundRect = false;
            this.BtnMySpace.Name = "BtnMySpace";
            this.BtnMySpace.Radius = 3;
            this.BtnMySpace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBtnMySpaceDown);
            // 
            // BtnEnterprisesManagement
            // 
            this.BtnEnterprisesManagement.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnEnterprisesManagement.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnEnterprisesManagement.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnEnterprisesManagement.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnEnterprisesManagement.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnEnterprisesManagement.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnEnterprisesManagement.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnEnterprisesManagement.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(253)))));
            this.BtnEnterprisesManagement.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnEnterprisesManagement.ButtonbackImage = global::SoldeMex.Properties.Resources.cg_manage;
            this.BtnEnterprisesManagement.ButtonImagePosition = new System.Drawing.Point(14, 8);
            this.BtnEnterprisesManagement.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.BtnEnterprisesManagement.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(119)))), ((int)(((byte)(203)))));
            this.BtnEnterprisesManagement.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnEnterprisesManagement.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.cg_manage;
            this.BtnEnterprisesManagement.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(240)))), ((int)(((byte)(253)))));
            this.BtnEnterprisesManagement.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnEnterprisesManagement.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.cg_manage;
            this.BtnEnterprisesManagement.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnEnterprisesManagement.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnEnterprisesManagement.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnEnterprisesManagement.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnEnterprisesManagement.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnEnterprisesManagement.EnableImage = null;
            resources.ApplyResources(this.BtnEnterprisesManagement, "BtnEnterprisesManagement");
            this.BtnEnterprisesManagement.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(168)))), ((int)(((byte)(172)))));
            this.BtnEnterprisesManagement.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(154)))), ((int)(((byte)(186)))));
            this.BtnEnterprisesManagement.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(119)))), ((int)(((byte)(203)))));
            this.BtnEnterprisesManagement.ForText = "企业管理";
            this.BtnEnterprisesManagement.ForTextend = null;
            this.BtnEnterprisesManagement.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnEnterprisesManagement.ForTextPosition = new System.Drawing.Point(40, 15);
            this.BtnEnterprisesManagement.HasBorder = false;
            this.BtnEnterprisesManagement.Highlight = false;
            this.BtnEnterprisesManagement.IsChangingColor = false;
            this.BtnEnterprisesManagement.IsLeft = false;
            this.BtnEnterprisesManagement.IsRoundRect = false;
            this.BtnEnterprisesManagement.Name = "BtnEnterprisesManagement";
            this.BtnEnterprisesManagement.Radius = 3;
            // 
            // BtnRecycleBin
            // 
            this.BtnRecycleBin.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnRecycleBin.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnRecycleBin.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnRecycleBin.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnRecycleBin.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnRecycleBin.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnRecycleBin.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnRecycleBin.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.BtnRecycleBin.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnRecycleBin.ButtonbackImage = global::SoldeMex.Properties.Resources.删除1;
            this.BtnRecycleBin.ButtonImagePosition = new System.Drawing.Point(8, 15);
            this.BtnRecycleBin.ButtonImageSize = new System.Drawing.Size(16, 16);
            this.BtnRecycleBin.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnRecycleBin.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnRecycleBin.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.删除_1_;
            this.BtnRecycleBin.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnRecycleBin.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnRecycleBin.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.删除_1_1;
            this.BtnRecycleBin.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnRecycleBin.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnRecycleBin.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnRecycleBin.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnRecycleBin.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnRecycleBin.EnableImage = null;
            resources.ApplyResources(this.BtnRecycleBin, "BtnRecycleBin");
            this.BtnRecycleBin.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.BtnRecycleBin.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnRecycleBin.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnRecycleBin.ForText = "回收站";
            this.BtnRecycleBin.ForTextend = null;
            this.BtnRecycleBin.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnRecycleBin.ForTextPosition = new System.Drawing.Point(25, 11);
            this.BtnRecycleBin.HasBorder = false;
            this.BtnRecycleBin.Highlight = false;
            this.BtnRecycleBin.IsChangingColor = false;
            this.BtnRecycleBin.IsLeft = false;
            this.BtnRecycleBin.IsRoundRect = false;
            this.BtnRecycleBin.Name = "BtnRecycleBin";
            this.BtnRecycleBin.Radius = 3;
            this.BtnRecycleBin.Click += new System.EventHandler(this.BtnRecycleBin_Load);
            // 
            // BtnSharedSpace
            // 
            this.BtnSharedSpace.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnSharedSpace.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnSharedSpace.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnSharedSpace.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnSharedSpace.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnSharedSpace.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnSharedSpace.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnSharedSpace.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.BtnSharedSpace.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnSharedSpace.ButtonbackImage = global::SoldeMex.Properties.Resources.share_def2;
            this.BtnSharedSpace.ButtonImagePosition = new System.Drawing.Point(6, 14);
            this.BtnSharedSpace.ButtonImageSize = new System.Drawing.Size(20, 20);
            this.BtnSharedSpace.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnSharedSpace.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnSharedSpace.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.share_che1;
            this.BtnSharedSpace.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.BtnSharedSpace.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnSharedSpace.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.share_che2;
            this.BtnSharedSpace.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnSharedSpace.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnSharedSpace.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnSharedSpace.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnSharedSpace.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnSharedSpace.EnableImage = global::SoldeMex.Properties.Resources.share_def1;
            resources.ApplyResources(this.BtnSharedSpace, "BtnSharedSpace");
            this.BtnSharedSpace.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.BtnSharedSpace.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnSharedSpace.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnSharedSpace.ForText = "共享空间";
            this.BtnSharedSpace.ForTextend = null;
            this.BtnSharedSpace.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnSharedSpace.ForTextPosition = new System.Drawing.Point(25, 11);
            this.BtnSharedSpace.HasBorder = false;
            this.BtnSharedSpace.Highlight = false;
            this.BtnSharedSpace.IsChangingColor = false;
            this.BtnSharedSpace.IsLeft = false;
            this.BtnSharedSpace.IsRoundRect = false;
            this.BtnSharedSpace.Name = "BtnSharedSpace";
            this.BtnSharedSpace.Radius = 3;
            this.BtnSharedSpace.Click += new System.EventHandler(this.OnBtnSharedSpaceClick);
            // 
            // AccountMenuStrip
            // 
            this.AccountMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usernameItem,
            this.showMainMenuItem,
            this.ShowSettingMenuItem,
            this.lockMenuItem,
            this.exitLoginMenuItem,
            this.ExitMenuItem});
            this.AccountMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.AccountMenuStrip, "AccountMenuStrip");
            // 
            // usernameItem
            // 
            this.usernameItem.Name = "usernameItem";
            resources.ApplyResources(this.usernameItem, "usernameItem");
            // 
            // showMainMenuItem
            // 
            this.showMainMenuItem.Name = "showMainMenuItem";
            resources.ApplyResources(this.showMainMenuItem, "showMainMenuItem");
            this.showMainMenuItem.Click += new System.EventHandler(this.showMainMenuItem_Click);
            // 
            // ShowSettingMenuItem
            // 
            this.ShowSettingMenuItem.Name = "ShowSettingMenuItem";
            resources.ApplyResources(this.ShowSettingMenuItem, "ShowSettingMenuItem");
            this.ShowSettingMenuItem.Click += new System.EventHandler(this.ShowSettingMenuItem_Click);
            // 
            // lockMenuItem
            // 
            this.lockMenuItem.Name = "lockMenuItem";
            resources.ApplyResources(this.lockMenuItem, "lockMenuItem");
            this.lockMenuItem.Click += new System.EventHandler(this.lockMenuItem_Click);
            // 
            // exitLoginMenuItem
            // 
            this.exitLoginMenuItem.Name = "exitLoginMenuItem";
            resources.ApplyResources(this.exitLoginMenuItem, "exitLoginMenuItem");
            this.exitLoginMenuItem.Click += new System.EventHandler(this.exitLoginMenuItem_Click);
            // 
            // ExitMenuItem
            // 
            this.ExitMenuItem.Name = "ExitMenuItem";
            resources.ApplyResources(this.ExitMenuItem, "ExitMenuItem");
            this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // MyShare
            // 
            this.MyShare.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.MyShare.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.MyShare.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.MyShare.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.MyShare.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.MyShare.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.MyShare.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.MyShare.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.MyShare.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.MyShare.ButtonbackImage = global::SoldeMex.Properties.Resources.share_normal;
            this.MyShare.ButtonImagePosition = new System.Drawing.Point(6, 14);
            this.MyShare.ButtonImageSize = new System.Drawing.Size(16, 16);
            this.MyShare.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.MyShare.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.MyShare.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.share_move;
            this.MyShare.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.MyShare.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.MyShare.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.share_move;
            this.MyShare.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.MyShare.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.MyShare.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.MyShare.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.MyShare.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.MyShare.EnableImage = global::SoldeMex.Properties.Resources.share_normal;
            resources.ApplyResources(this.MyShare, "MyShare");
            this.MyShare.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.MyShare.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.MyShare.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.MyShare.ForText = "我的分享";
            this.MyShare.ForTextend = null;
            this.MyShare.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.MyShare.ForTextPosition = new System.Drawing.Point(25, 11);
            this.MyShare.HasBorder = false;
            this.MyShare.Highlight = false;
            this.MyShare.IsChangingColor = false;
            this.MyShare.IsLeft = false;
            this.MyShare.IsRoundRect = false;
            this.MyShare.Name = "MyShare";
            this.MyShare.Radius = 3;
            this.MyShare.Click += new System.EventHandler(this.MyShare_Click);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.MyShare);
            this.Controls.Add(this.LockImage);
            this.Controls.Add(this.pictureBoxStatusBar);
            this.Controls.Add(this.labelSumCount);
            this.Controls.Add(this.btnAccountSetting);
            this.Controls.Add(this.BtnAutoBackUp);
            this.Controls.Add(this.BtnTransmit);
            this.Controls.Add(this.PanelCtrol);
            this.Controls.Add(this.BtnMySpace);
            this.Controls.Add(this.BtnEnterprisesManagement);
            this.Controls.Add(this.BtnRecycleBin);
            this.Controls.Add(this.BtnSharedSpace);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnCloseing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.accountSettingMenuStrip.ResumeLayout(false);
            this.MiniMenuStrip.ResumeLayout(false);
            this.LockMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusBar)).EndInit();
            this.AccountMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DorderixButton BtnSharedSpace;
        private DorderixButton BtnRecycleBin;
        private DorderixButton BtnEnterprisesManagement;
        private DorderixButton BtnMySpace;
        private System.Windows.Forms.Panel PanelCtrol;
        private System.Windows.Forms.Timer timerView;
        private DorderixButton BtnTransmit;
        private DorderixButton BtnAutoBackUp;
        private DorderixMenuButton btnAccountSetting;
        private System.Windows.Forms.ContextMenuStrip accountSettingMenuStrip;
        private System.Windows.Forms.Label labelSumCount;
        private System.Windows.Forms.PictureBox pictureBoxStatusBar;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip MiniMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem MiniToolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem MiniToolStripMenuItem_DeviceMsg;
        private System.Windows.Forms.ToolStripMenuItem MiniToolStripMenuItem_Changedev;
        private System.Windows.Forms.ToolStripMenuItem MiniToolStripMenuItem_ChangeUser;
        private System.Windows.Forms.ToolStripMenuItem MiniToolStripMenuItem_About;
        private System.Windows.Forms.ToolStripMenuItem MiniToolStripMenuItem_ParamSet;
        private System.Windows.Forms.ToolStripMenuItem MiniToolStripMenuItem_Usename;
        private System.Windows.Forms.ToolStripMenuItem MiniToolStripMenuItem_ShowMain;
        private System.Windows.Forms.ToolTip locktoolTip;
        private DorderixButton LockImage;
        private System.Windows.Forms.ContextMenuStrip LockMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon2;
        private System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem feedbackStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip AccountMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem usernameItem;
        private System.Windows.Forms.ToolStripMenuItem showMainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ShowSettingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitLoginMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockMenuItem;
        private DorderixButton MyShare;

        private static DialogResult m_result = DialogResult.Cancel;
        private ModifyPasswordForm modifyPasswordForm;
        private DeviceInformationForm deviceInformationForm;
        private List<diskInfo> m_listDisks = new List<diskInfo>();
        private int m_nCurDiskCount = 0;
        

        private MySpaceForm mySpaceForm = new MySpaceForm();
  
        private RecycleSpaceForm recylespaceForm = new RecycleSpaceForm();
 

        private ShareSpaceForm shareSpaceForm = new ShareSpaceForm();
        
        private FileTransmitForm fileTransmitForm = new FileTransmitForm();

        private string m_curParsePath = null;
        private string m_skipFilePath = null;

        private MyshareBindForm mysharebind = new MyshareBindForm();
        private MyShareForm myshareform = new MyShareForm();
        private AutoBackUpForm dorderixAutobackUpForm =new AutoBackUpForm();
        private DorderixSetting hiksetting= new DorderixSetting();
        private LockTipForm myLock = new LockTipForm();

        private UpdateUI backinloginUI;

        private long m_nMainTick = 0;
        private bool m_bUpdateList = false;

        private int backlogintime =55;
        private int messagetimes = 0;

        private ShareLogin share;

        public delegate void ShareLogin(string sessionid);
        public delegate void UpdateUI();

        public MainForm()
        {
            InitializeComponent();
            DataInfoManager.manformhander = this.Handle;
            //改变语言
            ApplyLanResx();
            System.Net.ServicePointManager.DefaultConnectionLimit = 200;
            myLock.UnLockForm += new LockTipForm.EventUnLock(this.OnUnLockForm);
            btnAccountSetting.ForText = DataInfoManager.GetCurrentUserName();
            this.usernameItem.Text = btnAccountSetting.ForText;
            if (DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H90"))
            {
                FileTransmit.settranslimitdown(1);
            }
                FileTransmit.InitConnect();
            NetManageTask.InitManage();
            ThreadManager.StartBaseThread();
            if (!FileTransmit.GetInitautoback())
            {
                FileTransmit.setInitautoback(true);
            }
            timerView.Enabled = false;
            WinBtnClick += new Forms.MainBaseForm.WindowsButtonEventHandle(OnBtnSettingClick);
            m_result = System.Windows.Forms.DialogResult.Cancel;
            fileTransmitForm.EventToParent += new FileTransmitForm.TransEventHandle(this.OnTransFormEvent);
            mySpaceForm.DeleteFile += new MySpaceForm.EventDeleteFile(OnDeleteTransmitFile);
            mySpaceForm.DeleteTranCompleteFile += new MySpaceForm.EventDeleteFile(OnDeleteTranCompleteFile);
            mySpaceForm.DeleteDownloadingFile += new MySpaceForm.EventDeleteFile(OnDeleteDownloadingFile);
            mySpaceForm.SetStatusInfo += new MySpaceForm.EventStatusInfo(OnSetStatusBarText);
            mySpaceForm.SetStatusImage += new MySpaceForm.EventStatusInfo(OnSetStatusBarImage);
            recylespaceForm.SetStatusInfo += new RecycleSpaceForm.EventStatusInfo(OnSetStatusBarText);
            recylespaceForm.SetStatusImage += new RecycleSpaceForm.EventStatusInfo(OnSetStatusBarImage);
            this.myshareform.SetStatusInfo += new MyShareForm.EventStatusInfo(OnSetStatusBarText);
            this.myshareform.SetStatusImage += new MyShareForm.EventStatusInfo(OnSetStatusBarImage);
            this.mysharebind.SetStatusInfo += new MyshareBindForm.EventStatusInfo(OnSetStatusBarText);
            this.mysharebind.SetStatusImage += new MyshareBindForm.EventStatusInfo(OnSetStatusBarImage);
            fileTransmitForm.CancelDownloadFile += new FileTransmitForm.EventCancelFile(OnCancelDownloadFile);
            fileTransmitForm.CancelUploadFile += new FileTransmitForm.EventCancelFile(OnCancelUploadFile);

            this.backinloginUI = new UpdateUI(loginbackinUI);
            Thread sendTotalthread = new Thread(new ThreadStart(NetLog.sendTotal));
            sendTotalthread.IsBackground = true;
            sendTotalthread.Start();
            Thread sendcollapsethread = new Thread(new ThreadStart(ThreadManager.threadsendcollapsetask));
            sendcollapsethread.IsBackground = true;
            sendcollapsethread.Start();

            Thread DownloadFilethread = new Thread(new ThreadStart(UpdateClass.downloadthread));
            DownloadFilethread.IsBackground = true;
            DownloadFilethread.Start();

            Thread getsysthread = new Thread(new ThreadStart(RequestManager.getsysthread));
            getsysthread.IsBackground = true;
            getsysthread.Start();

            SystemInfo.threadcpu();

            Thread deleteupdatefile = new Thread(new ThreadStart(WinApi.deteleupdatepage));
            deleteupdatefile.IsBackground = true;
            deleteupdatefile.Start();
        }

        public void changeLangeage(string strlan)
        {
            ApplyLanResx();
        }

        public void ApplyLanResx()
        {
            ApplyResource();
            hiksetting.ApplyResource();
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL || DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                mySpaceForm.ApplyResource();
            }
            if (fileTransmitForm.Visible)
            {
                fileTransmitForm.ApplyResource();
            }
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
            {
                recylespaceForm.ApplyResource();
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_SHARE)
            {
                myshareform.ApplyResource();
            }

            if (mySpaceForm.m_picForm != null)
            {
                try
                {
                    mySpaceForm.m_picForm.ApplyResource();
                }
                catch
                { }
            }

        }


        //用户名字拉长时 用户名改变
        public void setUserNameLocation()
        {
            try
            {
                SizeF t_size = TextRenderer.MeasureText(btnAccountSetting.ForText,btnAccountSetting.Font);
                btnAccountSetting.Size = new Size((int)t_size.Width + 25, (int)t_size.Height + 5);
                btnAccountSetting.Location = new Point(this.Width - 50 - btnAccountSetting.Size.Width - 5, 5);
            }
            catch (System.Exception ex)
            {
            }
        }


        public void getSessionId(Object sessionid)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传入参数的sharesessionid", false, "business");
            shareResultBack data = RequestManager.SendRegisterlogin("", (string)sessionid, "", "");
            string sessionket = data.sessionid;
            DataInfoManager.shareSessionId = sessionket;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "form_load中获取sharesessionid", false, "business");
            return;
        }
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "进入Form_Load", false, "business");
            if (DataInfoManager.ExistINIFile("Config.INI"))
            {
                string soldemexpath = DataInfoManager.IniReadValue("基本设置", "文件下载地址");
                if (soldemexpath != "")
                {
                    DataInfoManager.SetDownLoadPath(soldemexpath);
                }
            }
            if (!DataInfoManager.isOpen)
            {
                LockImage.Visible = false;
            }
 
            
            //增加判断版本号低于1.28(不包括1.28)去除回收站按钮
            #region 版本小于1.28,去除回收站
            if (DataInfoManager.Getversionwith1_28() == false)
            {
                BtnRecycleBin.Visible = false;
            }
            #endregion
            if (DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H101") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H99") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H200") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("MAGE10") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("MAGE20"))
            {
                DataInfoManager.isHidePath = true;
            }
            else
            {
                DataInfoManager.isHidePath = false;
            }
            if (DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("MAGE10") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("MAGE20"))
            {
                DataInfoManager.isSpacePath = true;
            }
            else
            {
                DataInfoManager.isSpacePath = false;
            }
            //设置用户名所在位置
            setUserNameLocation();
            SadpApi.StopSearch();
            this.Invalidate();
            
            mySpaceForm.Dock = DockStyle.Fill;
            mySpaceForm.TopLevel = false;
            mySpaceForm.FormBorderStyle = FormBorderStyle.None;
            PanelCtrol.Controls.Clear();
            PanelCtrol.Controls.Add(mySpaceForm);
            mySpaceForm.Show();
           

            SetButtonFocusStyle(BtnMySpace);          
            SetButtonBackImage(BtnMySpace, Properties.Resources.my_che);
            SetButtonBackImage(BtnTransmit, Properties.Resources.tran_def);
            SetButtonBackImage(BtnSharedSpace, Properties.Resources.share_def1);
            timerView.Enabled = true;

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "----------GetAllDiskList", false, "business");

            RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
            DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
            mySpaceForm.UpdateFullPath(DataInfoManager.GetCurrentPath());
            recylespaceForm.UpdateFullPath(DataInfoManager.GetCurrentPath());
            mySpaceForm.SetLoadingCircle(true);

            this.notifyIcon1.ContextMenuStrip = this.AccountMenuStrip;
            this.notifyIcon2.ContextMenuStrip = this.LockMenuStrip;

            DataInfoManager.m_bismodifypsw = false;

            //传函数进去 改变语言
            hiksetting.m_commonset.changeLan += new DataInfoManager.changeLanEventHandle(changeLangeage);
            hiksetting.ModifyPwdClick += new EventHandler(OnModifyPwdToolStripMenuClick);
            hiksetting.DeviceInfoClick += new EventHandler(OnDeviceInfoMenuClick);
            hiksetting.CommonSettingClick += new EventHandler(OnCommonSettingMenuClick);
            hiksetting.ChangeAccountClick += new EventHandler(OnChangeAccountMenuClick);
            hiksetting.ChangeDeviceClick += new EventHandler(OnChangeDeviceMenuClick);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int tabsHeight = BtnMySpace.Width;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(242, 244, 255)))
            {
                Rectangle rc = new Rectangle(0, 61, tabsHeight, this.ClientRectangle.Height - 60 - 30 - 1);
                e.Graphics.FillRectangle(brush, rc);
            }

        }

        public void OnBtnSettingClick(object sender,EventArgs e)
        {
            
        }

        private void OnBtnUploadFilesDown(object sender, MouseEventArgs e)
        {
        }

        private void OnBtnMySpaceDown(object sender, MouseEventArgs e)
        {
            DataInfoManager.m_lstCurrFile.Clear();
            DataInfoManager.m_lstCurrVideoFile.Clear();
            DataInfoManager.m_lstCurrPicFile.Clear();
            DataInfoManager.SaveToBuffer();
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            try
            {
                PanelCtrol.Controls.Clear();
                PanelCtrol.Controls.Add(mySpaceForm);
            }
            catch
            { 
            }
            mySpaceForm.Show();
            mySpaceForm.SetLastButtonEnable(DataInfoManager.m_bmyspaceLastBtnEnable);
            mySpaceForm.SetNextButtonEnable(DataInfoManager.m_bmyspaceNextBtnEnable);

            if (DataInfoManager.IsHomePage())
            {
                mySpaceForm.SetDiskList();
                DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
                mySpaceForm.ClearFileList();
                if (DataInfoManager.GetDeviceDiskInfoList().Count > 0)
                {
                    mySpaceForm.ShowDiskView(DataInfoManager.GetDeviceDiskInfoList());
                }
                else
                {
                    mySpaceForm.SetLoadingCircle(true);
                }
            }
            else
            {
                mySpaceForm.SetFileList();
                DataInfoManager.SetCurrentPath(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击我的空间"+DataInfoManager.GetCurrentPath(), false, "business");
                if (DataInfoManager.GetCurrFileList())
                {
                    mySpaceForm.ClearFileList();
                    mySpaceForm.UpDateFileList(true);
                }
                else
                {
                    mySpaceForm.UpDateFileList(true);
                    mySpaceForm.SetLoadingCircle(true);
                }
            }
            mySpaceForm.UpdateFullPath(DataInfoManager.GetCurrentPath());

            mySpaceForm.Visible = true;
            fileTransmitForm.Visible = false;
            recylespaceForm.Visible = false;
            mysharebind.Visible = false;
            myshareform.Visible = false;
            timerView.Enabled = true;

            SetButtonFocusStyle(BtnMySpace);
            SetButtonBackImage(BtnMySpace, Properties.Resources.my_che);
            SetButtonBackImage(BtnTransmit, Properties.Resources.tran_def);
            SetButtonBackImage(BtnSharedSpace, Properties.Resources.share_def1);
            SetButtonBackImage(BtnRecycleBin, Properties.Resources.删除1);
            SetButtonBackImage(MyShare, Properties.Resources.share_normal);
            
        }
        //跳转目录
        private void PathSkipEvent(object sender, MouseEventArgs e)
        {
            if (sender != null)
            {
                m_skipFilePath = sender.ToString();
            }
            
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            PanelCtrol.Controls.Clear();
            PanelCtrol.Controls.Add(mySpaceForm);
            mySpaceForm.Show();
            mySpaceForm.SetLastButtonEnable(DataInfoManager.m_bmyspaceLastBtnEnable);
            mySpaceForm.SetNextButtonEnable(DataInfoManager.m_bmyspaceNextBtnEnable);

            //默认初始状态下显示磁盘卷列表
            if (DataInfoManager.IsHomePage())
            {
                mySpaceForm.SetDiskList();
                DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
                mySpaceForm.ClearFileList();
                if (DataInfoManager.GetDeviceDiskInfoList().Count > 0)
                {
                    mySpaceForm.UpDateFileList(true);
                    mySpaceForm.ShowDiskView(DataInfoManager.GetDeviceDiskInfoList());
                }
                else
                {
                    mySpaceForm.UpDateFileList(true);
                    mySpaceForm.SetLoadingCircle(true);
                }
            }
            else
            {
                mySpaceForm.SetFileList();
                string strPath = DataInfoManager.GetCurrentPath();
                string skipPath = DataInfoManager.SetCurrentPath(strPath, ACTION_FROM.FROM_FILELIST);
                RequestManager.GetFileList(skipPath, ACTION_FROM.FROM_FILELIST);
                if (DataInfoManager.GetCurrFileList())
                {
                    mySpaceForm.ClearFileList();
                    mySpaceForm.UpDateFileList(true);
                    CheckSkipFile();
                }
                else
                {
                    mySpaceForm.ClearFileList();
                    mySpaceForm.UpDateFileList(true);
                    mySpaceForm.SetLoadingCircle(true);
                }
            }
            mySpaceForm.UpdateFullPath(DataInfoManager.GetCurrentPath());
            mySpaceForm.Visible = true;
            fileTransmitForm.Visible = false;
            timerView.Enabled = true;

            SetButtonFocusStyle(BtnMySpace);
            SetButtonBackImage(BtnMySpace, Properties.Resources.my_che);
            SetButtonBackImage(BtnTransmit, Properties.Resources.tran_def);
            SetButtonBackImage(BtnSharedSpace, Properties.Resources.share_def1);
            SetButtonBackImage(BtnRecycleBin, Properties.Resources.删除1);
            
        }
        
        public void SetButtonFocusStyle(DorderixButton button)
        {
            if (button == BtnMySpace)
            {
                SetButtonBackColor(BtnMySpace, Color.FromArgb(231, 235, 255));
                SetButtonBackColor(BtnTransmit, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnSharedSpace, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnAutoBackUp, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnRecycleBin, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(MyShare, Color.FromArgb(242, 244, 255));
                SetButtonForTextColor(BtnMySpace, Color.FromArgb(108, 107, 255));
                SetButtonForTextColor(BtnTransmit, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnSharedSpace, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnAutoBackUp, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnRecycleBin, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(MyShare, Color.FromArgb(51, 51, 51));
            }
            else if (button == BtnTransmit)
            {
                SetButtonBackColor(BtnMySpace, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnTransmit, Color.FromArgb(231, 235, 255));
                SetButtonBackColor(BtnSharedSpace, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnAutoBackUp, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnRecycleBin, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(MyShare, Color.FromArgb(242, 244, 255));
                SetButtonForTextColor(BtnTransmit, Color.FromArgb(108, 107, 255));
                SetButtonForTextColor(BtnMySpace, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnSharedSpace, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnAutoBackUp, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnRecycleBin, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(MyShare, Color.FromArgb(51, 51, 51));
            }
            else if (button == BtnSharedSpace)
            {
                SetButtonBackColor(BtnMySpace, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnTransmit, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnSharedSpace, Color.FromArgb(231, 235, 255));
                SetButtonBackColor(BtnAutoBackUp, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnRecycleBin, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(MyShare, Color.FromArgb(242, 244, 255));
                SetButtonForTextColor(BtnSharedSpace, Color.FromArgb(108, 107, 255));
                SetButtonForTextColor(BtnMySpace, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnTransmit, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnAutoBackUp, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(MyShare, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnRecycleBin, Color.FromArgb(51, 51, 51));

            }
            else if (button == BtnRecycleBin)
            {
                SetButtonBackColor(BtnMySpace, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnTransmit, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnSharedSpace, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnAutoBackUp, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnRecycleBin, Color.FromArgb(231, 235, 255));
                SetButtonBackColor(MyShare, Color.FromArgb(242, 244, 255));
                SetButtonForTextColor(BtnSharedSpace, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnMySpace, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnTransmit, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnAutoBackUp, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(MyShare, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnRecycleBin, Color.FromArgb(108, 107, 255));

            }
            else if (button == MyShare)
            {
                SetButtonBackColor(BtnMySpace, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnTransmit, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnSharedSpace, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnAutoBackUp, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(BtnRecycleBin, Color.FromArgb(242, 244, 255));
                SetButtonBackColor(MyShare, Color.FromArgb(231, 235, 255));
                SetButtonForTextColor(BtnSharedSpace, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnMySpace, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnTransmit, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnAutoBackUp, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(BtnRecycleBin, Color.FromArgb(51, 51, 51));
                SetButtonForTextColor(MyShare, Color.FromArgb(108, 107, 255));

            }
        }

        private void OnBtnSharedSpaceClick(object sender, EventArgs e)
        {
            DataInfoManager.m_listPublicFile.Clear();
            DataInfoManager.m_listPublicVideoFile.Clear();
            DataInfoManager.m_listPublicPicFile.Clear();
            DataInfoManager.UpdateHabit_spacetimes();
            DataInfoManager.SaveToBuffer();
            
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_PUBLIC);
            PanelCtrol.Controls.Clear();
            PanelCtrol.Controls.Add(mySpaceForm);
            mySpaceForm.Show();
            mySpaceForm.SetFileList();
            mySpaceForm.SetLastButtonEnable(DataInfoManager.m_bpublicLastBtnEnable);
            mySpaceForm.SetNextButtonEnable(DataInfoManager.m_bpublicNextBtnEnable);
            mySpaceForm.ClearFileList();
            DataInfoManager.SetCurrentPath(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
            RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
            if (DataInfoManager.GetCurrFileList())
            {
                mySpaceForm.UpDateFileList(true);
            }
            else
            {
                mySpaceForm.UpDateFileList(true);
                mySpaceForm.SetLoadingCircle(true);
            }
            mySpaceForm.UpdateFullPath(DataInfoManager.GetCurrentPath());

            mySpaceForm.Visible = true;
            
            fileTransmitForm.Visible = false;
            recylespaceForm.Visible = false;
            mysharebind.Visible = false;
            myshareform.Visible = false;
            timerView.Enabled = true;

            SetButtonFocusStyle(BtnSharedSpace);
            SetButtonBackImage(BtnSharedSpace, Properties.Resources.share_che);
            SetButtonBackImage(BtnMySpace, Properties.Resources.my_def);
            SetButtonBackImage(BtnTransmit, Properties.Resources.tran_def);
            SetButtonBackImage(BtnRecycleBin, Properties.Resources.删除1);
            SetButtonBackImage(MyShare, Properties.Resources.share_normal);
        }

        private void OnBtnTransmitListDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataInfoManager.SaveToBuffer();
                Form form = (Form)fileTransmitForm;
                form.Dock = DockStyle.Fill;
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                PanelCtrol.Controls.Clear();
                PanelCtrol.Controls.Add(form);
                form.Show();

                fileTransmitForm.Visible = true;
                mySpaceForm.Visible = false;
                recylespaceForm.Visible = false;
                mysharebind.Visible = false;
                myshareform.Visible = false;
                SetButtonFocusStyle(BtnTransmit);
                SetButtonBackImage(BtnTransmit, Properties.Resources.tran_che);
                SetButtonBackImage(BtnMySpace, Properties.Resources.my_def);
                SetButtonBackImage(BtnSharedSpace, Properties.Resources.share_def1);
                SetButtonBackImage(BtnRecycleBin, Properties.Resources.删除1);
                SetButtonBackImage(MyShare, Properties.Resources.share_normal);
                
                
            }
            catch
            {

            }
        }

        public void SetButtonBackColor(DorderixButton hikbutton, System.Drawing.Color color)
        {
            hikbutton.ButtonBackColor = color;
        }

        public void SetButtonBackImage(DorderixButton hikbutton, System.Drawing.Image image)
        {
            hikbutton.ButtonbackImage = image;
        }

        public void SetButtonForTextColor(DorderixButton hikbutton, System.Drawing.Color color)
        {
            hikbutton.ForBackColor = color;
        }

        private void OnCloseing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            string minform = DataInfoManager.IniReadValue("LoginSetting","MINI");
            if (minform == "False")
            {
                DataInfoManager.Canmini = true;
                ThreadManager.ThreadForceStop();
            }
            else
            {
                if (DataInfoManager.Canmini)
                {
                    e.Cancel = true;
                    this.Visible = false;
                    notifyIcon1.Visible = true;
                    notifyIcon1.ShowBalloonTip(3, LanguageResx.GetLanResx("notifytips1"), LanguageResx.GetLanResx("notifytips2"), ToolTipIcon.Info);

                }
                else
                {
                    DataInfoManager.Canmini = true;
                    ThreadManager.ThreadForceStop();
                }

            }
            try
            {
                System.Diagnostics.Process[] arrProcess = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process p in arrProcess)
                {
                    if (p.ProcessName.Equals("hiko", StringComparison.CurrentCultureIgnoreCase))
                        p.Kill();
                }
                foreach (System.Diagnostics.Process p in arrProcess)
                {
                    if (p.ProcessName.Equals("hiko", StringComparison.CurrentCultureIgnoreCase))
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "存在未杀掉hiko", false, "business");
                }
            }
            catch (System.Exception ex)
            {
                return;
            }
            
        }

        private void OnDeleteTransmitByDiskName(object sender, EventArgs e)
        {
            string strDiskName = sender as string;
            fileTransmitForm.DeleteTransmitByDiskName(strDiskName);
        }

        private void OnBtnDownloadFileDown(object sender, MouseEventArgs e)
        {

        }

        

        private void OnDeleteTransmitFile(object sender, EventArgs e)
        {
            string strPath = (string)sender;
            fileTransmitForm.DeleteTransmitFile(strPath);
        }

        private void OnDeleteTranCompleteFile(object sender, EventArgs e)
        {
            baseFile baseFile = sender as baseFile;
            if (baseFile.IsLocalFile())
            {
                UploadFile fileInfo = sender as UploadFile;
                if (fileInfo != null)
                {
                    fileTransmitForm.DeleteUploadCompleteFile(fileInfo);
                }
            }
            else
            {
                DownloadFile fileInfo = sender as DownloadFile;
                if (fileInfo != null)
                {
                    fileTransmitForm.DeleteDownloadCompleteFile(fileInfo);
                }
            }

        }

        private void OnDeleteDownloadingFile(object sender, EventArgs e)
        {
            string strPath = (string)sender;
            fileTransmitForm.DeleteDownloadingFile(strPath);
        }

        private void OnCancelDownloadFile(object sender, EventArgs e)
        {
            mySpaceForm.ClearDownloadQueue();
        }

        private void OnCancelUploadFile(object sender, EventArgs e)
        {
            mySpaceForm.ClearUploadQueue();
        }

        private void OnSetDiskList(object sender, EventArgs e)
        {
            string strPath = sender as string;
            if (strPath == "")
            {
                
                mySpaceForm.SetDiskList();
                mySpaceForm.SetLastButtonEnable(false);
                mySpaceForm.SetNextButtonEnable(false);
                mySpaceForm.UpdateFullPath("drives");
                m_nCurDiskCount = 0;
            }
            else
            {
                mySpaceForm.SetFileList();
                mySpaceForm.SetLastButtonEnable(false);
                mySpaceForm.SetNextButtonEnable(false);
                mySpaceForm.ClearFileList();
                mySpaceForm.UpDateFileList(true);
                mySpaceForm.UpdateFullPath(strPath);
            }
        }

        private void BtnRecycleBin_Load(object sender, EventArgs e)
        {
            //记录再次点击回收站页面的操作
            BuriedPoint.updateFunctionInfo("recycle");
            DataInfoManager.m_listRecycleFile.Clear();
            DataInfoManager.SaveToBuffer();
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_RECYCLE);
            
            recylespaceForm.Dock = DockStyle.Fill;
            recylespaceForm.TopLevel = false;
            recylespaceForm.FormBorderStyle = FormBorderStyle.None;
            try
            {
                PanelCtrol.Controls.Clear();
                PanelCtrol.Controls.Add(recylespaceForm);
            }
            catch
            { 
            }
            recylespaceForm.Show();
            recylespaceForm.SetFileList();
            recylespaceForm.ClearFileList();
            RequestManager.GetRecycleFileList(ACTION_FROM.FROM_RECYCLE);
            if (DataInfoManager.GetCurrFileList())
            {
                recylespaceForm.UpDateFileList(true);
            }
            else
            {
                recylespaceForm.UpDateFileList(true);
                recylespaceForm.SetLoadingCircle(true);
            }
            recylespaceForm.UpdateFullPath(DataInfoManager.GetCurrentPath());
            recylespaceForm.Visible = true;
            
            mySpaceForm.Visible = false;
            fileTransmitForm.Visible = false;
            mysharebind.Visible = false;
            myshareform.Visible = false;
            timerView.Enabled = true;

            SetButtonFocusStyle(BtnRecycleBin);
            SetButtonBackImage(BtnRecycleBin, Properties.Resources.删除_1_);
            SetButtonBackImage(BtnSharedSpace, Properties.Resources.share_def1);
            SetButtonBackImage(BtnMySpace, Properties.Resources.my_def);
            SetButtonBackImage(BtnTransmit, Properties.Resources.tran_def);
            SetButtonBackImage(MyShare, Properties.Resources.share_normal);

        }

        private void OnSetStatusBarText(object sender, EventArgs e)
        {
            string strInfo = sender as string;
            if (!string.IsNullOrEmpty(strInfo))
            {
                labelSumCount.Text = (strInfo).Replace("%25","%");

            }
        }

        private void OnSetStatusBarImage(object sender, EventArgs e)
        {
            Image image = sender as Image;
            if (image != null)
            {
                pictureBoxStatusBar.Image = image;
            }
        }

        public void showMessageBox()
        {
            DorderixMessageBox.ShowWarningMessageBox(DataInfoManager.DelfailCount.ToString() + LanguageResx.GetLanResx("DelFailMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);        
        }

        private void OnTimerView(object sender, EventArgs e)
        {
            if (DataInfoManager.isDelfail && DataInfoManager.DelfailCount!=0)
            {
                timerView.Stop();
                DorderixMessageBox.ShowWarningMessageBox(DataInfoManager.DelfailCount.ToString() + LanguageResx.GetLanResx("DelFailMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);        
                timerView.Start();
                DataInfoManager.isDelfail = false;
                DataInfoManager.DelfailCount = 0;
            }
            if (DataInfoManager.isrecoverfail && DataInfoManager.recoverFile!=0)
                {
                    timerView.Stop();
                    DorderixMessageBox.ShowWarningMessageBox(DataInfoManager.recoverFile.ToString() + LanguageResx.GetLanResx("RecoverFailMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    timerView.Start();
                    DataInfoManager.isrecoverfail = false;
                    DataInfoManager.recoverFile = 0;
                   
                }
              if (DataInfoManager.accesstokenErr)
                {
                    DataInfoManager.accesstokenErr = false;
                }
            buttonposupdate();

            m_nMainTick++;
            if (fileTransmitForm.Visible)
            {
                pictureBoxStatusBar.Visible = false;
                labelSumCount.Visible = false;
            }
            else
            {
                pictureBoxStatusBar.Visible = true;
                labelSumCount.Visible = true;
            }
            // 断线重连
            if (WebRequestAPP.HttpUtility.GetHttpException() || DataInfoManager.relogin)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始重连"+ DataInfoManager.GetAccountStatus().ToString(), false, "business");
                DataInfoManager.relogin = false;
                if ( DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    WebRequestAPP.HttpUtility.ClearHttpException();
                    long timenow = long.Parse(WinApi.GetTimeStamp());
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重连时间记录，timenow="+timenow.ToString()+"   DataInfoManager.backinTime="+DataInfoManager.backinTime.ToString(), false, "business");
                    if (DataInfoManager.backinTime==0)
                    {
                        Thread backinThread = new Thread(new ThreadStart(backinloginthread));
                        backinThread.IsBackground = true;
                        backinThread.Start();
                        
                        DataInfoManager.backinTime = long.Parse(WinApi.GetTimeStamp());
                    }
                    else if (timenow - DataInfoManager.backinTime < backlogintime)
                    {
                        Thread backinThread = new Thread(new ThreadStart(backinloginthread));
                        backinThread.IsBackground = true;
                        backinThread.Start();
                    }
                    else
                    {
                        DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGINOUT);
                        ControlsDisable();
                        DataInfoManager.Canmini = false;
                        string str = "设备已断网1";
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, str, true, "business");
                        DorderixDialogResult reslut = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("netRequestExMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                        if (reslut == DorderixDialogResult.OK)
                        {
                            OnExitAccountMenuClick(sender, e);
                        }
                    }
                    if (WebRequestAPP.HttpUtility.GetbreakSta() && !WebRequestAPP.HttpUtility.GetBaseOneSta() && WebRequestAPP.HttpUtility.GetServerIP() == "127.0.0.1")
                    {
                        DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGINOUT);
                        ControlsDisable();
                        DataInfoManager.Canmini = false;
                        string str = "设备已断网M";
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, str, true, "business");
                        WebRequestAPP.HttpUtility.SetbreakSta(false);
                        if (messagetimes == 0)
                        {
                            messagetimes++;
                            DorderixDialogResult reslut = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("netRequestExMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                            if (reslut == DorderixDialogResult.OK)
                            {
                                OnExitAccountMenuClick(sender, e);
                            }
                            messagetimes = 0;
                        }
                    }

                }


            }
            if (m_nMainTick % 300 == 0)
            {
                int counttime = (int)(m_nMainTick / 300);
                if (counttime % 2 == 0)
                {
                    RequestManager.Getsysinfo(ACTION_FROM.FROM_NONE);
                }
                else
                {
                    if (DataInfoManager.sendheart == true)
                    {
                        RequestManager.GetAllDiskList_heart(ACTION_FROM.FROM_NONE, 1);
                    }
                }
            }
            if (m_nMainTick == 100)
            {
                RequestManager.GetAllDiskList_heart(ACTION_FROM.FROM_NONE, 1);
            }
            //获取磁盘卷列表信息
            if (m_nMainTick % 1200 == 0)
            {
                RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
            }
            //更新文件列表


            if (m_nMainTick % 10 == 0)
            {
                if (m_curParsePath == DataInfoManager.GetCurrentPath())
                {
                    if (m_bUpdateList)
                    {
                        m_bUpdateList = false;
                        mySpaceForm.SetFileList();
                        mySpaceForm.ClearFileList();
                        mySpaceForm.UpDateFileList(true);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Refresh List ---------------", false, "business");
                    }
                }
            }

            //处理消息
            int i = 0;
            ACCOUNT_STATUS accountstatus = DataInfoManager.GetAccountStatus();
            if (accountstatus == ACCOUNT_STATUS.LOGINOUT)
            {
                this.btnAccountSetting.ForText = DataInfoManager.GetCurrentUserName()+" "+LanguageResx.GetLanResx("offline");
                //设置用户名所在位置
                setUserNameLocation();
            }
            while (MessageManager.GetMsgCount() > 0)
            {
                MSG msg = MessageManager.DeQueueMsg();
                if (msg == null)
                {
                    continue;
                }
                m_curParsePath = msg.strParam;
                if (ACTION_TYPE.FORMAT_DISK == msg.actionType)
                {
                    MessageManager.AddMsg(msg);
                    return;
                }

                switch (msg.actionType)
                {
                    case ACTION_TYPE.LOGIN:
                        {
                            if (!timerView.Enabled)
                            {
                                timerView.Enabled = true;
                            }
                            break;
                        }
                    case ACTION_TYPE.GET_SPACE:
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "----------GetFileList", false, "business");
                            if (msg.from == ACTION_FROM.FROM_NONE && DataInfoManager.GetDeviceDiskInfoList().Count != m_nCurDiskCount)
                            {
                                m_listDisks = DataInfoManager.GetDeviceDiskInfoList();
                                if (m_listDisks != null)
                                {
                                    m_nCurDiskCount = m_listDisks.Count;
                                    if (DataInfoManager.GetCurrentPath() == "drives")
                                    {
                                        mySpaceForm.ShowDiskView(m_listDisks);
                                    }
                                }
                                else
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "m_listDisks为null,没有获取到m_listDisks", false, "business");
                                }
                            }
                            break;
                        }
                    case ACTION_TYPE.MOVE:
                    case ACTION_TYPE.COPY:
                        {
                            m_bUpdateList = true;
                            break;
                        }
                    case ACTION_TYPE.DELETE:
                        {
                            if (msg.from == ACTION_FROM.FROM_DEFAULT)
                            {
                                int i_deletefiles = ProgressForm.GetDeleteFileNum();
                                if (DataInfoManager.delcount > 50) {
                                    DataInfoManager.delcount = 0;
                                }
                                i_deletefiles++;
                                DataInfoManager.delcount++;
                                ProgressForm.SetDeleteFileNum(i_deletefiles);
                                if (msg.errCode == ERR_CODE.USER_NOAUTHORITY)
                                {
                                    DorderixMessageBox.ShowUserpermisionMessageBox(LanguageResx.GetLanResx("noPerOperateMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                }
                                else if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                                {
                                    PictureForm1.deleteEvent.Set();
                                    if (DataInfoManager.isSearch)
                                    {
                                        mySpaceForm.SetSearchList();
                                        mySpaceForm.ClearFileList();
                                        mySpaceForm.UpDateSearchFileList();
                                    }
                                    else
                                    {
                                        if (DataInfoManager.delcount == 50)
                                        {
                                            mySpaceForm.SetFileList();
                                            mySpaceForm.ClearFileList();
                                            mySpaceForm.UpDateFileList(true);
                                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "调用刷新函数1次", false, "business");
                                        }
                                       
                                    }
                                }
                            }
                            break;
                        }
                    case ACTION_TYPE.RECYFILE_DEL:
                        {
                            if (msg.from == ACTION_FROM.FROM_DEFAULT)
                            {
                                if (DataInfoManager.recycledelcount > 50) {
                                    DataInfoManager.recycledelcount = 0;
                                }
                                DataInfoManager.recycledelcount++;
                                if (msg.errCode == ERR_CODE.USER_NOAUTHORITY)
                                {
                                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noPerOperateMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                }
                                else if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                                {
                                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
                                    {
                                        if (DataInfoManager.recycledelcount == 50) 
                                        {
                                            recylespaceForm.SetFileList();
                                            recylespaceForm.ClearFileList();
                                            recylespaceForm.UpDateFileList(true);
                                        }
                                        

                                    }
                                }
                            }
                            break;
                        }
                    case ACTION_TYPE.FILE_RECOVERY:
                        {
                            if (msg.from == ACTION_FROM.FROM_DEFAULT)
                            {
                                if (DataInfoManager.recoverycount > 50) {
                                    DataInfoManager.recoverycount = 0;
                                }
                                DataInfoManager.recoverycount++;
                                if (msg.errCode == ERR_CODE.USER_NOAUTHORITY)
                                {
                                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noPerOperateMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                }
                                else if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                                {
                                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
                                    {
                                        if (DataInfoManager.recoverycount == 50) {
                                            recylespaceForm.SetFileList();
                                            recylespaceForm.ClearFileList();
                                            recylespaceForm.UpDateFileList(true);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case ACTION_TYPE.File_Clear:
                        {
                            if (msg.from == ACTION_FROM.FROM_DEFAULT)
                            {
                                if (msg.errCode == ERR_CODE.USER_NOAUTHORITY)
                                {
                                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noPerOperateMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                }
                                else if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                                {
                                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
                                    {
                                        recylespaceForm.SetFileList();
                                        recylespaceForm.ClearFileList();
                                        recylespaceForm.SetLoadingCircle(true);
                                        recylespaceForm.UpDateFileList(true);
                                    }
                                }
                            }
                            break;
                        }
                    case ACTION_TYPE.GET_LIST:
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mainform解析get_list", false, "business");
                           
                            if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                            {

                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mainform解析get_list 1111", false, "business");
                                if (ACTION_FROM.FROM_FILELIST == msg.from || ACTION_FROM.FROM_DEFAULT == msg.from)
                                {
                                    string curParsePath = DataInfoManager.GetCurrentPath();
                                    if (WinApi.DecodeURL(msg.strParam) == DataInfoManager.GetCurrentPath())
                                    {
                                        mySpaceForm.UpDateFileList(true);
                                        mySpaceForm.UpdateFullPath(curParsePath);
                                        CheckSkipFile();
                                    }
                                }
                                else if (ACTION_FROM.FROM_PATHITEM == msg.from)
                                {
                                    mySpaceForm.PathItemDrop();
                                }
                                else if (ACTION_FROM.FORM_PUBLICLIST == msg.from)
                                {
                                    string curParsePath = DataInfoManager.GetCurrentPath();
                                    if (WinApi.DecodeURL(msg.strParam) == DataInfoManager.GetCurrentPath())
                                    {
                                        mySpaceForm.UpDateFileList(true);
                                        mySpaceForm.UpdateFullPath(curParsePath);
                                    }
                                }

                            }
                            else if (msg.errCode == ERR_CODE.USER_NOAUTHORITY)
                            {
                                mySpaceForm.UpDateFileList(true);
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noPerAccessTipPf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                mySpaceForm.OnBtnLastPathClick(this, new EventArgs());
                            }
                            else if (msg.errCode == ERR_CODE.FILEDIR_INVAILD || msg.errCode == ERR_CODE.PATH_NOPERMISSION)
                            {
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                            }
                            else if (msg.errCode == ERR_CODE.PATH_NOT_EXIST)
                            {
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("invalPathMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                            }
                            else if (msg.errCode == ERR_CODE.OPERATION_NORETURN)
                            {
                                string curParsePath = DataInfoManager.GetCurrentPath();
                                if (WinApi.DecodeURL(msg.strParam) == DataInfoManager.GetCurrentPath())
                                {
                                    mySpaceForm.UpDateFileList(true);
                                }
                            }
                            else if (msg.errCode == ERR_CODE.OPERATION_FAILED)
                            {
                                string curParsePath = DataInfoManager.GetCurrentPath();
                                if (WinApi.DecodeURL(msg.strParam) == DataInfoManager.GetCurrentPath())
                                {
                                    mySpaceForm.setlistcircle(false);
                                }
                            }

                            break;
                        }
                    case ACTION_TYPE.GET_RECYCLE_LIST:
                        {
                            if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                            {
                                if (ACTION_FROM.FROM_RECYCLE == msg.from)
                                {
                                    string curParsePath = DataInfoManager.GetCurrentPath();
                                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
                                    {
                                        recylespaceForm.UpDateFileList(true);
                                        recylespaceForm.UpdateFullPath(curParsePath);
                                        CheckSkipFile();

                                    }
                                }
                            }
                            else if (msg.errCode == ERR_CODE.USER_NOAUTHORITY)
                            {
                                recylespaceForm.UpDateFileList(true);
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noPerAccessTipPf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                recylespaceForm.OnBtnLastPathClick(this, new EventArgs());
                            }
                            else if (msg.errCode == ERR_CODE.FILEDIR_INVAILD || msg.errCode == ERR_CODE.PATH_NOPERMISSION)
                            {
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                            }
                            else if (msg.errCode == ERR_CODE.PATH_NOT_EXIST)
                            {
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("invalPathMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                            }
                            else if (msg.errCode == ERR_CODE.OPERATION_NORETURN)
                            {
                                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
                                {
                                    recylespaceForm.UpDateFileList(true);
                                }
                            }
                            break;
                        }
                    case ACTION_TYPE.GET_SHARE_LIST:
                        {
                            if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                            {
                                if (ACTION_FROM.FROM_SHARE == msg.from)
                                {
                                    string curParsePath = DataInfoManager.GetCurrentPath();
                                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_SHARE)
                                    {
                                        myshareform.UpDateFileList(true);
                                        myshareform.UpdateFullPath(curParsePath);
                                        CheckSkipFile();

                                    }
                                }
                            }
                            else
                            {
                                {
                                    if (msg.errCode == ERR_CODE.OPERATION_OVERTIMESER)
                                    {
                                        //重新获取手机号
                                        {
                                            try
                                            {
                                                string phonenumber = RequestManager.sendGetuseinfo().Replace("\"", "");
                                                if (string.IsNullOrEmpty(phonenumber))
                                                {
                                                    DataInfoManager.UpDateTel("", DataInfoManager.GetCurrentUserName());
                                                }
                                            }
                                            catch
                                            { }

                                        }
                                        //更新sessionid
                                        DataInfoManager.shareSessionId = "";
                                        DataInfoManager.UpDateSessionId(DataInfoManager.shareSessionId, DataInfoManager.GetCurrentUserName());
                                        if (ACTION_FROM.FROM_SHARE == msg.from)
                                        {
                                            MyShare_Click(new object(), new EventArgs());
                                        }
                                    }
                                    else if (msg.errCode == ERR_CODE.OPERATION_NORETURN)
                                    {
                                        if (this.PanelCtrol.Contains(myshareform))
                                        {
                                            myshareform.UpDateFileList(true);
                                        }
                                    }

                                }
                            }
                            break;
                        }
                    case ACTION_TYPE.UPLOAD:
                        {
                            if (msg.errCode == ERR_CODE.OPERATION_FAILED)
                            {
                            }
                            else if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                            {
                                //刷新文件列表
                                mySpaceForm.RefreshFileList();
                            }
                            break;
                        }
                    case ACTION_TYPE.RENAME:
                        {
                            if (ACTION_FROM.FROM_DEFAULT == msg.from)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "----------reName", false, "business");
                                if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                                {

                                }
                                else
                                {
                                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("renameFailMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                }
                                mySpaceForm.SetRenameLoadingCircleHide();
                            }
                            if (!mySpaceForm.ISResearchForm()) {
                                mySpaceForm.ClearFileList();
                            }
                            mySpaceForm.UpDateFileList(true);
                            break;
                        }
                    case ACTION_TYPE.COUNT_DIR:
                        {
                            mySpaceForm.UpdateFileSize();
                            break;
                        }
                    case ACTION_TYPE.MKDIR:
                        {
                            if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "创建文件夹成功", false, "business");
                                mySpaceForm.SetCreateFileLoadingCircleHide();
                                
                            }
                            else
                            {
                                mySpaceForm.ClearFileList();
                                mySpaceForm.UpDateFileList(true);
                            }
                            break;
                        }
                    case ACTION_TYPE.CHANGE_ACCOUNT:
                        {
                            if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                            {
                                modifyPasswordForm.SetModifySuccess(true);

                            }
                            else
                            {
                                modifyPasswordForm.SetModifySuccess(false);
                            }
                            break;
                        }

                    case ACTION_TYPE.DOWNLOAD:
                        {
                            break;
                        }
                    case ACTION_TYPE.GET_INFO:
                        {
                            break;
                        }
                    case ACTION_TYPE.SEARCH:
                        {
                            break;
                        }
                    case ACTION_TYPE.LOGOUT:
                        {
                            break;
                        }
                    case ACTION_TYPE.SET_ACCOUNT:
                        {
                            break;
                        }
                    case ACTION_TYPE.SET_AUTO_BACKUP:
                        {
                            break;
                        }
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 检查是否跳转到相应的文件目录
        /// </summary>
        /// <returns></returns>
        private bool CheckSkipFile()
        {
            bool bExisted = false;
            string strFileName = "";
            if (!string.IsNullOrEmpty(m_skipFilePath))
            {
                strFileName = Path.GetFileName((m_skipFilePath.Replace("%2f", "\\")));
                string currentPath = DataInfoManager.GetDirectoryName((m_skipFilePath).Replace("%2f", "\\")).Replace("\\", "%2f");
                if (currentPath == DataInfoManager.GetCurrentPath())
                {
                    if (!DataInfoManager.CheckFileItemInList(strFileName))
                    {

                        DorderixMessageBox toolTip = new DorderixMessageBox();
                        toolTip.ShowToolTipMessageBox(strFileName + " " + LanguageResx.GetLanResx("fLocRemovMf"), LanguageResx.GetLanResx("promptMsf"));
                        bExisted = false;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_skipFilePath + "上传完成的文件位置已经被移动！ ------------------------------", false, "business");
                        //跳转根目录
                        mySpaceForm.OnBtnHomeClick(this, new EventArgs());
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(strFileName))
                            mySpaceForm.SetSelectFileByName(strFileName, true);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_skipFilePath + "m_skipFilePath Existed; ------------------------------", false, "business");
                        bExisted = true;
                    }
                    m_skipFilePath = null;
                }


            }
            return bExisted;
        }

        public void OnTransFormEvent(object sender, EventArgs e)
        {
            MouseEventArgs param = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0);
            PathSkipEvent(sender, param);
        }

        public void OnUnLockForm(object sender, EventArgs e)
        {
            int errCode = -1;
            string password = myLock.getPassword();
            if (!string.IsNullOrEmpty(password))
            {
                errCode = RequestManager.sendbackin(DataInfoManager.GetCurrentUserName(), password);

            }
            if (errCode == 0)
            {
                DataInfoManager.SetLockStatue(false, DataInfoManager.GetCurrentUserName());
                this.Visible = true;
                notifyIcon1.Visible = true;
                notifyIcon2.Visible = false;
                myLock.Dispose();

            }
            if (errCode == -1103)
            {
                myLock.setLableString(LanguageResx.GetLanResx("pswordError") + DataInfoManager.GetAccountRemainingTime() + LanguageResx.GetLanResx("passwordError1"));
                myLock.setLbStatue(true);
            }
            else if (errCode == -1104)
            {
                myLock.setLableString(LanguageResx.GetLanResx("lockDevice") + LanguageResx.GetLanResx("lockDeviceTry"));
                myLock.setLbStatue(true);
            }
            else if (errCode == -1)
            {
                myLock.setLableString(LanguageResx.GetLanResx("submit_tips3"));
                myLock.setLbStatue(true);
            }


        }
        public void LockDelegate()
        {
            myLock.UnLockForm += new LockTipForm.EventUnLock(this.OnUnLockForm);
        }

        private void OnBtnAutoBackUpClick(object sender, EventArgs e)
        {
            //记录在次点击的操作
            BuriedPoint.updateFunctionInfo("autobackup");
            DataInfoManager.SaveToBuffer();
            dorderixAutobackUpForm = new AutoBackUpForm();
            dorderixAutobackUpForm.EventToMainForm += new AutoBackUpForm.FormHandle(OnAutoBackupFoemEvent);
            dorderixAutobackUpForm.ShowDialog();
        }

        private void OnAutoBackupFoemEvent(object sender, EventArgs e)
        {
            int msgCode = (int)(sender);
            if (msgCode == 0)
            {
                MouseEventArgs param = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                PathSkipEvent(null, param);
            }
        }

        private void OnBtnAccountSettingClick(object sender, EventArgs e)
        {
            accountSettingMenuStrip.Show(this, new Point(btnAccountSetting.Location.X - 10, btnAccountSetting.Bottom));
        }

        private void OnCommonSettingMenuClick(object sender, EventArgs e)
        {
            CommonSettingForm commonSettingForm = new CommonSettingForm();
            commonSettingForm.ShowDialog();
        }

        public int gettasknums()
        {
            int taskcount = AutoBackUpForm.backupnums;
          
            int tasknums = DataInfoManager.GetUploaddownnums();
            int i_TaskNumTmpStatus1 = 0;
            int i_TaskNumTmpStatus_Last1 = 0;
            int i_TaskNumTmpStatus2 = 0;
            int i_TaskNumTmpStatus_Last2 = 0;
            int m_TaskNum = FileTransmit.Getuploaddowncount(ref i_TaskNumTmpStatus1, ref i_TaskNumTmpStatus_Last1);
            int m_TaskNum1 = this.fileTransmitForm.Getitemcount(ref i_TaskNumTmpStatus2, ref i_TaskNumTmpStatus_Last2);
            int allnum = 0;
            if (m_TaskNum1 != 0)
            {
                allnum = taskcount + i_TaskNumTmpStatus2 + i_TaskNumTmpStatus_Last2;
            }
            else
            {
                if (taskcount != 0 && m_TaskNum != 0)
                {
                    allnum = taskcount + m_TaskNum-1;
                }
            }
            return allnum;
        }
        //点击退出
        private void OnExitMenuClick(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                DataInfoManager.Canmini = false;
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                this.Close();
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    DataInfoManager.Canmini = false;
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    this.Close();
                }
            }
        }

        public DialogResult GetExitResult()
        {
            return m_result;
        }

        public static void SetExitResult(DialogResult result)
        {
            m_result = result;
        }
        //修改密码
        private void OnModifyPwdToolStripMenuClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGINOUT)
            {
                string str = "设备已断网2";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, str, true, "business");
                DorderixDialogResult reslut = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("netRequestExMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                if (reslut == DorderixDialogResult.OK)
                {
                    OnExitAccountMenuClick(sender, e);
                }
            }
            else
            {
                modifyPasswordForm = new ModifyPasswordForm();
                modifyPasswordForm.ShowDialog();
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGINOUT)
                {
                    m_result = DialogResult.OK;
                }
                else
                {
                    m_result = modifyPasswordForm.GetExitResult();
                }
                if (m_result == DialogResult.OK)
                {
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    DataInfoManager.Canmini = false;
                    DataInfoManager.ClearAll();
                    ThreadManager.ForceClear();
                    FileTransmit.ForceClear();
                    WebRequestAPP.HttpUtility.ClearHttpException();

                    BehaviorController.Distory();
                    this.Close();
                }
            }
        }
        //切换账户
        private void OnChangeAccountMenuClick(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                SetFocusControl("切换账户");
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                DataInfoManager.Canmini = false;
                DataInfoManager.exitlogin = false;
                m_result = DialogResult.OK;
                DataInfoManager.ClearAll();
                ThreadManager.ForceClear();
                FileTransmit.ForceClear();
                WebRequestAPP.HttpUtility.ClearHttpException();
                BehaviorController.Distory();
                this.Close();
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    SetFocusControl("切换账户");
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    DataInfoManager.Canmini = false;
                    DataInfoManager.exitlogin = false;
                    m_result = DialogResult.OK;
                    DataInfoManager.ClearAll();
                    ThreadManager.ForceClear();
                    FileTransmit.ForceClear();
                    WebRequestAPP.HttpUtility.ClearHttpException();
                    BehaviorController.Distory();
                    this.Close();

                }
                
            }

        }
        //切换设备
        private void OnChangeDeviceMenuClick(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                SetFocusControl("切换设备");
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                DataInfoManager.Canmini = false;
                DataInfoManager.exitlogin = false;
                m_result = DialogResult.OK;
                DataInfoManager.ClearAll();
                ThreadManager.ForceClear();
                FileTransmit.ForceClear();
                WebRequestAPP.HttpUtility.ClearHttpException();
                BehaviorController.Distory();
                this.Close();
                
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    SetFocusControl("切换设备");
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    DataInfoManager.Canmini = false;
                    DataInfoManager.exitlogin = false;
                    m_result = DialogResult.OK;
                    DataInfoManager.ClearAll();
                    ThreadManager.ForceClear();
                    FileTransmit.ForceClear();
                    WebRequestAPP.HttpUtility.ClearHttpException();
                    BehaviorController.Distory();
                    this.Close();
                }
            }

        }
        //退出当前账户
        private void OnExitAccountMenuClick(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                SetFocusControl("退出当前账户");
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());

                DataInfoManager.exitlogin = false;
                m_result = DialogResult.OK;
                DataInfoManager.ClearAll();
                ThreadManager.ForceClear();
                FileTransmit.ForceClear();
                WebRequestAPP.HttpUtility.ClearHttpException();
                BehaviorController.Distory();
                DataInfoManager.Canmini = false;
                try
                {
                    if (MySpaceForm.m_videoForm != null)
                    {
                        MySpaceForm.m_videoForm.closeplayformNo();
                    }
                }
                catch (Exception)
                {
                }
                this.Close();
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    SetFocusControl("退出当前账户");
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    DataInfoManager.exitlogin = false;
                    m_result = DialogResult.OK;
                    DataInfoManager.ClearAll();
                    ThreadManager.ForceClear();
                    FileTransmit.ForceClear();
                    WebRequestAPP.HttpUtility.ClearHttpException();
                    BehaviorController.Distory();
                    DataInfoManager.Canmini = false;
                    try
                    {
                        if (MySpaceForm.m_videoForm != null)
                        {
                            MySpaceForm.m_videoForm.closeplayformNo();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    this.Close();
                }
            }

        }

        // 添加对点击退出前焦点位置判断
        public void SetFocusControl(String srtFocusControl)
        {
            string strFocusControl = srtFocusControl;
            if (strFocusControl == "切换设备")
            {
                DataInfoManager.IniWriteValue("FocusControl", "changeDevice", true.ToString());
                DataInfoManager.IniWriteValue("FocusControl", "changeAccount", false.ToString());
                DataInfoManager.IniWriteValue("FocusControl", "exitAccount", false.ToString());
                DataInfoManager.IniWriteValue("FocusControl", "modifyPassword", false.ToString());
                


            }
            else if (strFocusControl == "切换账户")
            {
                DataInfoManager.IniWriteValue("FocusControl", "changeAccount", true.ToString());
                    DataInfoManager.IniWriteValue("FocusControl", "changeDevice", false.ToString());
                    DataInfoManager.IniWriteValue("FocusControl", "exitAccount", false.ToString());
                    DataInfoManager.IniWriteValue("FocusControl", "modifyPassword", false.ToString());
                    

            }
            else if (strFocusControl == "退出当前账户")
            {
                    DataInfoManager.IniWriteValue("FocusControl", "changeDevice", false.ToString());
                    DataInfoManager.IniWriteValue("FocusControl", "changeAccount", false.ToString());
                    DataInfoManager.IniWriteValue("FocusControl", "exitAccount", true.ToString());
                    DataInfoManager.IniWriteValue("FocusControl", "modifyPassword", false.ToString());


            }
            else
            {
                        DataInfoManager.IniWriteValue("FocusControl", "changeDevice", false.ToString());
                        DataInfoManager.IniWriteValue("FocusControl", "changeAccount", false.ToString());
                        DataInfoManager.IniWriteValue("FocusControl", "exitAccount", false.ToString());
                        DataInfoManager.IniWriteValue("FocusControl", "modifyPassword", false.ToString());


            }
        }
        private void OnDeviceInfoMenuClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGINOUT)
            {
                string str = "设备已断网3";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, str, true, "business");
                DorderixDialogResult reslut = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("netRequestExMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                if (reslut == DorderixDialogResult.OK)
                {
                    OnExitAccountMenuClick(sender, e);
                }
            }
            else
            {
                deviceInformationForm = new DeviceInformationForm();
                deviceInformationForm.DeleteTransmit += new DeviceInformationForm.EventDeleteTransmit(OnDeleteTransmitByDiskName);
                deviceInformationForm.SetDiskList += new DeviceInformationForm.EventSetDisk(OnSetDiskList);
                deviceInformationForm.ShowDialog();
            }
        }

        private void ControlsDisable()
        {
            mySpaceForm.Disable();
            mySpaceForm.Enabled = false;
            fileTransmitForm.Enabled = false;
            shareSpaceForm.Enabled = false;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            Rectangle bounds = new Rectangle(PanelCtrol.Location.X, PanelCtrol.Location.Y, PanelCtrol.Width, PanelCtrol.Height);
            if (!PanelCtrol.ClientRectangle.Contains(e.Location))
            {
                mySpaceForm.DistoryReNameEditBox();
            }
        }

        private void OnAbortSoldeMexClick(object sender, EventArgs e)
        {

            AboutSoldeMexForm abortEmdev = new AboutSoldeMexForm();
            abortEmdev.ShowDialog();
        }

        private void ApplyResource()
        {
            lockMenuItem.Text = LanguageResx.GetLanResx("Locked");
            openToolStripMenuItem.Text = LanguageResx.GetLanResx("unLockTip1");
            exitToolStripMenuItem.Text = LanguageResx.GetLanResx("ExitToolStripMenu.Text");

            BtnAutoBackUp.ForText = LanguageResx.GetLanResx("BtnAutoBackUp.ForText");
            BtnMySpace.ForText = LanguageResx.GetLanResx("BtnMySpace.ForText");
            MyShare.ForText = LanguageResx.GetLanResx("BtnMyshare.ForText");
            BtnSharedSpace.ForText = LanguageResx.GetLanResx("BtnSharedSpace.ForText");
            BtnRecycleBin.ForText = LanguageResx.GetLanResx("BtnRecycle.ForText");
            
            BtnTransmit.ForText = LanguageResx.GetLanResx("BtnTransmit.ForText");
            updateToolStripMenuItem.Text = LanguageResx.GetLanResx("updateToolStripMenuItem.Text");
            exitStripMenuItem.Text = LanguageResx.GetLanResx("exitStripMenuItem.Text");

            SetToolStripMenuItem.Text = LanguageResx.GetLanResx("SettingForm.Text");
            feedbackStripMenuItem.Text = LanguageResx.GetLanResx("feedback");

            this.Text =  LanguageResx.GetLanResx("headerMf");
            showMainMenuItem.Text = LanguageResx.GetLanResx("Display_main"); //显示主界面

            ShowSettingMenuItem.Text = LanguageResx.GetLanResx("SettingForm.Text");  //设置界面
            

            exitLoginMenuItem.Text = LanguageResx.GetLanResx("exitStripMenuItem.Text");  //退出登录
            ExitMenuItem.Text = LanguageResx.GetLanResx("ExitToolStripMenu.Text");  // 退出程序


            //mini的菜单栏添加语言包
            MiniToolStripMenuItem_DeviceMsg.Text = LanguageResx.GetLanResx("deviceInfoToolStripMenu.Text");
            MiniToolStripMenuItem_About.Text = LanguageResx.GetLanResx("AboutStripMenuItem.Text");
            MiniToolStripMenuItem_Changedev.Text = LanguageResx.GetLanResx("changeDeviceToolStripMenu.Text");
            MiniToolStripMenuItem_ChangeUser.Text = LanguageResx.GetLanResx("changeAccountToolStripMenu.Text");
            MiniToolStripMenuItem_Exit.Text = LanguageResx.GetLanResx("ExitToolStripMenu.Text");
            MiniToolStripMenuItem_ParamSet.Text = LanguageResx.GetLanResx("ParamToolStripMenuItem.Text");
            MiniToolStripMenuItem_ShowMain.Text = LanguageResx.GetLanResx("Display_main"); //显示主界面
            //设置用户名所在位置
            setUserNameLocation();
            this.Refresh();
        }

        private void zhCNLanMenuItem_Click(object sender, EventArgs e)
        {
            LanguageResx.SwitchLanguage(LanguageResx.Language.CN);
            ApplyLanResx();
        }

        private void zhTWLanMenuItem_Click(object sender, EventArgs e)
        {
            LanguageResx.SwitchLanguage(LanguageResx.Language.TW);
            ApplyLanResx();
        }

        private void enLanMenuItem_Click(object sender, EventArgs e)
        {
            LanguageResx.SwitchLanguage(LanguageResx.Language.EN);
            ApplyLanResx();
        }

        private void ParamToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ParamSetForm paramSetForm = new ParamSetForm();
            paramSetForm.ShowDialog();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
        }
        
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
          
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.notifyIcon1.ContextMenuStrip = this.AccountMenuStrip;


            }
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Visible = true;

            }
        }

        private void MiniToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {

            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                DataInfoManager.Canmini = false;
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                this.Close();
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    DataInfoManager.Canmini = false;
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    this.Close();
                }
            }
        }

        private void MiniToolStripMenuItem_DeviceMsg_Click(object sender, EventArgs e)
        {
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGINOUT)
            {
                string str = "设备已断网4";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, str, true, "business");
                DorderixDialogResult reslut = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("netRequestExMf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                if (reslut == DorderixDialogResult.OK)
                {
                    OnExitAccountMenuClick(sender, e);
                }
            }
            else
            {
                deviceInformationForm = new DeviceInformationForm();
                deviceInformationForm.StartPosition = FormStartPosition.CenterScreen;
                deviceInformationForm.DeleteTransmit += new DeviceInformationForm.EventDeleteTransmit(OnDeleteTransmitByDiskName);
                deviceInformationForm.SetDiskList += new DeviceInformationForm.EventSetDisk(OnSetDiskList);
                deviceInformationForm.ShowDialog();
            }
        }

        private void MiniToolStripMenuItem_ShowMain_Click(object sender, EventArgs e)
        {
            this.Visible = true;
        }

        private void MiniToolStripMenuItem_Changedev_Click(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                SetFocusControl("切换设备");
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                DataInfoManager.Canmini = false;
                DataInfoManager.exitlogin = false;
                m_result = DialogResult.OK;
                DataInfoManager.ClearAll();
                ThreadManager.ForceClear();
                FileTransmit.ForceClear();
                WebRequestAPP.HttpUtility.ClearHttpException();
                BehaviorController.Distory();
                this.Close();
                
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    SetFocusControl("切换设备");
                    DataInfoManager.Canmini = false;
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    DataInfoManager.exitlogin = false;
                    m_result = DialogResult.OK;
                    DataInfoManager.ClearAll();
                    ThreadManager.ForceClear();
                    FileTransmit.ForceClear();
                    WebRequestAPP.HttpUtility.ClearHttpException();
                    BehaviorController.Distory();
                    this.Close();
                }
            }

        }

        private void MiniToolStripMenuItem_ChangeUser_Click(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                SetFocusControl("切换账户");
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                DataInfoManager.Canmini = false;
                DataInfoManager.exitlogin = false;
                m_result = DialogResult.OK;
                DataInfoManager.ClearAll();
                ThreadManager.ForceClear();
                FileTransmit.ForceClear();
                WebRequestAPP.HttpUtility.ClearHttpException();
                BehaviorController.Distory();
                this.Close();
                
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    SetFocusControl("切换账户");
                    DataInfoManager.Canmini = false;
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    DataInfoManager.exitlogin = false;
                    m_result = DialogResult.OK;
                    DataInfoManager.ClearAll();
                    ThreadManager.ForceClear();
                    FileTransmit.ForceClear();
                    WebRequestAPP.HttpUtility.ClearHttpException();
                    BehaviorController.Distory();
                    this.Close();
                }
            }
        }

        private void MiniToolStripMenuItem_ParamSet_Click(object sender, EventArgs e)
        {
            ParamSetForm paramSetForm_temp = new ParamSetForm();
            paramSetForm_temp.StartPosition = FormStartPosition.CenterScreen;
            paramSetForm_temp.ShowDialog();
        }

        private void MiniToolStripMenuItem_About_Click(object sender, EventArgs e)
        {
            AboutSoldeMexForm aboutEmdev = new AboutSoldeMexForm();
            aboutEmdev.StartPosition = FormStartPosition.CenterScreen;
            aboutEmdev.ShowDialog();
        }

        private void FeedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            FeedbackForm feedbackForm = new FeedbackForm();
            feedbackForm.ShowDialog();
        }

        public void backinloginthread()
        {
            BuriedPoint.updateLoginoutInfo();
            try
            {
                DeviceInfo device = DataInfoManager.GetLoginDevice();
                this.Invoke((MethodInvoker)delegate { timerView.Enabled = false; });
                string serverip = WebRequestAPP.HttpUtility.GetServerIP();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始重连", false, "business");
                if (serverip == "127.0.0.1") 
                {
                    if (!device.IsOrbweb()) {
                        DataInfoManager.StartOrbWeb(device.GetUUID());
                    } else {
                        tutk.StartTutk(device.GetUUID());
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "外网开始重连", false, "business");
                    Thread.Sleep(10000);}
                int errCode = 1;
                List<string> allaccountlist = DataInfoManager.GetAllAccount();
                if (allaccountlist == null)
                {
                    return;
                }
                string password = "";
                foreach (string temp in allaccountlist)
                {
                    string[] strarray = temp.Split(new char[] { '|' });
                    if (strarray.Length < 3)
                    {
                        continue;
                    }
                    if (DataInfoManager.GetCurrentUserName() == strarray[0])
                    {
                        password = strarray[2];
                        break;
                    }
                }
                DataInfoManager.backinresult = false;

                errCode = RequestManager.sendbackin(DataInfoManager.GetCurrentUserName(), password);
                if (errCode == 0)
                {
                    DataInfoManager.IsTokenChange = true;
                    if (!WebRequestAPP.HttpUtility.GetBaseOneSta())
                    {
                        DataInfoManager.backinTime = 0;
                        DataInfoManager.backinresult = false;
                        Thread updatedowntasklist = new Thread(new ThreadStart(startupdowntask));
                        updatedowntasklist.IsBackground = true;
                        updatedowntasklist.Start();
                    }
                    else
                    {
                        DataInfoManager.backinTime = 0;
                        DataInfoManager.sendheart = false;
                        Thread.Sleep(20000);
                        int redeartErrCode = RequestManager.sendreconncetheart();
                        if (redeartErrCode == 0)
                        {
                            Thread updatedowntasklist = new Thread(new ThreadStart(startupdowntask));
                            updatedowntasklist.IsBackground = true;
                            updatedowntasklist.Start();
                        }
                        DataInfoManager.sendheart = true;
                    }

                }
                else if (errCode == -1103)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        DorderixDialogResult reslut = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("exit_tips"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        if (reslut == DorderixDialogResult.OK)
                        {
                            object sender = new object();
                            EventArgs e = new EventArgs();
                            OnExitAccountMenuClick(sender, e);
                        }
                    });
                }
                else
                {
                    DataInfoManager.IsTokenChange = false;
                    Thread.Sleep(3000);
                }
                this.Invoke(backinloginUI);
            }
            catch (Exception ex) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "重连异常" + ex.Message, true, "business");
                try
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.BeginInvoke(backinloginUI);
                    }
                }
                catch (Exception)
                {
                }
                return;}
        }

        //启动自动备份传输列表线程
        public void startupdowntask()
        {
            fileTransmitForm.setliststart();
            DataInfoManager.backinresult = false;
        }
        //处理登录后 UI线程
        public void loginbackinUI()
        {
            timerView.Enabled = true;
        }

        private void LockImage_MouseHover(object sender, EventArgs e)
        {
            locktoolTip.AutoPopDelay = 2000;
            locktoolTip.InitialDelay = 500;
            locktoolTip.ReshowDelay = 1000;
            locktoolTip.Show(LanguageResx.GetLanResx("SecutiryTip"), this, LockImage.Location.X + LockImage.Width, LockImage.Location.Y + LockImage.Height);
        }

        private void LockImage_MouseLeave(object sender, EventArgs e)
        {
            locktoolTip.Hide(this);
        }

        private void LockImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (MySpaceForm.m_videoForm != null)
                {
                    MySpaceForm.m_videoForm.closeplayformNo();
                }
                if (mySpaceForm.m_picForm != null)
                {
                    try
                    {
                        mySpaceForm.m_picForm.Close();
                    }
                    catch
                    {
                    }
                }
                if (DataInfoManager.Canmini)
                {
                    DataInfoManager.SetLockStatue(true, DataInfoManager.GetCurrentUserName());
                    this.Visible = false;
                    notifyIcon2.Visible = true;
                    notifyIcon1.Visible = false;
                    myLock = new LockTipForm();
                    this.LockDelegate();
                    myLock.StartPosition = FormStartPosition.CenterScreen;
                    myLock.ShowDialog();
                }
                else
                {
                    DataInfoManager.Canmini = true;
                    ThreadManager.ThreadForceStop();
                }


            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myLock.Dispose();
            myLock = new LockTipForm();
            this.LockDelegate();
            myLock.StartPosition = FormStartPosition.CenterScreen;
            myLock.ShowDialog();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                DataInfoManager.Canmini = false;
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                this.Close();
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    DataInfoManager.Canmini = false;
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    this.Close();
                }
            }
        }

        private void notifyIcon2_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.notifyIcon2.ContextMenuStrip = this.LockMenuStrip;
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                myLock.Dispose();
                myLock = new LockTipForm();
                this.LockDelegate();
                myLock.StartPosition = FormStartPosition.CenterScreen;
                myLock.ShowDialog();
            }
        }


        private void updateToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

            if (DataInfoManager.m_NewversionInfo != null)
            {
                if (!string.IsNullOrEmpty(DataInfoManager.m_NewversionInfo.m_Version))
                {
                    string s1 = ServerMsg.SOURCEVERSION_WINDOWS;

                    if (!UpdateClass.versioncompare(DataInfoManager.m_NewversionInfo.m_Version))
                    {
                        System.Drawing.Image updatetipmg = Properties.Resources.newtips;
                        DorderixMessageBox newUpdateForm = new DorderixMessageBox();
                        newUpdateForm.SetMessageBox(LanguageResx.GetLanResx("updatefinshAf"), LanguageResx.GetLanResx("updatetipstitleAf"), DorderixMessageBoxButtons.OK, updatetipmg);
                        newUpdateForm.ShowDialog();
                        DorderixDialogResult tip = newUpdateForm.GetMessageBoxResult();
                        newUpdateForm.Dispose();
                    }
                    else
                    {
                        UpdateTipForm newUpdateForm = new UpdateTipForm();
                        newUpdateForm.Closeevent += new UpdateTipForm.EventDeleteFile(OnUpdateClose);
                        newUpdateForm.ShowDialog();

                    }
                }

            }
            else
            {
                System.Drawing.Image updatetipmg = Properties.Resources.errortips;
                DorderixMessageBox updatetips = new DorderixMessageBox();
                updatetips.SetMessageBox(LanguageResx.GetLanResx("submit_tips3"), LanguageResx.GetLanResx("updatetipstitleAf"), DorderixMessageBoxButtons.OK, updatetipmg);
                updatetips.ShowDialog();
                DorderixDialogResult tip = updatetips.GetMessageBoxResult();
                updatetips.Dispose();
            }

        }

        private void SetToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            hiksetting.ShowDialog();
        }

        private void feedbackStripMenuItem_Click(object sender, EventArgs e)
        {
            FeedbackForm feedbackForm = new FeedbackForm();
            feedbackForm.ShowDialog();
        }

        private void exitStripMenuItem_Click_1(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                SetFocusControl("退出当前账户");
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());

                DataInfoManager.exitlogin = false;
                m_result = DialogResult.OK;
                DataInfoManager.ClearAll();
                ThreadManager.ForceClear();
                FileTransmit.ForceClear();
                WebRequestAPP.HttpUtility.ClearHttpException();
                BehaviorController.Distory();
                DataInfoManager.Canmini = false;
                try
                {
                    if (MySpaceForm.m_videoForm != null)
                    {
                        MySpaceForm.m_videoForm.closeplayformNo();
                    }
                }
                catch (Exception)
                {
                }
                this.Close();
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    SetFocusControl("退出当前账户");
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    DataInfoManager.exitlogin = false;
                    m_result = DialogResult.OK;
                    DataInfoManager.ClearAll();
                    ThreadManager.ForceClear();
                    FileTransmit.ForceClear();
                    WebRequestAPP.HttpUtility.ClearHttpException();
                    BehaviorController.Distory();
                    DataInfoManager.Canmini = false;
                    try
                    {
                        if (MySpaceForm.m_videoForm != null)
                        {
                            MySpaceForm.m_videoForm.closeplayformNo();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    this.Close();
                }
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                bool isKeyBord = DataInfoManager.GetIsLock(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
                String automatic = DataInfoManager.IniReadValue("LoginSetting", "autoLogin");
                String remeberpassword = DataInfoManager.IniReadValue("LoginDetial", "remberPassword");
                bool automaticBool = false;
                bool remeberpasswordBool = false;
                if (!string.IsNullOrEmpty(automatic)) {
                    automaticBool = bool.Parse(automatic);
                }
                if (!string.IsNullOrEmpty(remeberpassword)) {
                    remeberpasswordBool = bool.Parse(remeberpassword);
                }
                if (isKeyBord && DataInfoManager.isOpen && automaticBool || isKeyBord && DataInfoManager.isOpen && remeberpasswordBool)
                {
                    this.Visible = false;
                    notifyIcon1.Visible = false;
                    notifyIcon2.Visible = true;
                    myLock.Dispose();
                    myLock = new LockTipForm();
                    this.LockDelegate();
                    myLock.StartPosition = FormStartPosition.CenterScreen;
                    myLock.ShowDialog();
                }
		        string sessionset = DataInfoManager.GetShareSessionId(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
                if(string.IsNullOrEmpty(sessionset)){
                    DataInfoManager.shareSessionId = "";
                }else{
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"进入Form_Load设置",false,"business");
                    Thread sessionthread = new Thread(new ParameterizedThreadStart(this.getSessionId));
                    sessionthread.IsBackground = true;
                    sessionthread.Start(sessionset);
                }
            }
            catch (Exception ex)
            {
                return;

            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)//严格退出
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                DataInfoManager.Canmini = false;
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                this.Close();
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    DataInfoManager.Canmini = false;
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    this.Close();
                }
            }
            //杀死更新线程
            try
            {
                System.Diagnostics.Process[] arrProcess = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process p in arrProcess)
                {
                    if (p.ProcessName.Equals("soldemexupdate.exe", StringComparison.CurrentCultureIgnoreCase)) {
                        p.Kill();
                        break;
                    }
                }
            }
            catch { }
        }

        private void exitLoginMenuItem_Click(object sender, EventArgs e)
        {
            int tasknums = gettasknums();
            if (tasknums == 0)
            {
                SetFocusControl("退出当前账户");
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());

                DataInfoManager.exitlogin = false;
                m_result = DialogResult.OK;
                DataInfoManager.ClearAll();
                ThreadManager.ForceClear();
                FileTransmit.ForceClear();
                WebRequestAPP.HttpUtility.ClearHttpException();
                BehaviorController.Distory();
                DataInfoManager.Canmini = false;
                try
                {
                    if (MySpaceForm.m_videoForm != null)
                    {
                        MySpaceForm.m_videoForm.closeplayformNo();
                    }
                }
                catch (Exception)
                {
                }
                this.Close();
            }
            else
            {
                DialogResult resul = CloseTipsForm.ShowWarningMessageBox(tasknums);
                if (resul == DialogResult.OK)
                {
                    SetFocusControl("退出当前账户");
                    DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                    DataInfoManager.exitlogin = false;
                    m_result = DialogResult.OK;
                    DataInfoManager.ClearAll();
                    ThreadManager.ForceClear();
                    FileTransmit.ForceClear();
                    WebRequestAPP.HttpUtility.ClearHttpException();
                    BehaviorController.Distory();
                    DataInfoManager.Canmini = false;
                    try
                    {
                        if (MySpaceForm.m_videoForm != null)
                        {
                            MySpaceForm.m_videoForm.closeplayformNo();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    this.Close();
                }
            }

        }

        private void ShowSettingMenuItem_Click(object sender, EventArgs e)
        {
            
                hiksetting.ShowDialog();
           
        }

        private void showMainMenuItem_Click(object sender, EventArgs e)
        {
            this.Visible = true;
        }
        private void OnUpdateClose(object sender, EventArgs e)
        {
            try
            {
                DataInfoManager.Canmini = false;
                DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", true.ToString());
                this.Close();
            }
            catch
            {
                return;
            }
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {

        }

        private void lockMenuItem_Click(object sender, EventArgs e)
        {
           
            if (MySpaceForm.m_videoForm != null)
            {
                MySpaceForm.m_videoForm.closeplayformNo();
            }
            if (mySpaceForm.m_picForm != null)
            {
                try
                {
                    mySpaceForm.m_picForm.Close();
                }
                catch
                { }
            }
            try
            {
                int openFormsCount = System.Windows.Forms.Application.OpenForms.Count;
                int k = 0;
                while (k < openFormsCount)
                {
                    string formName = System.Windows.Forms.Application.OpenForms[k].Name;
                    if (formName != "MainForm" && formName != "MySpaceForm" && formName != "MyShareForm"
                        && formName != "FileTransmitForm" && formName != "RecycleSpaceForm" && formName != "MyshareBindForm")
                    {
                        System.Windows.Forms.Application.OpenForms[k].Visible = false;
                    }
                    k++;
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "关闭窗口异常", false, "business");
            }

            if (DataInfoManager.Canmini)
            {
                DataInfoManager.SetLockStatue(true, DataInfoManager.GetCurrentUserName());
                this.Visible = false;
                notifyIcon2.Visible = true;
                notifyIcon1.Visible = false;
                myLock = new LockTipForm();
                this.LockDelegate();
                Size realSize = Screen.PrimaryScreen.WorkingArea.Size;
                myLock.Left = (realSize.Width - myLock.Width) / 2;
                myLock.Top = (realSize.Height - myLock.Height) / 2;
                myLock.StartPosition = FormStartPosition.CenterScreen;
                myLock.Show();
            }
            else
            {
                DataInfoManager.Canmini = true;
                ThreadManager.ThreadForceStop();
            }

        }

        private void label1_Click(object sender, EventArgs e)
        {
            DorderixMessageBox updatetips = new DorderixMessageBox();
            updatetips.m_font = new Font("微软雅黑", 11.25f, System.
                Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            updatetips.TitleLocation = new Point(19, 14);
            updatetips.M_size = new Size(30, 25);
            updatetips.M_Y = 12;
            updatetips.M_X = 35;
            updatetips. IsChangeFont=true;
            updatetips.SetMessageBox(LanguageResx.GetLanResx("overShareCount"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.ShareYesOrCancel);
            updatetips.ShowDialog();
        }
        //我的分享
        private void MyShare_Click(object sender, EventArgs e)
        {
            
            DataInfoManager.SaveToBuffer();
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_SHARE);
               string phonenumber = DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
               string code = DataInfoManager.GetAreaCode(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
               if (string.IsNullOrEmpty(phonenumber))
               {
                   try
                   { 
                    RequestManager.sendGetuseinfo();
                    phonenumber = DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
                    code = DataInfoManager.GetAreaCode(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
                   }
                   catch{}
               }
               if (string.IsNullOrEmpty(DataInfoManager.shareSessionId) || string.IsNullOrEmpty(phonenumber))
               {//表示没有注册，则首先需要进入绑定手机号然后进入注册，之后显示我的分享列表界面
                    mysharebind.Dock = DockStyle.Fill;
                    mysharebind.TopLevel = false;
                    mysharebind.FormBorderStyle = FormBorderStyle.None;
                    mysharebind.changeForm-=new MyshareBindForm.EventchangeForm(changeshareForm);
                    mysharebind.changeForm+=new MyshareBindForm.EventchangeForm(changeshareForm);
                    mysharebind.settimer(true);
                    if (string.IsNullOrEmpty(phonenumber))
                    {
                        try
                        {
                            PanelCtrol.Controls.Clear();
                            if (DataInfoManager.Getversionwith1_33() == true)
                            {
                                mysharebind.settips(0);
                            }
                            else {mysharebind.settips(2);}
                            PanelCtrol.Controls.Add(mysharebind);
                        }
                        catch{}
                        mysharebind.Show();
                    }
                    else {
                        try {
                            PanelCtrol.Controls.Clear();
                            mysharebind.settips(1);
                            PanelCtrol.Controls.Add(mysharebind);
                        }
                        catch {}
                      mysharebind.Show();
                    }
                    mysharebind.Visible = true;
               }
               else 
               {//表示注册过则需要进入分享列表界面
                myshareform.Dock = DockStyle.Fill;
                 myshareform.TopLevel = false;
                 myshareform.FormBorderStyle = FormBorderStyle.None;
                try
                {
                    PanelCtrol.Controls.Clear();
                    PanelCtrol.Controls.Add(myshareform);
                    myshareform.Show();
                    myshareform.SetFileList();
                    myshareform.ClearFileList();
                    Thread GetSharelist_Thread = new Thread(new ThreadStart(RequestManager.GetSharelistthread));
                    GetSharelist_Thread.IsBackground = true;
                    GetSharelist_Thread.Start();

                    if (DataInfoManager.GetCurrFileList())
                    {
                        myshareform.UpDateFileList(true);
                    }
                    else
                    {
                        myshareform.UpDateFileList(true);
                        myshareform.SetLoadingCircle(true);
                    }
                }
                catch { }
                myshareform.Visible = true;
               }
               fileTransmitForm.Visible = false;
               mySpaceForm.Visible = false;
               recylespaceForm.Visible = false;
               SetButtonFocusStyle(this.MyShare);
               SetButtonBackImage(MyShare, Properties.Resources.share_move);
               SetButtonBackImage(BtnRecycleBin, Properties.Resources.share_move);
               SetButtonBackImage(BtnSharedSpace, Properties.Resources.share_def1);
               SetButtonBackImage(BtnMySpace, Properties.Resources.my_def);
               SetButtonBackImage(BtnTransmit, Properties.Resources.tran_def);
               SetButtonBackImage(BtnRecycleBin, Properties.Resources.删除1);
            
        }
        public void changeshareForm(object sender, EventArgs e)
        {//手机号绑定且完成注册之后切换界面
            myshareform.Dock = DockStyle.Fill;
            myshareform.TopLevel = false;
            myshareform.FormBorderStyle = FormBorderStyle.None;
            try
            {
                PanelCtrol.Controls.Clear();
                PanelCtrol.Controls.Add(myshareform);
                myshareform.Show();
                myshareform.SetFileList();
                myshareform.ClearFileList();
                Thread GetSharelist_Thread = new Thread(new ThreadStart(RequestManager.GetSharelistthread));
                GetSharelist_Thread.IsBackground = true;
                GetSharelist_Thread.Start();
            }
            catch { }
        }
        public void GetSharelistthread()
        {
            MSG msg = new MSG();
            msg.errCode = ERR_CODE.OPERATION_FAILED;
            msg.bFlag = false;
            string errCode = "";
            ShareBackData data =RequestManager.GetShareFileList(DataInfoManager.shareSessionId,ref errCode);
            if(data!=null)
            {
                if (data.shareRecordList != null)
                {
                    int count = data.shareRecordList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        data.shareRecordList[i].currentTime = data.currentTime;
                        DataInfoManager.AddShareFileItem(data.shareRecordList[i], ACTION_FROM.FROM_SHARE);
                    }
                    DataInfoManager.m_listShareFile = data.shareRecordList;
                    msg.bFlag = true;
                    msg.errCode = ERR_CODE.OPERATION_SUCCESS;
                }
            }
            else
            {
                try { if (!string.IsNullOrEmpty(errCode)) { msg.errCode = (ERR_CODE)int.Parse(errCode); } }
                catch { }
            }
            msg.cmdType = CmdType.SHARE;
            msg.actionType =ACTION_TYPE.GET_SHARE_LIST;
            msg.from = ACTION_FROM.FROM_SHARE;
            MessageManager.AddMsg(msg);

            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DorderixBindTelForm dorderixTel1 = new DorderixBindTelForm();
            dorderixTel1.Show();

        }

        public void buttonposupdate()
        {
            Point[] pointArray = new Point[5];
            pointArray[0] = new Point(0, 64);
            pointArray[1] = new Point(0, 112);
            pointArray[2] = new Point(0, 160);
            pointArray[3] = new Point(0, 208);
            pointArray[4] = new Point(0, 252);
            int num = 0;
            BtnMySpace.Location = pointArray[num];
            num++;
            if(!DataInfoManager.IsExistShareSpace()){
                BtnSharedSpace.Visible = false;
            }else{
                BtnSharedSpace.Location = pointArray[num];
                BtnSharedSpace.Visible = true;
                num++;
            }
            if (DataInfoManager.Getversionwith1_33()) {
                MyShare.Location = pointArray[num];
                MyShare.Visible = true;
                num++;
            }
            else { MyShare.Visible = false; }
            if ( DataInfoManager.Getversionwith1_28() == false || !DataInfoManager.IsExistShareSpace()) {
                BtnRecycleBin.Visible = false;
            }
            else
            { 
                BtnRecycleBin.Location = pointArray[num];
                BtnRecycleBin.Visible = true;
                num++;
            }
            BtnTransmit.Location = pointArray[num];
        }

    }
}
