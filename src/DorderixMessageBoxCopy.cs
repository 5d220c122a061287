/*
 * Shows a custom message box, either modal or closing itself, and works out its layout while
 * painting. Callers store the text, caption, optional tip text, image, checkbox text and a button
 * layout through SetMessageBox, then show the form. OnPaint measures the text with Drawtext and
 * DrawtextTips, resizes the form from the measured width and height, draws the text and image, and
 * then AddButton places the buttons for the stored layout. Each button's Click handler maps the
 * stored layout to a DorderixDialogResult and closes the form; GetMessageBoxResult and
 * GetCheckBoxResult then report the choice. The tooltip variant is shown modeless and is closed by
 * a 50 ms timer once enough whole seconds have passed.
 */
namespace SoldeMex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SoldeMex.Forms;

    /// <summary>
    /// Message box form built on DorderixBaseForm that keeps all of its content in fields: the
    /// setters fill them and OnPaint reads them. A setter only assigns fields and does not
    /// invalidate the form, so a change takes effect at the next paint.
    /// </summary>
    public class DorderixMessageBoxCopy : DorderixBaseForm
    {
        /// <summary>
        /// Selected button layout. OnPaint, AddButton, the three click handlers and OnTimerTick all
        /// branch on it, and it holds the enum's zero value until a SetMessageBox overload with a
        /// buttons argument runs.
        /// </summary>
        private DorderixMessageBoxButtons m_dorderixMessagebutton;
        /// <summary>
        /// Becomes the form's Text on every paint.
        /// </summary>
        private string m_strCaption = "";                    // 对话框标题
        /// <summary>
        /// Main text; Drawtext measures it to size the form and later draws it.
        /// </summary>
        private string m_strContentText = "";                // 对话框输出内容
        /// <summary>
        /// Non-empty text adds the checkbox in the OK and OKCancel layouts. It also selects the
        /// checkbox height branch in OnPaint, except for CoverRetainSkipCheckBox.
        /// </summary>
        private string m_strCheckBoxText = "";                  // 复选框内容
        /// <summary>
        /// Secondary text drawn in a smaller font below the main text. An empty string means no tip
        /// is measured or drawn.
        /// </summary>
        private string m_strContentTipsTest = "";                  // 对话框输出内容备注
        private int contentHeighttips = 0;
        /// <summary>
        /// Optional icon drawn at 32 by 32 to the left of the text; null means nothing is drawn.
        /// </summary>
        private Image m_MessageBoxImage = null;
        /// <summary>
        /// Wrap width in pixels for both text routines. Text measured narrower than this is drawn
        /// on one centred line; wider text is broken into lines under this width, and the block
        /// width is then taken to be exactly this value.
        /// </summary>
        private int m_nTextMaxWidth = 300;                          // 文本区域最大宽度

        /// <summary>
        /// One instance reused by every layout: it becomes the OK, Yes, Retry or Cover button
        /// depending on m_dorderixMessagebutton, and its Click always runs OnConfirmClick.
        /// </summary>
        private DorderixButtonCopy messageButtonOKOrYesOrRetry = new DorderixButtonCopy();
        /// <summary>
        /// Becomes the Cancel, No, Retain or Combine button depending on the layout; its Click runs
        /// OnCancerClick.
        /// </summary>
        private DorderixButtonCopy messageButtonCancelOrNo = new DorderixButtonCopy();
        /// <summary>
        /// Becomes the Abort or Skip button. Only the three-button layouts add it, and its Click
        /// runs OnAbortClick.
        /// </summary>
        private DorderixButtonCopy messageButtonAbort = new DorderixButtonCopy();
        /// <summary>
        /// Added only by layouts that show a checkbox. Its Checked state is read back through
        /// GetCheckBoxResult after the box closes.
        /// </summary>
        private CheckBox checkBox = new CheckBox();

        /// <summary>
        /// Height in pixels of the main text block from the measuring pass in OnPaint. The form
        /// height, every button row, the tip position and the image position are all offset from
        /// it.
        /// </summary>
        private int m_nTextHeight = 0;
        /// <summary>
        /// Width of the last measured text block. Both Drawtext and DrawtextTips write it, so when
        /// tip text is present OnPaint sizes the form from the tip's width.
        /// </summary>
        private int m_nTextWidth = 0;
        /// <summary>
        /// Set true by OnConfirmClick and false by the other two handlers, just before Close.
        /// </summary>
        private bool m_bResult = false;
        /// <summary>
        /// Value returned by GetMessageBoxResult. Because it starts at Cancel, a box closed without
        /// pressing any button reports Cancel.
        /// </summary>
        private DorderixDialogResult m_dorderixDialogRet = DorderixDialogResult.Cancel;
        private bool m_bAutoHide = false;
        /// <summary>
        /// Reference time for the tooltip lifetime; each ShowToolTipMessageBox call resets it.
        /// </summary>
        private DateTime m_startTime = DateTime.Now;
        /// <summary>
        /// Created by each ShowToolTipMessageBox call and disabled by OnTimerTick once the tooltip
        /// closes.
        /// </summary>
        private System.Windows.Forms.Timer m_showTimer = null;
        /// <summary>
        /// Operation kind set through SetMsgType. It only chooses which resource keys
        /// GetetMsgTypeTips reads.
        /// </summary>
        private DorderixMessageType m_MsgType = DorderixMessageType.None;
        /// <summary>
        /// Tooltip lifetime threshold in seconds, compared in OnTimerTick with the whole-second
        /// part of the elapsed time. It stays 1.0 unless the three-argument ShowToolTipMessageBox
        /// sets it.
        /// </summary>
        private double second = 1.0;

        private IContainer components = null;

        /// <summary>
        /// Builds the form, then styles the three reusable buttons alike and wires each one to its
        /// handler. Names, labels, sizes and positions are left to AddButton, which sets them per
        /// layout at paint time.
        /// </summary>
        public DorderixMessageBoxCopy()
        {
            // Runs first so that the size and flags set below override its 348 by 153 client area.
            this.InitializeComponent();
            // Starting size only; OnPaint replaces it on every paint from the measured text.
            this.Size = new Size(348, 232);
            this.IsMessageBox = true;
            this.ShowIcon = true;
            this.messageButtonOKOrYesOrRetry.BackColor = Color.White;
            this.messageButtonOKOrYesOrRetry.BorderBackColor = Color.White;                                 // 外包围矩形边框背景
            this.messageButtonOKOrYesOrRetry.BorderMouseDownBackColor = Color.FromArgb(81, 163, 255);       // 鼠标按下时外包围矩形边框背景
            this.messageButtonOKOrYesOrRetry.BorderMouseOverBackColor = Color.FromArgb(81, 163, 255);       // 鼠标跨越时外包围矩形边框背景
            this.messageButtonOKOrYesOrRetry.ButtonBackColor = Color.White;
            this.messageButtonOKOrYesOrRetry.ButtonMouseDownBackColor = Color.FromArgb(224, 238, 255);      // 鼠标按下时边框背景
            this.messageButtonOKOrYesOrRetry.ButtonMouseOverBackColor = Color.White;                        // 鼠标跨越时边框背景
            this.messageButtonOKOrYesOrRetry.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.messageButtonOKOrYesOrRetry.TipsFont = new Font("微软雅黑", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.messageButtonOKOrYesOrRetry.ForBackColor = Color.FromArgb(64, 133, 255);                   // 文字背景颜色
            this.messageButtonOKOrYesOrRetry.ForMouseDownBackColor = Color.FromArgb(64, 133, 255);          // 鼠标按下时文字背景颜色
            this.messageButtonOKOrYesOrRetry.ForMouseOverBackColor = Color.FromArgb(64, 133, 255);          // 鼠标跨越时文字背景颜色
            this.messageButtonOKOrYesOrRetry.Radius = 2;
            this.messageButtonOKOrYesOrRetry.HasBorder = true;
            this.messageButtonOKOrYesOrRetry.IsRoundRect = true;
            this.messageButtonOKOrYesOrRetry.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // Click routing is fixed here, not per layout: whatever label AddButton gives this
            // button, pressing it runs OnConfirmClick.
            this.messageButtonOKOrYesOrRetry.Click += new System.EventHandler(this.OnConfirmClick);
            this.messageButtonOKOrYesOrRetry.ForTextPosition = new Point(10, 4);
            this.messageButtonOKOrYesOrRetry.ForTexttipsPosition = new Point(10, 30);

            this.messageButtonCancelOrNo.BackColor = Color.White;
            this.messageButtonCancelOrNo.BorderBackColor = Color.White;                                     // 外包围矩形边框背景
            this.messageButtonCancelOrNo.BorderMouseDownBackColor = Color.FromArgb(81, 163, 255);           // 鼠标按下时外包围矩形边框背景
            this.messageButtonCancelOrNo.BorderMouseOverBackColor = Color.FromArgb(81, 163, 255);           // 鼠标跨越时外包围矩形边框背景
            this.messageButtonCancelOrNo.ButtonBackColor = Color.White;
            this.messageButtonCancelOrNo.ButtonbackImage = null;
            this.messageButtonCancelOrNo.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.messageButtonCancelOrNo.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.messageButtonCancelOrNo.ButtonMouseDownBackColor = Color.FromArgb(224, 238, 255);          // 鼠标按下时边框背景
            this.messageButtonCancelOrNo.ButtonMouseDownImage = null;
            this.messageButtonCancelOrNo.ButtonMouseOverBackColor = Color.White;
            this.messageButtonCancelOrNo.ButtonMouseOverImage = null;
            this.messageButtonCancelOrNo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.messageButtonCancelOrNo.TipsFont = new Font("微软雅黑", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.messageButtonCancelOrNo.ForBackColor = Color.FromArgb(64, 133, 255);                       // 文字背景颜色
            this.messageButtonCancelOrNo.ForMouseDownBackColor = Color.FromArgb(64, 133, 255);              // 鼠标按下时文字背景颜色
            this.messageButtonCancelOrNo.ForMouseOverBackColor = Color.FromArgb(64, 133, 255);              // 鼠标跨越时文字背景颜色
            this.messageButtonCancelOrNo.Radius = 2;
            this.messageButtonCancelOrNo.HasBorder = true;
            this.messageButtonCancelOrNo.IsRoundRect = true;
            this.messageButtonCancelOrNo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.messageButtonCancelOrNo.ForTextPosition = new Point(10, 4);
            this.messageButtonCancelOrNo.ForTexttipsPosition = new Point(10, 30);
            // Pressing this button runs OnCancerClick whatever label it carries in the current
            // layout.
            this.messageButtonCancelOrNo.Click += new System.EventHandler(this.OnCancerClick);

            this.messageButtonAbort.BackColor = System.Drawing.Color.White;
            this.messageButtonAbort.BorderBackColor = Color.White;                            // 外包围矩形边框背景
            this.messageButtonAbort.BorderMouseDownBackColor = Color.FromArgb(81, 163, 255);  // 鼠标按下时外包围矩形边框背景
            this.messageButtonAbort.BorderMouseOverBackColor = Color.FromArgb(81, 163, 255);  // 鼠标跨越时外包围矩形边框背景
            this.messageButtonAbort.ButtonBackColor = Color.White;
            this.messageButtonAbort.ButtonMouseDownBackColor = Color.FromArgb(224, 238, 255); // 鼠标按下时边框背景
            this.messageButtonAbort.ButtonMouseOverBackColor = Color.White;                   // 鼠标跨越时边框背景
            this.messageButtonAbort.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.messageButtonAbort.TipsFont = new Font("微软雅黑", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.messageButtonAbort.ForBackColor = Color.FromArgb(64, 133, 255);              // 文字背景颜色
            this.messageButtonAbort.ForMouseDownBackColor = Color.FromArgb(64, 133, 255);     // 鼠标按下时文字背景颜色
            this.messageButtonAbort.ForMouseOverBackColor = Color.FromArgb(64, 133, 255);     // 鼠标跨越时文字背景颜色
            this.messageButtonAbort.Radius = 2;
            this.messageButtonAbort.HasBorder = true;
            this.messageButtonAbort.IsRoundRect = true;
            this.messageButtonAbort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.messageButtonAbort.ForTextPosition = new Point(10, 4);
            this.messageButtonAbort.ForTexttipsPosition = new Point(10, 30);
            // Pressing this button runs OnAbortClick; it is labelled Skip in every layout that
            // AddButton gives it.
            this.messageButtonAbort.Click += new System.EventHandler(this.OnAbortClick);

            this.checkBox.AutoSize = true;
            this.checkBox.BackColor = Color.White;
            this.checkBox.FlatStyle = FlatStyle.Flat;
            this.checkBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.checkBox.ForeColor = Color.FromArgb(75, 75, 75);
            this.checkBox.TabIndex = 10;
            this.checkBox.UseVisualStyleBackColor = false;
            // The handler does nothing; the checked state matters only when GetCheckBoxResult
            // reads it after closing.
            this.checkBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
        }

        /// <summary>
        ///  点击CheckBox按钮
        /// </summary>
        public void OnCheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 点击OK、Yes、Retry按钮
        /// </summary>
        public void OnConfirmClick(object sender, EventArgs e)
        {
            // Maps the stored layout to what the first button stands for: OK, Yes, Retry or Cover.
            // Under CoverRetainSkipCheckBox, for example, the button labelled from the copychange
            // resource reports Cover.
            if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.OKCancel)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.OK;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNo)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Yes;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetryCancel)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Retry;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Cover;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Retry;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNoCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Yes;
            }
            else
            {
                // Layouts without a branch of their own, OK among them, report OK.
                this.m_dorderixDialogRet = DorderixDialogResult.OK;
            }
            // Records the confirming choice before Close, so both result fields are set by the
            // time ShowDialog returns to the caller.
            this.m_bResult = true;
            this.Close();
        }

        /// <summary>
        /// 点击Cancel和No按钮
        /// </summary>
        public void OnCancerClick(object sender, EventArgs e)
        {
            // Same layout switch as OnConfirmClick, but for the second button: Cancel, No, Retain
            // or Combine.
            if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.OKCancel)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNo)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.No;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetryCancel)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Retain;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Combine;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Combine;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Retain;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.YesNoCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.No;
            }
            else
            {
                // Any other layout falls back to Cancel, the same value the field starts with.
                this.m_dorderixDialogRet = DorderixDialogResult.Cancel;
            }
            this.m_bResult = false;
            this.Close();
        }

        /// <summary>
        /// 点击Abort和Skip按钮
        /// </summary>
        public void OnAbortClick(object sender, EventArgs e)
        {
            // Third button: Abort for AbortRetryIgnore, and Skip for every layout in which
            // AddButton places a Skip button.
            if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.AbortRetryIgnore)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Abort;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkip)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkip)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                this.m_dorderixDialogRet = DorderixDialogResult.Skip;
            }
            else
            {
                // Layouts not listed report Abort.
                this.m_dorderixDialogRet = DorderixDialogResult.Abort;
            }
            this.m_bResult = false;
            this.Close();
        }

        /// <summary>
        /// 设置提示信息类型
        /// </summary>
        public void SetMsgType(DorderixMessageType temp)
        {
            // Only stores the value. Call it before the CoverRetainSkipCheckBox box paints,
            // because AddButton fetches the tip strings through GetetMsgTypeTips while painting.
            this.m_MsgType = temp;
        }

        /// <summary>
        /// 第几个提示信息
        /// </summary>
        public string GetetMsgTypeTips(int pos)
        {
            // Stays empty for DorderixMessageType.None, for any type without a branch below and
            // for any pos outside 0 to 2. AddButton asks for 0, 1 and 2 for the Skip, Cover and
            // Retain buttons, in that order.
            string strMsgTypeTips = "";
            // 复制操作时选择提示信息
            if (m_MsgType == DorderixMessageType.Copy)
            {
                switch (pos)
                {
                    case 0:
                        strMsgTypeTips = LanguageResx.GetLanResx("copycuttips1");
                        break;
                    case 1:
                        strMsgTypeTips = LanguageResx.GetLanResx("copycuttips2");
                        break;
                    case 2:
                        strMsgTypeTips = LanguageResx.GetLanResx("copycuttips3");
                        break;
                }
            }
            // 剪切操作时选择提示信息
            else if (this.m_MsgType == DorderixMessageType.Cut)
            {
                switch (pos)
                {
                    case 0:
                        strMsgTypeTips = LanguageResx.GetLanResx("movecuttips1");
                        break;
                    case 1:
                        strMsgTypeTips = LanguageResx.GetLanResx("movecuttips2");
                        break;
                    case 2:
                        strMsgTypeTips = LanguageResx.GetLanResx("movecuttips3");
                        break;
                }
            }
            else if (this.m_MsgType == DorderixMessageType.Upload)
            {
                switch (pos)
                {
                    case 0:
                        strMsgTypeTips = LanguageResx.GetLanResx("uploadcuttips1");
                        break;
                    case 1:
                        strMsgTypeTips = LanguageResx.GetLanResx("uploadcuttips2");
                        break;
                    case 2:
                        strMsgTypeTips = LanguageResx.GetLanResx("uploadcuttips3");
                        break;
                }
            }
            else if (this.m_MsgType == DorderixMessageType.Download)
            {
                switch (pos)
                {
                    case 0:
                        strMsgTypeTips = LanguageResx.GetLanResx("downloadcuttips1");
                        break;
                    case 1:
                        strMsgTypeTips = LanguageResx.GetLanResx("downloadcuttips2");
                        break;
                    case 2:
                        strMsgTypeTips = LanguageResx.GetLanResx("downloadcuttips3");
                        break;
                }
            }
            return strMsgTypeTips;
        }


        /// <summary>
        /// 获取对话框返回信息
        /// </summary>
        public DorderixDialogResult GetMessageBoxResult()
        {
            // Read after the box closes. If no button was pressed it still holds the initial
            // Cancel.
            return this.m_dorderixDialogRet;
        }

        /// <summary>
        /// 获取CheckBox状态
        /// </summary>
        public bool GetCheckBoxResult()
        {
            // Reports the checkbox state even when the layout never added it; it then stays
            // unchecked, because nothing in this class sets Checked.
            return this.checkBox.Checked;
        }

        /// <summary>
        /// 设置对话框基本信息
        /// </summary>
        public int SetMessageBox(string strText)
        {
            // Every overload only stores its arguments and returns 0. Fields an overload does not
            // take keep their earlier values, so a reused instance carries over any image, tip or
            // checkbox text set before.
            int ret = 0;
            this.m_strContentText = strText;
            return ret;
        }

        /// <summary>
        /// Leaves the button layout unchanged.
        /// </summary>
        public int SetMessageBox(string strText, string caption)
        {
            int ret = 0;
            this.m_strContentText = strText;
            this.m_strCaption = caption;
            return ret;
        }

        /// <summary>
        /// 设置对话框基本信息
        /// </summary>
        public int SetMessageBox(string strText, string caption, DorderixMessageBoxButtons buttons)
        {
            int ret = 0;
            this.m_strContentText = strText;
            this.m_strCaption = caption;
            this.m_dorderixMessagebutton = buttons;
            return ret;
        }

        /// <summary>
        /// The only overload that sets tip text; ShowWarningdeleteMessageBox uses it.
        /// </summary>
        public int SetMessageBox(string strText, string strTextTips, string caption, DorderixMessageBoxButtons buttons)
        {
            int ret = 0;
            this.m_strContentText = strText;
            this.m_strContentTipsTest = strTextTips;
            this.m_strCaption = caption;
            this.m_dorderixMessagebutton = buttons;
            return ret;
        }

        /// <summary>
        /// 设置对话框基本信息
        /// </summary>
        public int SetMessageBox(string strText, string caption, DorderixMessageBoxButtons buttons, System.Drawing.Image image)
        {
            // A null image means OnPaint draws no icon.
            int ret = 0;
            this.m_strContentText = strText;
            this.m_MessageBoxImage = image;
            this.m_strCaption = caption;
            this.m_dorderixMessagebutton = buttons;
            return ret;
        }

        /// <summary>
        /// Non-empty checkBoxText makes OnPaint use the checkbox height branch, unless buttons is
        /// CoverRetainSkipCheckBox.
        /// </summary>
        public int SetMessageBox(string strText, string caption, string checkBoxText, DorderixMessageBoxButtons buttons, System.Drawing.Image image)
        {
            int ret = 0;
            this.m_strContentText = strText;
            this.m_MessageBoxImage = image;
            this.m_strCaption = caption;
            this.m_strCheckBoxText = checkBoxText;
            this.m_dorderixMessagebutton = buttons;
            return ret;
        }

        /// <summary>
        /// Lays out and draws the whole box on every paint in four steps: measure the text, resize
        /// the form from the measured sizes, draw against the new Width, then place the buttons.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The measuring pass draws nothing. It has to come first because every drawn x
            // position is computed from this.Width, which is final only after the Size assignment
            // below.
            this.m_nTextHeight = this.Drawtext(e, this.m_strContentText, false); //計算最後文匷顯示所需要的矁顯区域高度

            // Tip text is measured after the main text, so its width replaces m_nTextWidth in the
            // sizing below.
            if (this.m_strContentTipsTest != "")
            {
                this.contentHeighttips = this.DrawtextTips(e, this.m_strContentTipsTest, false);
            }

            // Candidate width that only the checkbox branch keeps. It compares 87 plus the text
            // width with 320 and, if larger, takes 127 plus the width. A 300-pixel block gives
            // 387, which exceeds 320, so the width is 427; a 200-pixel block gives 287, so the
            // width is 320.
            int maxButtonWidth = 57 + this.m_nTextWidth + 30 > 320 ? 97 + this.m_nTextWidth + 30 : 320;
            int maxButtonHeight;

            // The three stacked buttons of CoverRetainSkipCheckBox take the last branch's height;
            // any other button set with checkbox text gets this one.
            if (!string.IsNullOrEmpty(this.m_strCheckBoxText) && this.m_dorderixMessagebutton != DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                // Adds 120 pixels below the text for the button row and the checkbox line. With a
                // 19-pixel text block the height is borderWidth + 139, and AddButton puts the
                // checkbox 25 or 28 pixels above that bottom.
                maxButtonHeight = base.borderWidth + 25 + this.m_nTextHeight + 30 + 25 + 20 + 20;
            }
            else if (this.m_dorderixMessagebutton == DorderixMessageBoxButtons.ToolTip)
            {
                // Tooltip: 40 pixels of margin on each side of the text and 65 pixels in height
                // beyond borderWidth and the text. A 120 by 19 block gives 200 by borderWidth +
                // 84.
                maxButtonWidth = 40 + this.m_nTextWidth + 40;
                maxButtonHeight = base.borderWidth + 25 + this.m_nTextHeight + 40;
            }
            else
            {
                // Every remaining layout gets a fixed width of 320 and 275 pixels below the text.
                // The three stacked 60-pixel buttons need 25 + 10 + 3 * 60 + 2 * 10 = 235 of that.
                maxButtonHeight = base.borderWidth + 25 + this.m_nTextHeight + 180 + 30 + 40;
                maxButtonWidth = 320;
            }

            // Changing Size here updates Width and Height before the drawing pass, which centres
            // text and buttons on them.
            this.Size = new Size(maxButtonWidth, maxButtonHeight);
            this.Text = this.m_strCaption;

            // Drawing pass. It measures the same way and so breaks the lines at the same places;
            // its returned height is not used.
            this.Drawtext(e, this.m_strContentText, true);

            // The tip is drawn after the main text, and its position depends on m_nTextHeight from
            // the measuring pass.
            if (this.m_strContentTipsTest != "")
            {
                this.DrawtextTips(e, this.m_strContentTipsTest, true);
            }

            if (this.m_MessageBoxImage != null)
            {
                // The x position is Width / 2 - textWidth / 2 - 37, which puts the icon left of
                // the text, and the y position centres the 32-pixel image on the text block. With
                // Width 320 and a 200-pixel block, x is 160 - 100 - 37 = 23.
                e.Graphics.DrawImage(this.m_MessageBoxImage, new Rectangle(this.Width / 2 - this.m_nTextWidth / 2 + 15 - 32 - 20,
                                                                           base.borderWidth + 25 + this.m_nTextHeight / 2 - 16, 32, 32));
            }
            // Buttons come last because their positions and the checkbox's offset from the bottom
            // read the Width and Height just set.
            this.AddButton(this.m_dorderixMessagebutton);
        }

        /// <summary>
        /// 添加按鈕
        /// </summary>
        private void AddButton(DorderixMessageBoxButtons buttons)
        {
            // Each branch names, labels, sizes and places the reused buttons for one layout and
            // adds them to Controls. Most rows sit at borderWidth + 25 + m_nTextHeight + 30, and a
            // layout without a branch here adds nothing.
            if (buttons == DorderixMessageBoxButtons.OK)// 确定
            {
                this.messageButtonOKOrYesOrRetry.Name = "dorderixBtnOK";
                this.messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("okHmb");
                this.messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                // One 80-pixel button centred on the form; with Width 320 its x is 160 - 40 = 120.
                this.messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width / 2,
                                                                      base.borderWidth + 25 + this.m_nTextHeight + 30);

                this.messageButtonOKOrYesOrRetry.ForTextPosition = new Point(25, 4);
                this.Controls.Add(this.messageButtonOKOrYesOrRetry);
                // The OK and OKCancel layouts show the checkbox only when checkbox text is set;
                // the layouts named with CheckBox below add it without that test.
                if (!string.IsNullOrEmpty(this.m_strCheckBoxText))
                {
                    this.checkBox.Text = this.m_strCheckBoxText;
                    this.checkBox.Name = "checkBox";
                    this.checkBox.Size = new Size(144, 21);
                    // Placed 25 pixels above the form's bottom, inside the room the checkbox
                    // height branch of OnPaint reserved.
                    this.checkBox.Location = new Point(20, this.Height - 25);
                    this.Controls.Add(this.checkBox);
                }
            }
            else if (buttons == DorderixMessageBoxButtons.OKCancel)// 确定取消
            {
                this.messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("okHmb");
                this.messageButtonOKOrYesOrRetry.Name = "BtnOK";
                this.messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                // Two-button row: the first button ends 5 pixels left of centre and the second
                // starts 5 pixels right of it. With Width 320 they sit at x 75 and 165, leaving a
                // 10-pixel gap.
                this.messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 5,
                                                                      base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonOKOrYesOrRetry.ForTextPosition = new Point(25, 4);
                this.Controls.Add(this.messageButtonOKOrYesOrRetry);

                this.messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                this.messageButtonCancelOrNo.Name = "BtnCancel";
                this.messageButtonCancelOrNo.Size = new Size(80, 25);
                this.messageButtonCancelOrNo.Location = new Point(this.Width / 2 + 5,
                                                                  base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonCancelOrNo.ForTextPosition = new Point(25, 4);
                this.Controls.Add(this.messageButtonCancelOrNo);

                if (!string.IsNullOrEmpty(this.m_strCheckBoxText))
                {
                    this.checkBox.Text = this.m_strCheckBoxText;
                    this.checkBox.Name = "checkBox";
                    this.checkBox.Size = new Size(144, 21);
                    this.checkBox.Location = new Point(20, this.Height - 25);
                    this.Controls.Add(this.checkBox);
                }
            }
            else if (buttons == DorderixMessageBoxButtons.RetryCancel)// 重试和取消
            {
                // Same geometry as OKCancel, with the first button labelled Retry and no checkbox.
                this.messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("retryHmb");
                this.messageButtonOKOrYesOrRetry.Name = "BtnRetry";
                this.messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                this.messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 5,
                                                                      base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonOKOrYesOrRetry.ForTextPosition = new Point(25, 4);
                this.Controls.Add(this.messageButtonOKOrYesOrRetry);

                this.messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                this.messageButtonCancelOrNo.Name = "BtnCancel";
                this.messageButtonCancelOrNo.Size = new Size(80, 25);
                this.messageButtonCancelOrNo.Location = new Point(this.Width / 2 + 5,
                                                                  base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonCancelOrNo.ForTextPosition = new Point(25, 4);
                this.Controls.Add(this.messageButtonCancelOrNo);
            }
            else if (buttons == DorderixMessageBoxButtons.YesNo)//是和否
            {
                // Same two-button geometry, labelled Yes and No, with the label inset moved to 30.
                this.messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("yesHmb");
                this.messageButtonOKOrYesOrRetry.Name = "BtnYes";
                this.messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                this.messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 5,
                                                                      base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonOKOrYesOrRetry);

                this.messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("noHmb");
                this.messageButtonCancelOrNo.Name = "BtnNo";
                this.messageButtonCancelOrNo.Size = new Size(80, 25);
                this.messageButtonCancelOrNo.Location = new Point(this.Width / 2 + 5,
                                                                  base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonCancelOrNo);
            }
            else if (buttons == DorderixMessageBoxButtons.YesNoCheckBox)//复选框+是和否
            {
                this.messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("yesHmb");
                this.messageButtonOKOrYesOrRetry.Name = "BtnYes";
                this.messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                this.messageButtonOKOrYesOrRetry.Location = new Point(this.Width / 2 - messageButtonOKOrYesOrRetry.Width - 5,
                                                                      base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonOKOrYesOrRetry);

                this.messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("noHmb");
                this.messageButtonCancelOrNo.Name = "BtnNo";
                this.messageButtonCancelOrNo.Size = new Size(80, 25);
                this.messageButtonCancelOrNo.Location = new Point(this.Width / 2 + 5,
                                                                  base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonCancelOrNo);

                // This layout adds the checkbox even when m_strCheckBoxText is empty.
                this.checkBox.Text = this.m_strCheckBoxText;
                this.checkBox.Name = "checkBox";
                this.checkBox.Size = new Size(144, 21);
                this.checkBox.Location = new Point(20, this.Height - 25);
                this.Controls.Add(this.checkBox);
            }
            else if (buttons == DorderixMessageBoxButtons.CoverRetainSkip) // 覆盖，保留，和跳过
            {
                this.messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("reserveHmb");
                this.messageButtonCancelOrNo.Name = "BtnRetain";
                this.messageButtonCancelOrNo.Size = new Size(80, 25);
                // The three-button row is built outward from the middle: the centre button at
                // Width / 2 - 40, Cover 85 pixels to its left and Skip 85 to its right. With Width
                // 320 the buttons sit at x 35, 120 and 205.
                this.messageButtonCancelOrNo.Location = new Point(this.Width / 2 - messageButtonCancelOrNo.Width / 2,
                                                                  base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonCancelOrNo);

                this.messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("overwriteHmb");
                this.messageButtonOKOrYesOrRetry.Name = "BtnCover";
                this.messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                // Reads the centre button's Location, so this line must stay after that button is
                // placed.
                this.messageButtonOKOrYesOrRetry.Location = new Point(this.messageButtonCancelOrNo.Location.X - this.messageButtonOKOrYesOrRetry.Width - 5,
                                                                      base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonOKOrYesOrRetry);

                this.messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                this.messageButtonAbort.Name = "BtnSkip";
                this.messageButtonAbort.Size = new Size(80, 25);
                this.messageButtonAbort.Location = new Point(this.messageButtonCancelOrNo.Location.X + this.messageButtonCancelOrNo.Width + 5,
                                                             base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonAbort.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonAbort);
            }
            else if (buttons == DorderixMessageBoxButtons.CoverCombineSkip) // 覆盖，合并，和跳过
            {
                // Same row as CoverRetainSkip, but the centre button is labelled Merge and reports
                // Combine.
                this.messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("mergeHmb");
                this.messageButtonCancelOrNo.Name = "BtnCombine";
                this.messageButtonCancelOrNo.Size = new Size(80, 25);
                this.messageButtonCancelOrNo.Location = new Point(this.Width / 2 - messageButtonCancelOrNo.Width / 2,
                                                                  base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonCancelOrNo);

                this.messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("overwriteHmb");
                this.messageButtonOKOrYesOrRetry.Name = "BtnCover";
                this.messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                this.messageButtonOKOrYesOrRetry.Location = new Point(this.messageButtonCancelOrNo.Location.X - this.messageButtonOKOrYesOrRetry.Width - 5,
                                                                      base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonOKOrYesOrRetry);

                this.messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                this.messageButtonAbort.Name = "BtnSkip";
                this.messageButtonAbort.Size = new Size(80, 25);
                this.messageButtonAbort.Location = new Point(this.messageButtonCancelOrNo.Location.X + this.messageButtonCancelOrNo.Width + 5,
                                                             base.borderWidth + 25 + this.m_nTextHeight + 30);
                this.messageButtonAbort.ForTextPosition = new Point(30, 4);
                this.Controls.Add(this.messageButtonAbort);
            }
            else if (buttons == DorderixMessageBoxButtons.CoverRetainSkipCheckBox)
            {
                // Stacked variant: three 280 by 60 buttons, each carrying a tip line, centred
                // horizontally; with Width 320 their x is (320 - 280) / 2 = 20. Skip is at the
                // top, then Cover, then Retain.
                messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                // Tip text depends on SetMsgType having been called before painting; otherwise it
                // is empty.
                messageButtonAbort.ForTexttips = GetetMsgTypeTips(0);
                messageButtonAbort.Name = "BtnSkip";
                messageButtonAbort.Size = new Size(280, 60);
                messageButtonAbort.Location = new Point((Width - messageButtonAbort.Size.Width) / 2,
                                                        borderWidth + 25 + m_nTextHeight + 10);
                messageButtonAbort.ForTextPosition = new Point(10, 4);
                Controls.Add(this.messageButtonAbort);

                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("copychange");
                messageButtonOKOrYesOrRetry.ForTexttips = GetetMsgTypeTips(1);
                messageButtonOKOrYesOrRetry.Name = "BtnCover";
                messageButtonOKOrYesOrRetry.Size = new Size(280, 60);
                messageButtonOKOrYesOrRetry.Location = new Point((Width - messageButtonOKOrYesOrRetry.Size.Width) / 2,
                                                                 messageButtonAbort.Location.Y + messageButtonAbort.Height + 10);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(10, 4);
                Controls.Add(this.messageButtonOKOrYesOrRetry);

                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("copysave");
                messageButtonCancelOrNo.ForTexttips = GetetMsgTypeTips(2);
                messageButtonCancelOrNo.Name = "BtnRetain";
                messageButtonCancelOrNo.Size = new Size(280, 60);
                // Centres with the Cover button's width; all three are 280 wide, so the x
                // positions match.
                messageButtonCancelOrNo.Location = new Point((Width - messageButtonOKOrYesOrRetry.Size.Width) / 2,
                                                             messageButtonOKOrYesOrRetry.Location.Y + messageButtonOKOrYesOrRetry.Height + 10);
                messageButtonCancelOrNo.ForTextPosition = new Point(10, 4);
                Controls.Add(this.messageButtonCancelOrNo);
            }
            else if (buttons == DorderixMessageBoxButtons.CoverCombineSkipCheckBox)
            {
                // Same row as CoverCombineSkip, plus a checkbox placed 28 pixels above the bottom.
                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("mergeHmb");
                messageButtonCancelOrNo.Name = "BtnCombine";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(Width / 2 - messageButtonCancelOrNo.Width / 2,
                                                              borderWidth + 25 + m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                Controls.Add(this.messageButtonCancelOrNo);

                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("overwriteHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnCover";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                messageButtonOKOrYesOrRetry.Location = new Point(messageButtonCancelOrNo.Location.X - messageButtonOKOrYesOrRetry.Width - 5,
                                                                 base.borderWidth + 25 + this.m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                Controls.Add(this.messageButtonOKOrYesOrRetry);

                messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                messageButtonAbort.Name = "BtnSkip";
                messageButtonAbort.Size = new Size(80, 25);
                messageButtonAbort.Location = new Point(messageButtonCancelOrNo.Location.X + messageButtonCancelOrNo.Width + 5,
                                                        borderWidth + 25 + m_nTextHeight + 30);
                messageButtonAbort.ForTextPosition = new Point(30, 4);
                Controls.Add(this.messageButtonAbort);

                checkBox.Text = this.m_strCheckBoxText;
                checkBox.Name = "checkBox";
                checkBox.Size = new Size(144, 21);
                checkBox.Location = new Point(20, Height - 28);
                Controls.Add(this.checkBox);
            }
            else if (buttons == DorderixMessageBoxButtons.RetrySkipCancelCheckBox)
            {
                messageButtonOKOrYesOrRetry.ForText = LanguageResx.GetLanResx("retryHmb");
                messageButtonOKOrYesOrRetry.Name = "BtnRetry";
                messageButtonOKOrYesOrRetry.Size = new Size(80, 25);
                // Retry is centred and the other two are placed from it, Skip to the left and
                // Cancel to the right, so it must be positioned first.
                messageButtonOKOrYesOrRetry.Location = new Point(Width / 2 - messageButtonOKOrYesOrRetry.Width / 2,
                                                                 borderWidth + 25 + m_nTextHeight + 30);
                messageButtonOKOrYesOrRetry.ForTextPosition = new Point(30, 4);
                Controls.Add(this.messageButtonOKOrYesOrRetry);

                messageButtonAbort.ForText = LanguageResx.GetLanResx("skipHmb");
                messageButtonAbort.Name = "BtnSkip";
                messageButtonAbort.Size = new Size(80, 25);
                messageButtonAbort.Location = new Point(this.messageButtonOKOrYesOrRetry.Location.X - this.messageButtonAbort.Width - 5,
                                                        borderWidth + 25 + m_nTextHeight + 30);
                messageButtonAbort.ForTextPosition = new Point(30, 4);
                Controls.Add(this.messageButtonAbort);

                messageButtonCancelOrNo.ForText = LanguageResx.GetLanResx("cancelHmb");
                messageButtonCancelOrNo.Name = "BtnCancel";
                messageButtonCancelOrNo.Size = new Size(80, 25);
                messageButtonCancelOrNo.Location = new Point(this.messageButtonOKOrYesOrRetry.Location.X + this.messageButtonOKOrYesOrRetry.Width + 5,
                                                             base.borderWidth + 25 + this.m_nTextHeight + 30);
                messageButtonCancelOrNo.ForTextPosition = new Point(30, 4);
                Controls.Add(this.messageButtonCancelOrNo);

                checkBox.Text = m_strCheckBoxText;
                checkBox.Name = "checkBox";
                checkBox.Size = new Size(144, 21);
                checkBox.Location = new Point(20, Height - 25);
                Controls.Add(this.checkBox);
            }
            else if (buttons == DorderixMessageBoxButtons.ToolTip)
            {
                // Tooltips carry no buttons; OnTimerTick closes them.
                return;
            }
        }

        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <returns>返回显示文字所需要的高度</returns>
        private int Drawtext(PaintEventArgs e, string strText, bool bDraw)
        {
            // Measures strText in 10-point type wrapped to m_nTextMaxWidth and draws it when bDraw
            // is true, returning the block height. OnPaint calls it once with false to size the
            // form and once with true to paint.
            int hei = 0;       //对话框内部文字高度
            int ntemph = 0;       //文本显示高度
            int ntemptop = 0;   //文本顶部位置
            System.Drawing.Font ft = new System.Drawing.Font("微软雅黑", 10F);

            System.Drawing.SizeF size = e.Graphics.MeasureString(strText, ft);
            string strContentText = strText;
            string strrmp = "";
            int nfor = 0;
            int nspage = 0;
            // Short text is drawn as one line centred on the form at a fixed y of 57, and its
            // measured width becomes the block width.
            if (size.Width < m_nTextMaxWidth)//判断文匷长度
            {
                if (bDraw)
                {
                    e.Graphics.DrawString(strContentText, ft, new SolidBrush(Color.FromArgb(255, 75, 75, 75)), new Point(this.Width / 2 - (int)size.Width / 2, 57));
                }

                ntemptop = (int)size.Height;
                m_nTextWidth = (int)size.Width;
            }
            else
            {
                // Each pass takes one line off the front of the remaining text, until what is left
                // measures no wider than m_nTextMaxWidth.
                while (size.Width > m_nTextMaxWidth)
                {
                    size = e.Graphics.MeasureString(strrmp, ft);

                    // Appends characters until the line reaches the limit and remembers the index
                    // of the last space seen. The loop leaves nfor one past the character that
                    // crossed the limit.
                    while (size.Width < m_nTextMaxWidth)
                    {
                        if (strText[nfor] == ' ')
                        {
                            nspage = nfor;
                        }
                        strrmp = strrmp + strText[nfor];
                        size = e.Graphics.MeasureString(strrmp, ft);
                        nfor++;
                    }

                    // Trims only when characters remain after the line; if the text ends exactly
                    // there, the line is kept whole.
                    if (nfor <= strText.Length - 1)//越界判断
                    {
                        // Breaks at the last space when the next character continues an ASCII
                        // word. For example, if the limit is crossed while adding the g of 'again'
                        // in 'hello world again', the line becomes 'hello world'. For characters
                        // at 127 or above, or when no space was seen, only the overflowing
                        // character is dropped.
                        if (nspage != 0 && strText[nfor] != ' ' && (int)strText[nfor] < 127)
                        {
                            strrmp = strrmp.Remove(nspage);
                        }
                        else
                        {
                            // Removes the character that crossed the limit, bringing the line back
                            // under m_nTextMaxWidth.
                            strrmp = strrmp.Remove(nfor - 1);
                        }
                    }
                    // Measured again so that ntemph holds the height of the trimmed line.
                    size = e.Graphics.MeasureString(strrmp, ft);

                    if (bDraw)
                    {
                        // Wrapped lines start at a fixed left edge 15 pixels in from where a
                        // centred 300-pixel block would begin. They stack downward from
                        // borderWidth + 25.
                        e.Graphics.DrawString(strrmp, ft, new SolidBrush(Color.FromArgb(255, 75, 75, 75)),
                                              new Point(this.Width / 2 - m_nTextMaxWidth / 2 + 15, borderWidth + 25 + ntemptop));
                    }

                    ntemph = (int)size.Height;

                    // Removes the emitted line from the remaining text and trims the space a word
                    // break leaves, so the next pass starts at the next word.
                    strText = strText.Replace(strrmp, "");

                    strText = strText.TrimStart();

                    size = e.Graphics.MeasureString(strText, ft);

                    strrmp = "";
                    nfor = 0;
                    nspage = 0;
                    hei++;
                    // ntemptop is the y offset of the next line and, at the end, the height
                    // returned to OnPaint.
                    ntemptop += ntemph;
                }

                // The remainder that fits is drawn as the last line, in a slightly different
                // colour.
                if (bDraw)
                {
                    e.Graphics.DrawString(strText, ft, new SolidBrush(Color.FromArgb(255, 76, 90, 102)),
                                          new Point(this.Width / 2 - m_nTextMaxWidth / 2 + 15, borderWidth + 25 + ntemptop));
                }

                // The last line is counted with the previous line's height instead of being
                // measured. Three 17-pixel lines leave the loop at 34, and the method returns 51.
                ntemptop += ntemph;
                // Wrapped text counts as exactly m_nTextMaxWidth wide for the sizing in OnPaint.
                m_nTextWidth = m_nTextMaxWidth;
            }
            return ntemptop;
        }

        /// <summary>
        /// 绘制备注文本
        /// </summary>
        /// <returns>返回显示文字所需要的高度</returns>
        private int DrawtextTips(PaintEventArgs e, string strText, bool bDraw)
        {
            // Same wrapping as Drawtext, in an 8-point font and placed below the main text: a
            // single line at y 62 + m_nTextHeight, or wrapped lines from borderWidth +
            // m_nTextHeight + 30. It reads m_nTextHeight, so it must run after Drawtext, and it
            // overwrites m_nTextWidth with the tip's width.
            int hei = 0;       //对话框内部文字高度
            int ntemph = 0;       //文本显示高度
            int ntemptop = 0;   //文本顶部位置
            System.Drawing.Font ft = new System.Drawing.Font("微软雅黑", 8F);

            System.Drawing.SizeF size = e.Graphics.MeasureString(strText, ft);
            string strContentText = strText;
            string strrmp = "";
            int nfor = 0;
            int nspage = 0;
            if (size.Width < m_nTextMaxWidth)//判断文匷长度
            {
                if (bDraw)
                {
                    e.Graphics.DrawString(strContentText, ft, new SolidBrush(Color.FromArgb(255, 75, 75, 75)), new Point(this.Width / 2 - (int)size.Width / 2, 62 + this.m_nTextHeight));
                }

                ntemptop = (int)size.Height;
                m_nTextWidth = (int)size.Width;
            }
            else
            {
                // Same line-peeling loop as Drawtext, with the same rule for breaking at a space.
                while (size.Width > m_nTextMaxWidth)
                {
                    size = e.Graphics.MeasureString(strrmp, ft);

                    while (size.Width < m_nTextMaxWidth)
                    {
                        if (strText[nfor] == ' ')
                        {
                            nspage = nfor;
                        }
                        strrmp = strrmp + strText[nfor];
                        size = e.Graphics.MeasureString(strrmp, ft);
                        nfor++;
                    }

                    if (nfor <= strText.Length - 1)//越界判断
                    {
                        if (nspage != 0 && strText[nfor] != ' ' && (int)strText[nfor] < 127)
                        {
                            strrmp = strrmp.Remove(nspage);
                        }
                        else
                        {
                            strrmp = strrmp.Remove(nfor - 1);
                        }
                    }
                    size = e.Graphics.MeasureString(strrmp, ft);

                    if (bDraw)
                    {
                        e.Graphics.DrawString(strrmp, ft, new SolidBrush(Color.FromArgb(255, 75, 75, 75)),
                                              new Point(this.Width / 2 - m_nTextMaxWidth / 2 + 15, borderWidth + m_nTextHeight + 30 + ntemptop));
                    }

                    ntemph = (int)size.Height;

                    strText = strText.Replace(strrmp, "");

                    strText = strText.TrimStart();

                    size = e.Graphics.MeasureString(strText, ft);

                    strrmp = "";
                    nfor = 0;
                    nspage = 0;
                    hei++;
                    ntemptop += ntemph;
                }

                if (bDraw)
                {
                    e.Graphics.DrawString(strText, ft, new SolidBrush(Color.FromArgb(255, 76, 90, 102)),
                                          new Point(this.Width / 2 - m_nTextMaxWidth / 2 + 15, borderWidth + m_nTextHeight + 30 + ntemptop));
                }

                // As in Drawtext, the last line is counted with the height of the previous full
                // line.
                ntemptop += ntemph;
                m_nTextWidth = m_nTextMaxWidth;
            }
            return ntemptop;
        }


        /// <summary>
        /// 显示提示对話框
        /// </summary>
        public static DorderixDialogResult ShowWarningMessageBox(string context, string caption, DorderixMessageBoxButtons button)
        {
            // Uses the DorderixMessageBox form with the three-argument setter, not this class.
            // ShowDialog blocks until that box closes, and the result is read afterwards.
            DorderixMessageBox fbMsgBox = new DorderixMessageBox();

            fbMsgBox.SetMessageBox(context, caption, button);
            fbMsgBox.StartPosition = FormStartPosition.CenterScreen;
            fbMsgBox.ShowDialog();
            fbMsgBox.TopMost = true;

            return fbMsgBox.GetMessageBoxResult();
        }

        public static DorderixDialogResult ShowWarningdeleteMessageBox(string context, string contenttips, string caption, DorderixMessageBoxButtons button)
        {
            // Same flow with this class and the overload that takes tip text, so the tip is drawn
            // under the main text.
            DorderixMessageBoxCopy fbMsgBox = new DorderixMessageBoxCopy();

            fbMsgBox.SetMessageBox(context, contenttips, caption, button);
            fbMsgBox.StartPosition = FormStartPosition.CenterScreen;
            fbMsgBox.ShowDialog();
            fbMsgBox.TopMost = true;

            return fbMsgBox.GetMessageBoxResult();
        }

        //自动消失提示窗口
        public void ShowToolTipMessageBox(string context, string caption)
        {
            // Modeless: Show returns at once and the caller gets no result, since the box closes
            // itself through the timer.
            SetMessageBox(context, caption, DorderixMessageBoxButtons.ToolTip);
            CenterToParent();
            Show();
            TopMost = true;
            // Ticks every 50 ms. Each call creates a new timer, and OnTimerTick turns it off once
            // the box has closed.
            m_showTimer = new System.Windows.Forms.Timer();
            m_showTimer.Enabled = true;
            m_showTimer.Interval = 50;
            m_showTimer.Tick += new EventHandler(OnTimerTick);
            m_startTime = System.DateTime.Now;
        }

        /// <summary>
        /// 显示提示对話框
        /// </summary>
        public void ShowToolTipMessageBox(string context, string caption, double second)
        {
            // Same as the two-argument overload, except that the lifetime threshold comes from the
            // second argument.
            SetMessageBox(context, caption, DorderixMessageBoxButtons.ToolTip);
            CenterToParent();
            Show();
            TopMost = true;
            this.second = second;
            m_showTimer = new System.Windows.Forms.Timer();
            m_showTimer.Enabled = true;
            m_showTimer.Interval = 50;
            m_showTimer.Tick += new EventHandler(OnTimerTick);
            m_startTime = System.DateTime.Now;
        }

        public void OnTimerTick(object sender, EventArgs e)
        {
            // Compares only the whole-second part of the elapsed time. With the default 1.0 the
            // box closes on the first tick after two full seconds, and 1.5 behaves the same. The
            // layout test means the timer closes only a box still in the ToolTip layout.
            if ((System.DateTime.Now.Subtract(m_startTime).Seconds > this.second) && m_dorderixMessagebutton == DorderixMessageBoxButtons.ToolTip)
            {
                Close();
                m_showTimer.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes components together with the form when disposing is true, then lets the
            // base class release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the designer defaults: no auto scaling, a 348 by 153 client area, the base font
        /// and padding, and an icon loaded from the resources of DorderixMessageBox rather than
        /// from this class. The constructor overrides the size afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DorderixMessageBox));
            this.SuspendLayout();
            // 
            // DorderixMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(348, 153);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DorderixMessageBox";
            this.Padding = new System.Windows.Forms.Padding(23, 85, 23, 28);
            this.ReSizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
