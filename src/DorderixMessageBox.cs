/*
 * Shows a custom-painted message window whose content, caption, optional tips line, check box
 * text, image and button style are stored by SetMessageBox and turned into layout only when the
 * form paints. OnPaint measures the text with Drawtext and DrawtextTips without drawing, sizes the
 * window from those results, then draws the text and image and places buttons through AddButton. A
 * few button instances are shared by every style, and each one always reports through the same
 * click handler. OnConfirmClick, OnCancerClick and OnAbortClick turn the current style into a
 * DorderixDialogResult, store it and close the form, and callers read it back with
 * GetMessageBoxResult and GetCheckBoxResult. Tool-tip style windows get no buttons and close
 * themselves from a 50 ms timer started by ShowToolTipMessageBox.
 */
using SoldeMex.Forms;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex

{
    /// <summary>
    /// 消息框类
    /// </summary>
    public class DorderixMessageBox : DorderixBaseForm
    {
        /// <summary>
        /// Button style chosen by the SetMessageBox overloads that take one. OnPaint, AddButton,
        /// Drawtext and all three click handlers branch on it, so it decides the window size, the
        /// font, which buttons appear and what each click returns. Until one of those overloads
        /// runs it keeps the enum's default value.
        /// </summary>
        private DorderixMessageBoxButtons m_dorderixMessagebutton;//按钮类型
        /// <summary>
        /// Caption copied into Form.Text on every paint, so a new value set after the window is
        /// shown appears at the next repaint.
        /// </summary>
        private string m_strCaption = ""; //标题
        /// <summary>
        /// Main message measured and drawn by Drawtext. The empty default measures as a narrow
        /// single line, so the window falls back to its minimum width of 320.
        /// </summary>
        private string m_strContentText = "";//内容
        /// <summary>
        /// When this is non-empty, OnPaint adds 20 pixels of height, and the OK, OKCancel and
        /// CancelOK styles add the check box. The styles whose names end in CheckBox add the check
        /// box whatever this holds.
        /// </summary>
        private string m_strCheckBoxText = "";//是否询问下次
        /// <summary>
        /// Secondary text drawn in a smaller font below the main text by DrawtextTips. OnPaint
        /// treats the empty string as "no tips line" and then skips both the measuring and the
        /// drawing pass.
        /// </summary>
        private string m_strContentTipsTest = "";//提示文字
        /// <summary>
        /// Receives the height returned by the measuring pass of DrawtextTips.
        /// </summary>
        private int contentHeighttips = 0;
        /// <summary>
        /// Optional picture drawn at 32×32 to the left of the message. Null means no picture is
        /// drawn.
        /// </summary>
        private Image m_MessageBoxImage = null;
        /// <summary>
        /// Wrap threshold in pixels for Drawtext and DrawtextTips. Text measuring under 300 is
        /// drawn on one centred line. Wider text is broken into lines, and the width it reports
        /// becomes exactly 300.
        /// </summary>
        private int m_nTextMaxWidth = 300; //内容最大显示宽度

        /// <summary>
        /// Primary button shared by most styles, where it is labelled OK, Yes, Retry or Cover. Its
        /// Click is wired once to OnConfirmClick, so what it returns depends only on the current
        /// style.
        /// </summary>
        private DorderixButton messageButtonOKOrYesOrRetry = new DorderixButton();
        /// <summary>
        /// Secondary button used by almost every style, labelled Cancel, No, Retain or Combine. Its
        /// Click always goes to OnCancerClick, which picks the matching result from the style.
        /// </summary>
        private DorderixButton messageButtonCancelOrNo = new DorderixButton();
        /// <summary>
        /// Third button, used as Skip in the three-button styles. Its Click always goes to
        /// OnAbortClick.
        /// </summary>
        private DorderixButton messageButtonAbort = new DorderixButton();
        /// <summary>
        /// Confirm-type buttons for the Experience, confirmnow and bindorconfirm styles. All three
        /// route to OnConfirmClick, whose else branch yields OK for these styles because none of
        /// them is tested there.
        /// </summary>
        private DorderixButton messageExperienceNow = new DorderixButton();
        private DorderixButton messageConfirmNow = new DorderixButton();
        private DorderixButton messageBindOrConfirm = new DorderixButton();
        /// <summary>
        /// The single check box instance. AddButton adds it only in the styles that show it, and
        /// GetCheckBoxResult reads its state after the form closes.
        /// </summary>
        CheckBox checkBox = new CheckBox();

        /// <summary>
        /// Height from the measuring pass of Drawtext. OnPaint uses it for the window height,
        /// AddButton for the button row's y position, and the image and the tips text use it for
        /// their vertical offsets.
        /// </summary>
        private int m_nTextHeight = 0;   //内容文本高度
        /// <summary>
        /// Width of the last text measured. Both Drawtext and DrawtextTips write it, and
        /// DrawtextTips runs second. So when a tips line exists, OnPaint sizes the window and
        /// places the image from the tips width, not the main text's width.
        /// </summary>
        private int m_nTextWidth = 0;     //内容文本宽度
        /// <summary>
        /// Set to true only by OnConfirmClick and to false by the other two handlers. The detailed
        /// outcome is kept in m_dorderixDialogRet.
        /// </summary>
        private bool m_bResult = false;  //按钮点击后的结果 true确定 false取消
        /// <summary>
        /// Starts as Cancel, so a window closed without any button, or read before it closes,
        /// reports Cancel.
        /// </summary>
        private DorderixDialogResult m_dorderixDialogRet = DorderixDialogResult.Cancel;  //对话框返回值
        private bool m_bAutoHide = false;
        /// <summary>
        /// Reset each time a tool-tip is shown. OnTimerTick measures the elapsed display time from
        /// this moment.
        /// </summary>
        private DateTime m_startTime = DateTime.Now;
        /// <summary>
        /// Created anew by each ShowToolTipMessageBox call. It stays null for ordinary dialogs,
        /// whose close comes from a button instead.
        /// </summary>
        private System.Windows.Forms.Timer m_showTimer = null;

        /// <summary>
        /// Lifetime threshold in seconds that OnTimerTick compares against. It stays 1.0 unless the
        /// duration overload of ShowToolTipMessageBox replaces it.
        /// </summary>
        private double second = 1.0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DorderixMessageBox()
        {
            // The designer setup runs first, setting client size, font, icon, padding and start
            // position. The assignments below then override those values.
            InitializeComponent();

            // Starting size only. OnPaint replaces it with a size computed from the measured text
            // on the first paint.
            Size = new Size(348, 153);//窗体初始大小
            IsMessageBox = true;
            ShowIcon = true;

            // Primary button look: a filled blue face with separate left and right shades for
            // normal, hover and pressed states, white text, 2 px rounded corners and no border.
            // The Experience, confirmnow and bindorconfirm buttons below repeat this scheme at
            // 10.5 pt.
            messageButtonOKOrYesOrRetry.IsChangingColor = true;
            messageButtonOKOrYesOrRetry.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            messageButtonOKOrYesOrRetry.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            messageButtonOKOrYesOrRetry.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            messageButtonOKOrYesOrRetry.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            messageButtonOKOrYesOrRetry.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(145)))), ((int)(((byte)(255)))));
            messageButtonOKOrYesOrRetry.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            messageButtonOKOrYesOrRetry.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            messageButtonOKOrYesOrRetry.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            messageButtonOKOrYesOrRetry.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            messageButtonOKOrYesOrRetry.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            messageButtonOKOrYesOrRetry.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            messageButtonOKOrYesOrRetry.ForBackColor = Color.White;
            messageButtonOKOrYesOrRetry.ForMouseDownBackColor = Color.White;
            messageButtonOKOrYesOrRetry.ForMouseOverBackColor = Color.White;
            messageButtonOKOrYesOrRetry.Radius = 2;
            messageButtonOKOrYesOrRetry.HasBorder = false;
            messageButtonOKOrYesOrRetry.IsRoundRect = true;
            messageButtonOKOrYesOrRetry.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // Handlers are subscribed only here. AddButton later just relabels, resizes and moves
            // the buttons, so repeated paints never add a second handler.
            messageButtonOKOrYesOrRetry.Click += new EventHandler(this.OnConfirmClick);


            // Secondary button look: white face with a light-blue border and blue text, turning
            // pale blue on hover and press. It has a border and rounded corners, unlike the
            // primary button.
            messageButtonCancelOrNo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            messageButtonCancelOrNo.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(137)))), 255);
            messageButtonCancelOrNo.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(137)))), 255);
            messageButtonCancelOrNo.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(137)))), 255);
            messageButtonCancelOrNo.ButtonBackColor = Color.White;
            messageButtonCancelOrNo.ButtonbackImage = null;
            messageButtonCancelOrNo.ButtonImagePosition = new Point(0, 0);
            messageButtonCancelOrNo.ButtonImageSize =new Size(25, 25);
            messageButtonCancelOrNo.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), 252);
            messageButtonCancelOrNo.ButtonMouseDownImage = null;
            messageButtonCancelOrNo.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), 252);
            messageButtonCancelOrNo.ButtonMouseOverImage = null;
            messageButtonCancelOrNo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            messageButtonCancelOrNo.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(140)))), 223);
            messageButtonCancelOrNo.ForMouseDownBackColor = Color.White;
            messageButtonCancelOrNo.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(140)))), 223);
            messageButtonCancelOrNo.Radius = 2;
            messageButtonCancelOrNo.HasBorder = true;
            messageButtonCancelOrNo.IsRoundRect = true;
            messageButtonCancelOrNo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            // Every style that shows this button reports through OnCancerClick, which maps the
            // press to Cancel, No, Retain or Combine depending on the style.
            messageButtonCancelOrNo.Click += new EventHandler(this.OnCancerClick);


            // Skip/Abort button look: a solid blue face with a visible border and white text,
            // darker on press and lighter on hover.
            messageButtonAbort.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            messageButtonAbort.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            messageButtonAbort.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            messageButtonAbort.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            messageButtonAbort.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            messageButtonAbort.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            messageButtonAbort.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            messageButtonAbort.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            messageButtonAbort.ForBackColor = Color.White;
            messageButtonAbort.ForMouseDownBackColor = Color.White;
            messageButtonAbort.ForMouseOverBackColor = Color.White;
            messageButtonAbort.Radius = 2;
            messageButtonAbort.HasBorder = true;
            messageButtonAbort.IsRoundRect = true;
            messageButtonAbort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            messageButtonAbort.Click += new EventHandler(this.OnAbortClick);


            // Experience button, same scheme as the primary button at 10.5 pt. AddButton replaces
            // its size and font depending on the interface language each time it is laid out.
            messageExperienceNow.IsChangingColor = true;
            messageExperienceNow.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            messageExperienceNow.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            messageExperienceNow.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            messageExperienceNow.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            messageExperienceNow.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(145)))), ((int)(((byte)(255)))));
            messageExperienceNow.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            messageExperienceNow.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            messageExperienceNow.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            messageExperienceNow.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            messageExperienceNow.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            messageExperienceNow.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            messageExperienceNow.ForBackColor = Color.White;
            messageExperienceNow.ForMouseDownBackColor = Color.White;
            messageExperienceNow.ForMouseOverBackColor = Color.White;
            messageExperienceNow.Radius = 2;
            messageExperienceNow.HasBorder = false;
            messageExperienceNow.IsRoundRect = true;
            messageExperienceNow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            messageExperienceNow.Click += new EventHandler(this.OnConfirmClick);

            // Button shown only by the confirmnow style. It is styled like the primary button and
            // confirms through OnConfirmClick.
            messageConfirmNow.IsChangingColor = true;
            messageConfirmNow.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            messageConfirmNow.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            messageConfirmNow.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            messageConfirmNow.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            messageConfirmNow.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(145)))), ((int)(((byte)(255)))));
            messageConfirmNow.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            messageConfirmNow.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            messageConfirmNow.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            messageConfirmNow.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            messageConfirmNow.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            messageConfirmNow.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            messageConfirmNow.ForBackColor = Color.White;
            messageConfirmNow.ForMouseDownBackColor = Color.White;
            messageConfirmNow.ForMouseOverBackColor = Color.White;
            messageConfirmNow.Radius = 2;
            messageConfirmNow.HasBorder = false;
            messageConfirmNow.IsRoundRect = true;
            messageConfirmNow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            messageConfirmNow.Click += new EventHandler(this.OnConfirmClick);

            // Button shown only by the bindorconfirm style. It is styled like the primary button
            // and confirms through OnConfirmClick.
            messageBindOrConfirm.IsChangingColor = true;
            messageBindOrConfirm.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            messageBindOrConfirm.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            messageBindOrConfirm.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            messageBindOrConfirm.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            messageBindOrConfirm.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(145)))), ((int)(((byte)(255)))));
            messageBindOrConfirm.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            messageBindOrConfirm.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            messageBindOrConfirm.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            messageBindOrConfirm.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            messageBindOrConfirm.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            messageBindOrConfirm.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            messageBindOrConfirm.ForBackColor = Color.White;
            messageBindOrConfirm.ForMouseDownBackColor = Color.White;
            messageBindOrConfirm.ForMouseOverBackColor = Color.White;
            messageBindOrConfirm.Radius = 2;
            messageBindOrConfirm.HasBorder = false;
            messageBindOrConfirm.IsRoundRect = true;
            messageBindOrConfirm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            messageBindOrConfirm.Click += new EventHandler(this.OnConfirmClick);

            // The check box sizes itself to its text, with a flat look on a white background. Its
            // caption, name and position are filled in by AddButton only when a style shows it.
            checkBox.AutoSize = true;
            checkBox.BackColor = Color.White;
            checkBox.FlatStyle = FlatStyle.Flat;
            checkBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            checkBox.ForeColor = Color.FromArgb(75, 75, 75);
            checkBox.TabIndex = 10;
            checkBox.UseVisualStyleBackColor = false;
            // The handler body is empty. The checked state matters only when it is read through
            // GetCheckBoxResult.
            checkBox.CheckedChanged += new System.EventHandler(OnCheckedChanged);
        }

        public void setDorderixMessageSize(int width, int height)
        {
            // This sets the size immediately, but OnPaint assigns Size again on every paint. The
            // value set here therefore lasts only until the next paint.
            Size = new Size(width, height);
        }

        public void OnCheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 确认按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnConfirmClick(object sender, System.EventArgs e)
        {
            // Maps the primary button to a result by style. OKCancel and CancelOK give OK, both
            // Yes/No styles give Yes, and the two retry styles give Retry. The four Cover styles
            // give Cover. Any other style, such as OK, Experience, confirmnow, bindorconfirm or
            // ShareYesOrCancel, falls to OK.
            if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.OKCancel)
            {
                m_dorderixDialogRet = DorderixDialogResult.OK;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CancelOK)
            {
                m_dorderixDialogRet = DorderixDialogResult.OK;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNo)
            {
                m_dorderixDialogRet = DorderixDialogResult.Yes;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetryCancel)
            {
                m_dorderixDialogRet = DorderixDialogResult.Retry;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Retry;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNoCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Yes;
            }
            else
            {
                m_dorderixDialogRet = DorderixDialogResult.OK;
            }

            // The result must be stored before Close. Closing ends the blocking ShowDialog in the
            // static helpers, which then read m_dorderixDialogRet.
            m_bResult = true;//对话框按钮结果
            this.Close();
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnCancerClick(object sender, System.EventArgs e)
        {
            // Maps the secondary button by style. OK/Cancel and retry styles give Cancel, both
            // Yes/No styles give No, and the Cover styles give Retain or Combine to match the
            // label AddButton gave the button. Other styles, including Experience, confirmnow and
            // ShareYesOrCancel, give Cancel.
            if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.OKCancel)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CancelOK)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNo)
            {
                m_dorderixDialogRet = DorderixDialogResult.No;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetryCancel)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Retain;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Combine;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Combine;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Retain;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNoCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.No;
            }
            else
            {
                m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }

            // A false flag here means the secondary button closed the form. Callers that need
            // Retain or Combine must use GetMessageBoxResult.
            m_bResult = false;//对话框按钮结果
            this.Close();
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAbortClick(object sender, System.EventArgs e)
        {
            // Gives Skip for the four Cover styles and RetrySkipCancelCheckBox, where AddButton
            // labels this button Skip. AbortRetryIgnore and every other style give Abort.
            if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.AbortRetryIgnore)
            {
                m_dorderixDialogRet = DorderixDialogResult.Abort;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else
            {
                m_dorderixDialogRet = DorderixDialogResult.Abort;
            }

            m_bResult = false;//对话框按钮结果
            this.Close();
        }
        /// <summary>
        /// 获取返回的类型;
        /// </summary>
        /// <returns></returns>
        public DorderixDialogResult GetMessageBoxResult()
        {
            // Meaningful once the form has closed. Before any button is pressed it still holds the
            // initial Cancel.
            return m_dorderixDialogRet;
        }
        /// <summary>
        /// 获取复选框选中状态；
        /// </summary>
        /// <returns></returns>
        public bool GetCheckBoxResult()
        {
            // Reads the live check box, which keeps its state after Close. It can therefore be
            // called once the modal call has returned.
            return checkBox.Checked;
        }

        /// <summary>
        /// 设置提示消息内容
        /// </summary>
        /// <param name="strText">内容</param>
        /// <returns></returns>
        public int SetMessageBox(string strText)
        {
            // Every overload returns 0 and assigns only the fields it takes. Omitted fields keep
            // earlier values, so reusing one instance can carry over an old image, tips line,
            // check box text or style.
            int nParamRet = 0;
            this.m_strContentText = strText;
            return nParamRet;
        }
        /// <summary>
        /// 设置提示消息内容和标题
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public int SetMessageBox(string strText, string caption)
        {
            // Leaves the button style untouched, so the box keeps whatever style was set before,
            // or the enum default on a new instance.
            int nParamRet = 0;
            this.m_strContentText = strText;
            this.m_strCaption = caption;
            return nParamRet;
        }
        /// <summary>
        ///  设置提示消息内容和标题和按钮样式
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public int SetMessageBox(string strText, string caption, DorderixMessageBoxButtons buttons)
        {
            // The overload the static helpers use. It fixes the style that all later paints and
            // click handlers branch on.
            int nParamRet = 0;
            this.m_strContentText = strText;
            this.m_strCaption = caption;
            this.m_dorderixMessagebutton = buttons;
            return nParamRet;
        }
        /// <summary>
        ///  设置提示消息内容和标题和按钮样式和图片
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="image"></param>
        /// <returns></returns>
        public int SetMessageBox(string strText, string caption, DorderixMessageBoxButtons buttons, Image image)
        {
            // Adds a picture, which OnPaint draws at 32×32 to the left of the text on every paint.
            int nParamRet = 0;
            this.m_strContentText = strText;
            m_MessageBoxImage = image;
            this.m_strCaption = caption;
            this.m_dorderixMessagebutton = buttons;
            return nParamRet;
        }
        /// <summary>
        /// 设置提示内容 标题 复选框标题 按钮样式 图片
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="caption"></param>
        /// <param name="checkBoxText"></param>
        /// <param name="buttons"></param>
        /// <param name="image"></param>
        /// <returns></returns>
        public int SetMessageBox(string strText, string caption, string checkBoxText, DorderixMessageBoxButtons buttons, Image image)
        {
            // A non-empty check box text also makes OnPaint reserve 20 extra pixels of height, and
            // lets the OK, OKCancel and CancelOK styles show the check box.
            int nParamRet = 0;
            this.m_strContentText = strText;
            this.m_strCheckBoxText = checkBoxText;
            m_MessageBoxImage = image;
            this.m_strCaption = caption;
            this.m_dorderixMessagebutton = buttons;
            return nParamRet;
        }
        /// <summary>
        /// 设置提示内容（h1文本） label提示文字 标题 按钮样式
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="strTextTips"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public int SetMessageBox(string strText, string strTextTips, string caption, DorderixMessageBoxButtons buttons)
        {
            // Watch the argument order: the second string is the tips line and the third is the
            // caption, unlike the picture overload where the second string is the caption.
            int nParamRet = 0;
            this.m_strContentText = strText;
            m_strContentTipsTest = strTextTips;
            this.m_strCaption = caption;
            this.m_dorderixMessagebutton = buttons;
            return nParamRet;
        }

        /// <summary>
        /// 绘制消息框样式
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first, so anything the base form draws lies beneath the text and
            // image drawn here.
            base.OnPaint(e);

            // First, measuring-only pass (bDraw false). It returns the text height and sets
            // m_nTextWidth without drawing, because the window size must be settled before text
            // can be centred on this.Width.
            m_nTextHeight = Drawtext(e, m_strContentText, false);

            if (m_strContentTipsTest != "")
            {
                // Measured after the main text, so DrawtextTips can already use m_nTextHeight.
                // This call also overwrites m_nTextWidth with the tips width.
                contentHeighttips = DrawtextTips(e, m_strContentTipsTest, false);

            }
            // Width is 97 + text width + 30, but never less than 320. Example: 150 px of text
            // gives 277, so 320 is used. Wrapped text reports 300 and gives 427.
            int nWidth = 97 + m_nTextWidth + 30 > 320 ? 97 + m_nTextWidth + 30 : 320;
            int nHeight = 0;
            // The check box test comes first, so non-empty check box text takes precedence over
            // the ToolTip and fixed-size branches below.
            if (!string.IsNullOrEmpty(m_strCheckBoxText))
            {
                // With a check box: borderWidth + text height + 120, which is 20 more than the
                // default case, leaving room for the check box placed about 25 px above the
                // bottom. Example: 17 px of text gives borderWidth + 137.
                nHeight = borderWidth + 25 + m_nTextHeight + 30 + 25 + 20 + 20;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.ToolTip)
            {
                // Tool-tips have no buttons. Width is 80 + text width with no minimum, and height
                // is borderWidth + text height + 65. Example: 100 px of text gives a 180 px wide
                // window.
                nWidth = 40 + m_nTextWidth + 40;
                nHeight = borderWidth + 25 + m_nTextHeight + 40;
            }
            else if (m_dorderixMessagebutton == DorderixMessageBoxButtons.confirmnow || m_dorderixMessagebutton == DorderixMessageBoxButtons.bindorconfirm || m_dorderixMessagebutton == DorderixMessageBoxButtons.Experience || m_dorderixMessagebutton == DorderixMessageBoxButtons.ShareYesOrCancel)
            {
                // These four styles use a fixed 348×205 window. They also set the inherited
                // borderWidth to 48, which moves every later position that adds borderWidth, such
                // as wrapped text lines.
                borderWidth = 48;
                nWidth = 348;
                nHeight = 205;
            }
            else
            {
                // Default: borderWidth + 25 + text height + 30 is the top of the button row, then
                // 25 for the button and 20 for the bottom margin. The total is borderWidth + text
                // height + 100.
                nHeight = borderWidth + 25 + m_nTextHeight + 30 + 25 + 20;
            }

            // Size and caption are reassigned on every paint. The second pass of Drawtext that
            // follows then centres the text on the updated Width.
            this.Size = new Size(nWidth, nHeight);    //绘制窗口大小
            this.Text = m_strCaption;
            //绘制文本
            Drawtext(e, m_strContentText, true);

            if (m_strContentTipsTest != "")
            {
                // The tips line is drawn in the second pass as well, below the main text, at
                // offsets taken from m_nTextHeight.
                DrawtextTips(e, m_strContentTipsTest, true);
            }

            //绘制图片
            if (m_MessageBoxImage != null)
            {
                // The picture's x is Width/2 − textWidth/2 − 37, so its right edge ends 5 px
                // before where centred single-line text begins. Its y centres it on borderWidth +
                // 25 + textHeight/2. Example: Width 320 and 150 px of text put the picture at x 48
                // and the text at x 85.
                e.Graphics.DrawImage(m_MessageBoxImage, new Rectangle(this.Width / 2 - m_nTextWidth / 2 + 15 - 32 - 20, borderWidth + 25 + m_nTextHeight / 2 - 16, 32, 32));

            }

            // Buttons are placed last, because their positions depend on the final Width and on
            // m_nTextHeight. AddButton runs again on every paint.
            AddButton(m_dorderixMessagebutton);//添加按钮
        }

        /// <summary>
        /// 绘制按钮
        /// </summary>
        /// <param name="buttons"></param>
        private void AddButton(DorderixMessageBoxButtons buttons)
        {
            // Each style reuses the same few button instances, with a new label, name and
            // position. messageButtonOKOrYesOrRetry always reports through OnConfirmClick,
            // messageButtonCancelOrNo through OnCancerClick, and messageButtonAbort through
            // OnAbortClick. What a click means therefore depends only on m_dorderixMessagebutton.
            if (buttons == DorderixMessageBoxButtons.OK)
            {
                // A single OK button is centred at Width/2 − 40, so Width 320 gives x 120. Its top
                // sits 30 px below the text block, which starts at borderWidth + 25.
                messageButtonOKOrYesOrRetry.Name = "dorderixBtnOK";
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("okHmb");
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width / 2, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(25, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);


                // In the OK, OKCancel and CancelOK styles the check box appears only when check
                // box text was supplied. It is pinned 25 px above the bottom edge, inside the 20
                // extra pixels OnPaint reserved for this case.
                if (!string.IsNullOrEmpty(m_strCheckBoxText))
                {

                    checkBox.Text = m_strCheckBoxText;
                    checkBox.Name = "checkBox";
                    checkBox.Size = new Size(144, 21);
                    checkBox.Location = new Point(20, this.Height - 25);

                    this.Controls.Add(checkBox);
                }
            }
            else if (buttons == DorderixMessageBoxButtons.OKCancel)
            {
                //确认按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("okHmb");
                // The name is only a label. The click behaviour was fixed in the constructor and
                // does not read Name.
                messageButtonOKOrYesOrRetry.Name = "BtnOK";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                // OK goes left of centre and Cancel right, with a 10 px gap. Width 320 puts OK at
                // 160 − 80 − 5 = 75 and Cancel at 165. In these styles the row sits 35 px below
                // the text rather than 30.
                messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 5, borderWidth + 25 + m_nTextHeight + 35);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(25, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                //取消按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnCancel";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 + 5, borderWidth + 25 + m_nTextHeight + 35);
                messageButtonCancelOrNo.ForTextPosition = new Point(25, 4);
                this.Controls.Add(messageButtonCancelOrNo);

                if (!string.IsNullOrEmpty(m_strCheckBoxText))
                {

                    checkBox.Text = m_strCheckBoxText;
                    checkBox.Name = "checkBox";
                    checkBox.Size = new Size(144, 21);
                    checkBox.Location = new Point(20, this.Height - 25);

                    this.Controls.Add(checkBox);
                }
            }
            else if (buttons == DorderixMessageBoxButtons.CancelOK)
            {
                //确认按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("okHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnOK";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                // CancelOK mirrors OKCancel: Cancel on the left at Width/2 − 85 and OK on the
                // right at Width/2 + 5. The results are unchanged, because they follow the button
                // instance, not its side.
                messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 + 5, borderWidth + 25 + m_nTextHeight + 35);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(25, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                //取消按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnCancel";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 - messageButtonCancelOrNo.Width - 5, borderWidth + 25 + m_nTextHeight + 35);
                messageButtonCancelOrNo.ForTextPosition = new Point(25, 4);
                this.Controls.Add(messageButtonCancelOrNo);

                if (!string.IsNullOrEmpty(m_strCheckBoxText))
                {

                    checkBox.Text = m_strCheckBoxText;
                    checkBox.Name = "checkBox";
                    checkBox.Size = new Size(144, 21);
                    checkBox.Location = new Point(20, this.Height - 25);
                    this.Controls.Add(checkBox);
                }
            }
            else if (buttons == DorderixMessageBoxButtons.RetryCancel)
            {
                //重试按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("retryHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnRetry";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                // RetryCancel uses a 30 px gap below the text, while OKCancel and YesNo use 35.
                messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(25, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                //取消按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnCancel";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 + 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(25, 4);
                this.Controls.Add(messageButtonCancelOrNo);
            }
            else if (buttons == DorderixMessageBoxButtons.YesNo)
            {
                //是按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("yesHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnYes";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 5, borderWidth + 25 + m_nTextHeight + 35);
                // The Yes and No labels start 30 px into the button, against 25 px for the OK and
                // Cancel labels.
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);
                //否按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("noHmb");
                messageButtonCancelOrNo.Name = "BtnNo";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 + 5, borderWidth + 25 + m_nTextHeight + 35);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonCancelOrNo);
            }
            else if (buttons == DorderixMessageBoxButtons.YesNoCheckBox)
            {
                //是按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("yesHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnYes";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);
                //否按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("noHmb");
                messageButtonCancelOrNo.Name = "BtnNo";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 + 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonCancelOrNo);

                // YesNoCheckBox adds the check box whatever m_strCheckBoxText holds. OnPaint
                // reserves the extra 20 px of height only when that text is non-empty.
                checkBox.Text = m_strCheckBoxText;
                checkBox.Name = "checkBox";
                checkBox.Size = new Size(144, 21);
                checkBox.Location = new Point(20, this.Height - 25);
                this.Controls.Add(checkBox);
            }
            else if (buttons == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                //保留按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("reserveHmb");
                messageButtonCancelOrNo.Name = "BtnRetain";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                // Three-button row: the middle button (Retain) is centred at Width/2 − 40, Cover
                // goes 85 px to its left and Skip 85 px to its right. Width 320 gives 35, 120 and
                // 205. The middle button must be placed first, since the other two are computed
                // from its Location.
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 - messageButtonCancelOrNo.Width / 2, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonCancelOrNo);

                //覆盖按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("overwriteHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnCover";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                messageButtonOKOrYesOrRetry.Location = new Point(messageButtonCancelOrNo.Location.X - messageButtonOKOrYesOrRetry.Width - 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                //跳过按钮            
                messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                messageButtonAbort.Name = "BtnSkip";
                messageButtonAbort.Size = new Size(80, 25);
                messageButtonAbort.Location = new Point(messageButtonCancelOrNo.Location.X + messageButtonCancelOrNo.Width + 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonAbort.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonAbort);

            }
            else if (buttons == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                //合并按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("mergeHmb");
                messageButtonCancelOrNo.Name = "BtnCombine";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                // Same three-button arrangement as CoverRetainSkip, with Combine in the middle and
                // Cover and Skip positioned from its Location.
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 - messageButtonCancelOrNo.Width / 2, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonCancelOrNo);
                //覆盖按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("overwriteHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnCover";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                messageButtonOKOrYesOrRetry.Location = new Point(messageButtonCancelOrNo.Location.X - messageButtonOKOrYesOrRetry.Width - 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                //跳过按钮
                messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                messageButtonAbort.Name = "BtnSkip";
                messageButtonAbort.Size = new Size(80, 25);
                messageButtonAbort.Location = new Point(messageButtonCancelOrNo.Location.X + messageButtonCancelOrNo.Width + 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonAbort.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonAbort);

            }
            else if (buttons == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                //保留按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("reserveHmb");
                messageButtonCancelOrNo.Name = "BtnRetain";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                // Same layout as CoverRetainSkip with the check box added below. The check box is
                // added whatever its text holds.
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 - messageButtonCancelOrNo.Width / 2, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonCancelOrNo);

                //覆盖按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("overwriteHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnCover";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                messageButtonOKOrYesOrRetry.Location = new Point(messageButtonCancelOrNo.Location.X - messageButtonOKOrYesOrRetry.Width - 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                //跳过按钮
                messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                messageButtonAbort.Name = "BtnSkip";
                messageButtonAbort.Size = new Size(80, 25);
                messageButtonAbort.Location = new Point(messageButtonCancelOrNo.Location.X + messageButtonCancelOrNo.Width + 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonAbort.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonAbort);

                checkBox.Text = m_strCheckBoxText;
                checkBox.Name = "checkBox";
                checkBox.Size = new Size(144, 21);
                checkBox.Location = new Point(20, this.Height - 25);
                this.Controls.Add(checkBox);
            }
            else if (buttons == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                //合并按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("mergeHmb");
                messageButtonCancelOrNo.Name = "BtnCombine";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(this.Width / 2 - messageButtonCancelOrNo.Width / 2, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonCancelOrNo);

                //覆盖按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("overwriteHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnCover";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                messageButtonOKOrYesOrRetry.Location = new Point(messageButtonCancelOrNo.Location.X - messageButtonOKOrYesOrRetry.Width - 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                //跳过按钮           
                messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                messageButtonAbort.Name = "BtnSkip";
                messageButtonAbort.Size = new Size(80, 25);
                messageButtonAbort.Location = new Point(messageButtonCancelOrNo.Location.X + messageButtonCancelOrNo.Width + 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonAbort.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonAbort);

                checkBox.Text = m_strCheckBoxText;
                checkBox.Name = "checkBox";
                checkBox.Size = new Size(144, 21);
                // This style pins the check box 28 px above the bottom, while the other check box
                // styles use 25.
                checkBox.Location = new Point(20, this.Height - 28);
                this.Controls.Add(checkBox);
            }
            else if (buttons == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                //重试按钮
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("retryHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnRetry";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                // Retry is centred here. Skip is then placed 85 px to its left and Cancel 85 px to
                // its right, both derived from Retry's Location, so Retry must be positioned
                // first.
                messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width / 2, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                //跳过按钮
                messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                messageButtonAbort.Name = "BtnSkip";
                messageButtonAbort.Size = new Size(80, 25);
                messageButtonAbort.Location = new Point(messageButtonOKOrYesOrRetry.Location.X - messageButtonAbort.Width - 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonAbort.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonAbort);

                //取消按钮
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnCancel";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(messageButtonOKOrYesOrRetry.Location.X + messageButtonOKOrYesOrRetry.Width + 5, borderWidth + 25 + m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(messageButtonCancelOrNo);

                checkBox.Text = m_strCheckBoxText;
                checkBox.Name = "checkBox";
                checkBox.Size = new Size(144, 21);
                checkBox.Location = new Point(20, this.Height - 25);
                this.Controls.Add(checkBox);
            }
            else if (buttons == DorderixMessageBoxButtons.ToolTip)
            {
                // Tool-tips get no buttons. They close only through OnTimerTick or by being closed
                // directly.
                return;
            }
            else if (buttons == DorderixMessageBoxButtons.Experience)
            {
                // In English the Experience button is 110 px wide at 8.25 pt; otherwise it is 90
                // px at 10.5 pt. A new Font object is assigned on every paint.
                if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                {
                    messageExperienceNow.Size = new Size(110, 32);
                    messageExperienceNow.Font = new System.Drawing.Font("微软雅黑", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                }
                else
                {
                    messageExperienceNow.Size = new Size(90, 32);
                    messageExperienceNow.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                }
                messageExperienceNow.ForText = LanguageResx.GetLanResx("ExperNow");
                messageExperienceNow.Name = "experience";
                // The row uses a fixed y of 145 inside the 205 px window. The pair is centred on
                // Width/2 with a 20 px gap: with Width 348 and 90 px buttons the x values are 74
                // and 184, and with 110 px buttons they are 54 and 184.
                messageExperienceNow.Location = new Point(this.Width / 2 - messageExperienceNow.Width - 10, 145);
                messageExperienceNow.ForTextPosition = new Point(17, 9);
                this.Controls.Add(messageExperienceNow);

                // The Cancel button gets the same language-dependent size and font as the
                // Experience button, so both halves of the pair stay symmetric around the centre.
                if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                {
                    messageButtonCancelOrNo.Size = new Size(110, 32);
                    messageButtonCancelOrNo.Font = new System.Drawing.Font("微软雅黑", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                }
                else
                {
                    messageButtonCancelOrNo.Size = new Size(90, 32);
                    messageButtonCancelOrNo.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                }
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnexperCancel";
                // Cancel is placed 20 px to the right of the Experience button's right edge, so it
                // depends on that button's Location and Width being set first.
                messageButtonCancelOrNo.Location = new Point(messageExperienceNow.Location.X + messageExperienceNow.Width + 20, 145);
                messageButtonCancelOrNo.ForTextPosition = new Point(17, 9);
                this.Controls.Add(messageButtonCancelOrNo);
            }
            else if (buttons == DorderixMessageBoxButtons.ShareYesOrCancel)
            {
                // In the share style OnConfirmClick falls to its else branch and returns OK, and
                // this pair's Cancel returns Cancel.
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("okHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnOKShare";
                messageButtonOKOrYesOrRetry.Size = new Size(90, 32);
                // Fixed 90 px buttons centred as a pair: with the 348 px window the OK button
                // starts at 74 and Cancel at 184.
                messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 10, 145);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(17, 9);
                this.Controls.Add(messageButtonOKOrYesOrRetry);

                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnCancelShare";
                messageButtonCancelOrNo.Size = new Size(90, 32);
                messageButtonCancelOrNo.Location = new Point(messageButtonOKOrYesOrRetry.Location.X + messageButtonOKOrYesOrRetry.Width + 20, 145);
                messageButtonCancelOrNo.ForTextPosition = new Point(17, 9);
                this.Controls.Add(messageButtonCancelOrNo);
            }
            else if (buttons == DorderixMessageBoxButtons.confirmnow)
            {
                // The confirmnow pair uses the same fixed geometry as the share style. Its confirm
                // button is a separate instance with its own label.
                messageConfirmNow.ForText = LanguageResx.GetLanResx("confirmN");
                messageConfirmNow.Name = "confirmNow";
                messageConfirmNow.Size = new Size(90, 32);
                messageConfirmNow.Location = new Point(this.Width / 2 - messageConfirmNow.Width - 10, 145);
                messageConfirmNow.ForTextPosition = new Point(17, 9);
                this.Controls.Add(messageConfirmNow);

                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnconfCancel";
                messageButtonCancelOrNo.Size = new Size(90, 32);
                messageButtonCancelOrNo.Location = new Point(messageConfirmNow.Location.X + messageConfirmNow.Width + 20, 145);
                messageButtonCancelOrNo.ForTextPosition = new Point(17, 9);
                this.Controls.Add(messageButtonCancelOrNo);
            }
            else if (buttons == DorderixMessageBoxButtons.bindorconfirm)
            {
                // The bindorconfirm pair follows the same geometry. Its confirm button also
                // reports through OnConfirmClick and so returns OK.
                messageBindOrConfirm.ForText = LanguageResx.GetLanResx("bindandConfirm");
                messageBindOrConfirm.Name = "bindConfirm";
                messageBindOrConfirm.Size = new Size(90, 32);
                messageBindOrConfirm.Location = new Point(this.Width / 2 - messageBindOrConfirm.Width - 10, 145);
                messageBindOrConfirm.ForTextPosition = new Point(17, 9);
                this.Controls.Add(messageBindOrConfirm);

                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnconfCancel";
                messageButtonCancelOrNo.Size = new Size(90, 32);
                messageButtonCancelOrNo.Location = new Point(messageBindOrConfirm.Location.X + messageBindOrConfirm.Width + 20, 145);
                messageButtonCancelOrNo.ForTextPosition = new Point(17, 9);
                this.Controls.Add(messageButtonCancelOrNo);
            }

        }
        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="e"></param>
        /// <param name="strText"></param>
        /// <param name="bDraw"></param>
        /// <returns></returns>
        private int Drawtext(PaintEventArgs e, string strText, bool bDraw)
        {
            int nLineCount = 0; //行数 
            // Height of the latest wrapped line. After the loop it is added once more to account
            // for the final remainder line.
            int m_nHeight = 0; //每行文本的高度
            int nHeight = 0;//总文本高度
            // 9 pt by default. The four fixed-size styles switch to 10.5 pt, matching the font of
            // their larger buttons.
            Font font = new Font("微软雅黑", 9);
            if (m_dorderixMessagebutton == DorderixMessageBoxButtons.confirmnow || m_dorderixMessagebutton == DorderixMessageBoxButtons.bindorconfirm || m_dorderixMessagebutton == DorderixMessageBoxButtons.Experience || m_dorderixMessagebutton == DorderixMessageBoxButtons.ShareYesOrCancel)
            {
                font = new Font("微软雅黑", 10.5f);
            }
            SizeF size = e.Graphics.MeasureString(strText, font); //测量文本
            string m_tmpString = strText;
            int nSpacePos = 0; //空格位置
            string strLine = "";
            int nSeekPos = 0;
            // Narrow case: the text is drawn on one line, centred horizontally at a fixed y of 57,
            // and its measured width is reported. Example: 120 px of text on a 320 px window
            // starts at x 100.
            if (size.Width < this.m_nTextMaxWidth) //内容过少，居中显示
            {
                if (bDraw)
                {
                    e.Graphics.DrawString(m_tmpString, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 75, 75, 75)), new Point(this.Width / 2 - (int)size.Width / 2, 57));   //指定位置，指定字体，指定字体设置，描述它的颜色和位置。
                }
                nHeight = (int)size.Height;
                m_nTextWidth = (int)size.Width;
            }
            else
            {
                // Wrap loop, repeated while what remains measures wider than 300. Each round grows
                // strLine one character at a time until it reaches the limit, trims it back, draws
                // it and removes it from the remaining text.
                while (size.Width > this.m_nTextMaxWidth)
                {
                    size = e.Graphics.MeasureString(strLine, font);   //测量文本

                    // The inner loop stops on the first character that brings the width to 300 or
                    // more. strLine then holds nSeekPos characters and is just past the limit.
                    while (size.Width < this.m_nTextMaxWidth)   //当文本宽度小于文本框的宽度 截取文本
                    {
                        // Remembers the latest space seen in this line, as the break point for
                        // word wrapping.
                        if (strText[nSeekPos] == ' ')   //空格处的位置
                        {
                            nSpacePos = nSeekPos;
                        }
                        strLine = strLine + strText[nSeekPos];
                        size = e.Graphics.MeasureString(strLine, font);
                        nSeekPos++;
                    }
                    // Trims only when characters remain beyond the cut. If the whole remaining
                    // text was consumed, the line is kept as it is.
                    if (nSeekPos <= strText.Length - 1)
                    {
                        // Word break: if a space was seen and the next character is a non-space
                        // ASCII character, the line is cut at that space. Example: the line
                        // reached "hello wor" (nSeekPos 9, nSpacePos 5) and the next character is
                        // 'l', so strLine becomes "hello". Otherwise, as with Chinese text that
                        // has no spaces, only the last character is dropped.
                        if (nSpacePos != 0 && strText[nSeekPos] != ' ' && strText[nSeekPos] < 127)   //英文要换行的情况下前面有空格但这里截取字符串不是空格
                        {

                            strLine = strLine.Remove(nSpacePos);
                        }
                        else
                        {
                            // strLine holds nSeekPos characters here, so this removes exactly the
                            // one character that crossed the limit.
                            strLine = strLine.Remove(nSeekPos - 1);
                        }
                    }

                    size = e.Graphics.MeasureString(strLine, font);
                    if (bDraw)
                    {
                        // Wrapped lines start at a fixed left edge, Width/2 − 150 + 15, and stack
                        // downward from borderWidth + 25 by the height accumulated so far. Unlike
                        // the single-line case, they do not depend on each line's own width.
                        e.Graphics.DrawString(strLine, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 75, 75, 75)), new Point(this.Width / 2 - m_nTextMaxWidth / 2 + 15, (this.borderWidth + 25 + nHeight)));
                    }
                    m_nHeight = (int)size.Height;

                    // String.Replace removes every occurrence of the line's text from what
                    // remains. TrimStart then drops the space left at a word break before the next
                    // round.
                    strText = strText.Replace(strLine, "");
                    strText = strText.TrimStart();
                    size = e.Graphics.MeasureString(strText, font);

                    // Per-line state is cleared, so the next round rescans the shortened text from
                    // index 0 for both the width and the space position.
                    strLine = "";
                    nSeekPos = 0;
                    nSpacePos = 0;
                    nLineCount++;
                    nHeight = nHeight + m_nHeight;
                }

                if (bDraw)
                {
                    // Whatever is left after the loop fits within 300 px and is drawn as the last
                    // line, in a slightly different grey-blue colour from the wrapped lines above
                    // it.
                    e.Graphics.DrawString(strText, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 76, 90, 102)), new Point(this.Width / 2 - m_nTextMaxWidth / 2 + 15, (this.borderWidth + 25 + nHeight)));
                }

                // The last line adds the height of the previous wrapped line rather than a fresh
                // measurement. Example: three lines of 17 px give a total of 51.
                nHeight = nHeight + m_nHeight;
                // Wrapped text always reports the full 300 px width, which makes OnPaint size the
                // window at 97 + 300 + 30 = 427.
                m_nTextWidth = m_nTextMaxWidth;
            }


            // Returns the total text height. The measured width reaches OnPaint through the side
            // effect on m_nTextWidth.
            return nHeight;
        }
        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="e"></param>
        /// <param name="strText"></param>
        /// <param name="bDraw"></param>
        /// <returns></returns>
        private int DrawtextTips(PaintEventArgs e, string strText, bool bDraw)
        {
            // Line-for-line parallel to Drawtext, but with a fixed 8 pt font and positions offset
            // below the main text by m_nTextHeight.
            int nLineCount = 0; //行数 
            int m_nHeight = 0; //每行文本的高度
            int nHeight = 0;//总文本高度
            Font font = new Font("微软雅黑", 8);
            SizeF size = e.Graphics.MeasureString(strText, font); //测量文本
            string m_tmpString = strText;
            int nSpacePos = 0; //空格位置
            string strLine = "";
            int nSeekPos = 0;
            // A single tips line is centred at y 62 + main text height, just under the main text's
            // fixed 57 px single-line position.
            if (size.Width < this.m_nTextMaxWidth) //内容过少，居中显示
            {
                if (bDraw)
                {
                    e.Graphics.DrawString(m_tmpString, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 75, 75, 75)), new Point(this.Width / 2 - (int)size.Width / 2, 62 + m_nTextHeight));   //指定位置，指定字体，指定字体设置，描述它的颜色和位置。
                }
                nHeight = (int)size.Height;
                // Overwrites the width stored by Drawtext. OnPaint reads this value afterwards to
                // size the window and place the picture.
                m_nTextWidth = (int)size.Width;
            }
            else
            {
                while (size.Width > this.m_nTextMaxWidth)
                {
                    size = e.Graphics.MeasureString(strLine, font);   //测量文本

                    // Grows the tips line one character at a time until it measures at least 300
                    // px, exactly as Drawtext does, recording spaces for word breaks.
                    while (size.Width < this.m_nTextMaxWidth)   //当文本宽度小于文本框的宽度 截取文本
                    {
                        if (strText[nSeekPos] == ' ')   //空格处的位置
                        {
                            nSpacePos = nSeekPos;
                        }
                        strLine = strLine + strText[nSeekPos];
                        size = e.Graphics.MeasureString(strLine, font);
                        nSeekPos++;
                    }
                    if (nSeekPos <= strText.Length - 1)
                    {
                        // Same break rule as Drawtext: cut at the last space for ASCII text,
                        // otherwise drop only the character that crossed the limit.
                        if (nSpacePos != 0 && strText[nSeekPos] != ' ' && strText[nSeekPos] < 127)   //英文要换行的情况下前面有空格但这里截取字符串不是空格
                        {

                            strLine = strLine.Remove(nSpacePos);
                        }
                        else
                        {
                            strLine = strLine.Remove(nSeekPos - 1);
                        }
                    }

                    size = e.Graphics.MeasureString(strLine, font);
                    if (bDraw)
                    {
                        // Wrapped tips lines stack from borderWidth + main text height + 30, so
                        // they move down whenever the main text grows.
                        e.Graphics.DrawString(strLine, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 75, 75, 75)), new Point(this.Width / 2 - m_nTextMaxWidth / 2 + 15, (this.borderWidth + m_nTextHeight + 30 + nHeight)));
                    }
                    m_nHeight = (int)size.Height;

                    // Removes the drawn line from the remaining tips text and trims leading spaces
                    // before the next measurement.
                    strText = strText.Replace(strLine, "");
                    strText = strText.TrimStart();
                    size = e.Graphics.MeasureString(strText, font);

                    strLine = "";
                    nSeekPos = 0;
                    nSpacePos = 0;
                    nLineCount++;
                    nHeight = nHeight + m_nHeight;
                }

                if (bDraw)
                {
                    e.Graphics.DrawString(strText, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 76, 90, 102)), new Point(this.Width / 2 - m_nTextMaxWidth / 2 + 15, (this.borderWidth + m_nTextHeight + 30 + nHeight)));
                }

                // Adds the last wrapped line's height for the remainder line, as Drawtext does,
                // and reports the full 300 px width.
                nHeight = nHeight + m_nHeight;
                m_nTextWidth = m_nTextMaxWidth;
            }


            return nHeight;
        }

        #region 静态函数


        /// <summary>
        /// 显示一个消息框
        /// </summary>
        /// <param name="context">内容</param>
        /// <param name="caption">标题</param>
        /// <param name="button">控件样式</param>
        /// <returns>结果</returns>
        public static DorderixDialogResult ShowWarningMessageBox(string context, string caption, DorderixMessageBoxButtons button)
        {
            // A new instance per call, so no state from an earlier box carries over.
            DorderixMessageBox dlg = new DorderixMessageBox();
            dlg.SetMessageBox(context, caption, button);
            dlg.StartPosition = FormStartPosition.CenterScreen;
            // ShowDialog blocks until a button handler calls Close or the window is closed another
            // way. The stored result is read only after that.
            dlg.ShowDialog();
            dlg.TopMost = true;
            return dlg.GetMessageBoxResult();
        }
        /// <summary>
        /// 显示一个消息框
        /// </summary>
        /// <param name="context">内容</param>
        /// <param name="caption">标题</param>
        /// <param name="button">控件样式</param>
        /// <returns>结果</returns>
        public static DorderixDialogResult ShowUserpermisionMessageBox(string context, string caption, DorderixMessageBoxButtons button)
        {
            DorderixMessageBox dlg = new DorderixMessageBox();
            dlg.SetMessageBox(context, caption, button);
            dlg.StartPosition = FormStartPosition.CenterScreen;
            // Show does not block. The value returned here is whatever m_dorderixDialogRet holds
            // right after showing, the initial Cancel, and later clicks update only the instance,
            // which this caller no longer references.
            dlg.Show();
            dlg.TopMost = true;
            return dlg.GetMessageBoxResult();
        }
        public static DorderixDialogResult ShowAboutShareMessageBox(string context, string caption, DorderixMessageBoxButtons button)
        {
            DorderixMessageBox dlg = new DorderixMessageBox();
            // The base-class appearance properties are set before SetMessageBox and ShowDialog, so
            // the first paint already uses them.
            dlg.m_font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dlg.TitleLocation = new Point(19, 14);
            dlg.M_size = new Size(30, 25);
            dlg.M_Y = 12;
            dlg.M_X = 35;
            dlg.IsChangeFont = true;
            // The style passed here decides whether the fixed 348×205 layout applies. That layout
            // covers ShareYesOrCancel, Experience, confirmnow and bindorconfirm.
            dlg.SetMessageBox(context, caption, button);
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.ShowDialog();

            return dlg.GetMessageBoxResult();
        }
        public static DorderixDialogResult ShowWarningdeleteMessageBox(string context, string contenttips, string caption, DorderixMessageBoxButtons button)
        {
            DorderixMessageBox dlg = new DorderixMessageBox();
            // Uses the tips overload, so the second argument becomes the smaller line drawn under
            // the main text.
            dlg.SetMessageBox(context, contenttips, caption, button);
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.ShowDialog();
            dlg.TopMost = true;
            return dlg.GetMessageBoxResult();
        }

        public void ShowToolTipMessageBox(string context, string caption)
        {
            // An instance method: the caller creates the box and keeps a reference. The ToolTip
            // style makes OnPaint use the compact size, and AddButton adds nothing.
            SetMessageBox(context, caption, DorderixMessageBoxButtons.ToolTip);
            CenterToParent();
            Show();
            TopMost = true;

            // A new timer polls every 50 ms, and each call subscribes OnTimerTick to its own
            // timer.
            m_showTimer = new System.Windows.Forms.Timer();
            m_showTimer.Enabled = true;
            m_showTimer.Interval = 50;
            m_showTimer.Tick += new EventHandler(OnTimerTick);
            // The start time is taken after Show, so the lifetime counts from when the window is
            // displayed.
            m_startTime = DateTime.Now;
        }
        /// <summary>
        /// Tips 坐标
        /// </summary>
        /// <param name="context"></param>
        /// <param name="caption"></param>
        /// <param name="location"></param>
        public void ShowToolTipMessageBox(string context, string caption, Point location)
        {
            SetMessageBox(context, caption, DorderixMessageBoxButtons.ToolTip);
            // Manual start position makes the form keep the given Location instead of being
            // centred.
            StartPosition = FormStartPosition.Manual;
            Location = location;
            Show();
            TopMost = true;

            m_showTimer = new System.Windows.Forms.Timer();
            m_showTimer.Enabled = true;
            m_showTimer.Interval = 50;
            m_showTimer.Tick += new EventHandler(OnTimerTick);
            m_startTime = DateTime.Now;
        }
        /// <summary>
        /// tips 持续时间
        /// </summary>
        /// <param name="context"></param>
        /// <param name="caption"></param>
        /// <param name="second"></param>
        public void ShowToolTipMessageBox(string context, string caption, double second)
        {
            SetMessageBox(context, caption, DorderixMessageBoxButtons.ToolTip);
            CenterToParent();
            Show();
            TopMost = true;
            // The duration is stored before the timer starts, so the first tick already compares
            // against the new value.
            this.second = second;
            m_showTimer = new System.Windows.Forms.Timer();
            m_showTimer.Enabled = true;
            m_showTimer.Interval = 50;
            m_showTimer.Tick += new EventHandler(OnTimerTick);
            m_startTime = DateTime.Now;
        }
        public void OnTimerTick(object sender, System.EventArgs e)
        {
            // TimeSpan.Seconds is the whole-seconds component (0–59), compared with a strict
            // greater-than. With the default 1.0 the window closes at the first tick after 2 full
            // seconds; with 3.0, after 4 seconds. The style test means only ToolTip-style boxes
            // are closed here.
            if (DateTime.Now.Subtract(m_startTime).Seconds > second && m_dorderixMessagebutton == DorderixMessageBoxButtons.ToolTip)
            {
                Close();
                // The timer is disabled after Close so later ticks do nothing more to the closed
                // form.
                m_showTimer.Enabled = false;
            }
        }
        #endregion

        #region 组件设计器

        /// <summary>
        /// Designer component container. Nothing in this class assigns it, so Dispose passes over
        /// it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose with a non-null container. The
            // base class then releases its own resources in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region  代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DorderixMessageBox));
            this.SuspendLayout();
            // 
            // DorderixMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(348, 153);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DorderixMessageBox";
            this.Padding = new System.Windows.Forms.Padding(23, 85, 23, 28);
            this.ReSizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion
        #endregion



    }




}
