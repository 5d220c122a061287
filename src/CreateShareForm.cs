/*
 * Lets the user choose how long a share link stays valid, then requests that link on a background
 * thread and reports the outcome. Callers build the form with a title, a multi-item flag and a
 * count, then fill the share string, session, directory flag, directory and first name before the
 * user clicks create. The click handler packs those fields and the chosen period into a list for
 * ShareThread. ShareThread calls RequestManager.GetShareMsg and hands the reply to ShowMsgUI on
 * the UI thread through Invoke. ShowMsgUI turns the reply code into an action: copy the link and
 * close, show a failure tip, or clear the stored share session, show a phone tip and close.
 */
using SoldeMex.Forms;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Share-link dialog built on the project's custom base form, with three period choices and
    /// create and cancel buttons.
    /// </summary>
    public class CreateShareForm : DorderixBaseForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label ShareTip;
        private System.Windows.Forms.Label Tiplb2;
        private System.Windows.Forms.Label Tiplb3;
        private DorderixButton CreateShare;
        private DorderixButton CancelBt;
        private DorderixRadioButton dorderixRadioButton1;
        private DorderixRadioButton dorderixRadioButton2;
        private DorderixRadioButton dorderixRadioButton3;

        /// <summary>
        /// The seven-day choice is checked by default, so GetEffectivetime returns "7" unless the
        /// user picks another. Under English the second and third choices move 8 pixels left before
        /// ApplyLanResx puts the localized texts in.
        /// </summary>
        public CreateShareForm(string Title, bool isMoreFile, int count)
        {
            InitializeComponent();
            nShareCount = count;
            this.Text = LanguageResx.GetLanResx("sharetitle") + DataInfoManager.FormatFile(Title, isMoreFile, count);
            firstFileName = Title;
            dorderixRadioButton2.Checked = true;

            if(LanguageResx.GetLanguage() == LanguageResx.Language.EN)
            {
                dorderixRadioButton2.Location = new Point(dorderixRadioButton2.Location.X - 8, dorderixRadioButton2.Location.Y);
                dorderixRadioButton3.Location = new Point(dorderixRadioButton3.Location.X - 8, dorderixRadioButton3.Location.Y);
            }
            ApplyLanResx();
        }

        /// <summary>
        /// Replaces the Chinese texts set in InitializeComponent with LanguageResx entries, so it
        /// must run after the controls are created.
        /// </summary>
        public void ApplyLanResx()
        {
            ShareTip.Text = LanguageResx.GetLanResx("SharingTip");
            Tiplb2.Text = LanguageResx.GetLanResx("SharingTip1");
            Tiplb3.Text = LanguageResx.GetLanResx("effectiveTime");

            dorderixRadioButton1.Text = LanguageResx.GetLanResx("effectiveTime1");
            dorderixRadioButton2.Text = LanguageResx.GetLanResx("effectiveTime2");
            dorderixRadioButton3.Text = LanguageResx.GetLanResx("effectiveTime3");

            CreateShare.ForText = LanguageResx.GetLanResx("CreateShareTip");
            CancelBt.ForText = LanguageResx.GetLanResx("btnCancerLoginLif");
        }

        /// <summary>
        /// These fields are read only when create is clicked, so callers must set them before then;
        /// any left unset are sent as empty strings.
        /// </summary>
        public string shareStr = "";
        public string sessionId = "";
        public string firstIsDir = "";
        public string firstDir = "";
        public string firstFileName = "";
        /// <summary>
        /// Sent to GetShareMsg as a string in the third argument, in place of the third list entry.
        /// </summary>
        public int nShareCount = 0;
        public void setFdir(string Fdir)
        {
            firstDir = Fdir;
        }

        public void setFIsDir(string FIsDir)
        {
            firstIsDir = FIsDir;
        }

        public void setSession(string session)
        {
            sessionId = session;
        }

        public void setFirstFileName(string name)
        {
            firstFileName = name;
        }

        public void setShareStr(string share)
        {
            shareStr = share;
        }



        /// <summary>
        /// 获取分享链接的生效时间
        /// </summary>
        /// <returns></returns>
        public string GetEffectivetime()
        {
            // Maps the checked choice to a period string: first gives "1", second "7", third "-1".
            // If none is checked it returns an empty string.
            string time = "";
            if (this.dorderixRadioButton1.Checked)
            {
                time = "1";
            }
            else if (this.dorderixRadioButton2.Checked)
            {
                time = "7";
            }
            else if (this.dorderixRadioButton3.Checked)
            {
                time = "-1";
            }
            return time;
        }


        private double second = 1;

        /// <summary>
        /// 开启分享
        /// </summary>
        private void CreateShare_Click(object sender, EventArgs e)
        {
            // ShareThread reads the list by position, so this add order is part of the contract:
            // share string, session, directory flag, directory, period, name.
            string time = GetEffectivetime();
            System.Collections.Generic.List<string> pareList = new System.Collections.Generic.List<string>();

            pareList.Add(shareStr);
            pareList.Add(sessionId);
            pareList.Add(firstIsDir);
            pareList.Add(firstDir);
            pareList.Add(time);
            pareList.Add(firstFileName);

            // A background thread keeps the window responsive during the request and does not keep
            // the process alive after exit.
            Thread shareThread = new Thread(new ParameterizedThreadStart(ShareThread));
            shareThread.IsBackground = true;
            shareThread.Start(pareList);

        }

        /// <summary>
        /// Delegate used to marshal the reply from the worker thread to ShowMsgUI.
        /// </summary>
        public delegate void InitMainUI(shareResultBack backMsg);
        private InitMainUI titleUI;
        /// <summary>
        /// The request gets list entries 3 and 2 in swapped order: directory first, then directory
        /// flag. Any exception here is swallowed, so a failed request shows nothing and the form
        /// stays open.
        /// </summary>
        public void ShareThread(object pareList)
        {
            try
            {
                System.Collections.Generic.List<string> pare = (System.Collections.Generic.List<string>)pareList;
                if (pare != null)
                {
                    shareResultBack backMsg = RequestManager.GetShareMsg(pare[0], pare[1], nShareCount.ToString(), pare[3], pare[2], pare[4], pare[5]);
                    // On code "300" the user info is fetched with quote characters removed. If
                    // that result is empty, the stored phone and area for the current user are
                    // cleared. Errors in this step are ignored so the reply is still shown.
                    if (backMsg.code == "300")
                    {
                        try
                        {
                            string meMsg = RequestManager.sendGetuseinfo().Replace("\"", "");
                            if (string.IsNullOrEmpty(meMsg))
                            {
                                DataInfoManager.UpDateTel("", DataInfoManager.GetCurrentUserName());
                                DataInfoManager.UpDateArea("", DataInfoManager.GetCurrentUserName());
                            }
                        }
                        catch
                        {
                        }
                    }
                    titleUI = new InitMainUI(ShowMsgUI);
                    // Invoke blocks until ShowMsgUI returns. ShowMsgUI must run on the UI thread
                    // because it touches forms and the clipboard, and Clipboard needs an STA
                    // thread, which a new Thread is not by default.
                    this.Invoke(titleUI, new object[] { backMsg });
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Reply codes that ShowMsgUI understands; the reply's code string is parsed into this
        /// enum.
        /// </summary>
        public enum CreateBackCode
        {
            SUCCESS = 200,
            CREATEFAILE = 506,
            BLACKLIST = 511,
            ERROR = 300,
            TOKENERROR = 403,
            ERROR1 = 513
        }

        public void ShowMsgUI(shareResultBack backMsg)
        {
            try
            {
                // int.Parse throws on a null or non-numeric code, and the outer catch then
                // silently drops it. A numeric code not in the enum, such as "404", still casts
                // and reaches default, which does nothing and leaves the form open.
                CreateBackCode backcode = (CreateBackCode)int.Parse(backMsg.code);
                switch (backcode)
                {
                    case CreateBackCode.SUCCESS:
                        {
                            // The clipboard is filled only when both the link and the password are
                            // non-empty; the tip still shows and the form still closes either way.
                            if (!string.IsNullOrEmpty(backMsg.link) && !string.IsNullOrEmpty(backMsg.linkPassword))
                            {
                                string share = LanguageResx.GetLanResx("LinkTip1") + backMsg.link + " " + LanguageResx.GetLanResx("psdAdf") + ":" + backMsg.linkPassword + LanguageResx.GetLanResx("LinkTip2");
                                Clipboard.SetDataObject(share);
                            }
                            ShareAboutTipForm shareTip = new ShareAboutTipForm();
                            if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                            {
                                shareTip.setSize(new Size(200, 80));
                            }
                            shareTip.StartPosition = this.StartPosition;
                            shareTip.showTip();
                            this.Close();

                            break;
                        }
                    // These three codes share one failure path. The dialog stays open so the user
                    // can try again, and the code is written to the business log.
                    case CreateBackCode.CREATEFAILE:
                    case CreateBackCode.ERROR1:
                    case CreateBackCode.TOKENERROR:
                        {
                            ShareAboutTipForm shareTip1 = new ShareAboutTipForm();
                            shareTip1.setText(LanguageResx.GetLanResx("CreateshareFailedasf"));
                            int CreateW = shareTip1.getTextWidth();
                            int CreateH = shareTip1.getTextHeight();
                            // Centers the text with a bias. With a 200-wide tip and text 120 wide,
                            // x = 100 - 60 + 10 = 50. The vertical offset subtracts a third of the
                            // text height rather than half.
                            shareTip1.setTextLocation(new Point(shareTip1.Width / 2 - CreateW / 2 + 10, shareTip1.Height / 2 - CreateH / 3));

                            shareTip1.StartPosition = this.StartPosition;
                            shareTip1.showTip();
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建分享失败" + backMsg.code, false, "business");

                        }
                        break;
                    // Code 300 clears the share session both in memory and in stored data. It then
                    // looks up a phone number for this user and the login device's serial to pick
                    // which tip to show.
                    case CreateBackCode.ERROR:
                        {
                            DataInfoManager.shareSessionId = "";
                            DataInfoManager.UpDateSessionId(DataInfoManager.shareSessionId, DataInfoManager.GetCurrentUserName());
                            string currentTelStr = DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
                            ShareAboutTipForm shareTip = new ShareAboutTipForm();

                            if (string.IsNullOrEmpty(currentTelStr))
                            {

                                shareTip.setText(LanguageResx.GetLanResx("BindTelagqinasf"));
                                int nOkButtonWidth = shareTip.getTextWidth();
                                int nOkButtonHeight = shareTip.getTextHeight();
                                if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                                {
                                    // English drops the text by half its height plus 2. The
                                    // Chinese branch subtracts only a third of the height.
                                    shareTip.setTextLocation(new Point(shareTip.Width / 2 - nOkButtonWidth / 2 + 7, shareTip.Height / 2 - nOkButtonHeight / 2 + 2));
                                }
                                else
                                {
                                    shareTip.setTextLocation(new Point(shareTip.Width / 2 - nOkButtonWidth / 2 + 7, shareTip.Height / 2 - nOkButtonHeight / 3));
                                }

                            }
                            else
                            {
                                shareTip.setText(LanguageResx.GetLanResx("Checktelagqinasf"));
                                int nOkButtonWidth = shareTip.getTextWidth();
                                int nOkButtonHeight = shareTip.getTextHeight();
                                if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                                {
                                    shareTip.setTextLocation(new Point(shareTip.Width / 2 - nOkButtonWidth / 2 + 7, shareTip.Height / 2 - nOkButtonHeight / 2 + 2));
                                }
                                else
                                {
                                    shareTip.setTextLocation(new Point(shareTip.Width / 2 - nOkButtonWidth / 2 + 7, shareTip.Height / 2 - nOkButtonHeight / 3));
                                }
                            }
                            shareTip.StartPosition = this.StartPosition;
                            shareTip.showTip();
                            this.Close();
                        }
                        break;

                    default:

                        break;
                }

            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Closes without sending any request; an exception during close is ignored.
        /// </summary>
        private void CancelBt_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Designer pattern: the components container is disposed only on an explicit dispose, not
        /// on finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Chinese texts set here are defaults that ApplyLanResx overwrites
        /// right after construction.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateShareForm));
            this.dorderixRadioButton1 = new SoldeMex.DorderixRadioButton();
            this.CancelBt = new SoldeMex.DorderixButton();
            this.CreateShare = new SoldeMex.DorderixButton();
            this.Tiplb3 = new System.Windows.Forms.Label();
            this.Tiplb2 = new System.Windows.Forms.Label();
            this.ShareTip = new System.Windows.Forms.Label();
            this.dorderixRadioButton2 = new SoldeMex.DorderixRadioButton();
            this.dorderixRadioButton3 = new SoldeMex.DorderixRadioButton();
            this.SuspendLayout();
            // 
            // dorderixRadioButton1
            // 
            this.dorderixRadioButton1.AutoSize = true;
            this.dorderixRadioButton1.BackColor = System.Drawing.Color.White;
            this.dorderixRadioButton1.bText = false;
            this.dorderixRadioButton1.bUserMode = false;
            this.dorderixRadioButton1.Font = new System.Drawing.Font("微软雅黑", 11.25F);
            this.dorderixRadioButton1.ForeColor = System.Drawing.Color.Black;
            this.dorderixRadioButton1.HoverImage = global::SoldeMex.Properties.Resources.checkbox_hover;
            this.dorderixRadioButton1.Location = new System.Drawing.Point(19, 167);
            this.dorderixRadioButton1.Name = "dorderixRadioButton1";
            this.dorderixRadioButton1.NoImage = global::SoldeMex.Properties.Resources.椭圆形2;
            this.dorderixRadioButton1.SelectHoverImage = global::SoldeMex.Properties.Resources.che_sel_hover;
            this.dorderixRadioButton1.Size = new System.Drawing.Size(81, 24);
            this.dorderixRadioButton1.TabIndex = 5;
            this.dorderixRadioButton1.TabStop = true;
            this.dorderixRadioButton1.Text = "1天有效";
            this.dorderixRadioButton1.UseVisualStyleBackColor = false;
            this.dorderixRadioButton1.YesImage = global::SoldeMex.Properties.Resources.编组_20;
            // 
            // CancelBt
            // 
            this.CancelBt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.CancelBt.BorderBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.BorderBackColorLeft = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.ButtonBackColor = System.Drawing.Color.White;
            this.CancelBt.ButtonBackColorLeft = System.Drawing.Color.White;
            this.CancelBt.ButtonbackImage = null;
            this.CancelBt.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.CancelBt.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.CancelBt.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(212, 223, 252);
            this.CancelBt.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(212, 223, 252);
            this.CancelBt.ButtonMouseDownImage = null;
            this.CancelBt.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(212, 223, 252);
            this.CancelBt.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(212, 223, 252);
            this.CancelBt.ButtonMouseOverImage = null;
            this.CancelBt.EnableBackColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CancelBt.EnableBackColorLeft = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CancelBt.EnableBorderColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CancelBt.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.CancelBt.EnableForColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CancelBt.EnableImage = null;
            this.CancelBt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CancelBt.ForBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.ForMouseDownBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.ForMouseOverBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.CancelBt.ForText = "取消";
            this.CancelBt.ForTextend = null;
            this.CancelBt.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.CancelBt.ForTextPosition = new System.Drawing.Point(29, 8);
            this.CancelBt.HasBorder = true;
            this.CancelBt.Highlight = false;
            this.CancelBt.IsChangingColor = true;
            this.CancelBt.IsLeft = false;
            this.CancelBt.IsRoundRect = true;
            this.CancelBt.Location = new System.Drawing.Point(184, 232);
            this.CancelBt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CancelBt.Name = "CancelBt";
            this.CancelBt.Radius = 3;
            this.CancelBt.Size = new System.Drawing.Size(90, 32);
            this.CancelBt.TabIndex = 4;
            this.CancelBt.Click += new System.EventHandler(this.CancelBt_Click);
            // 
            // CreateShare
            // 
            this.CreateShare.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.CreateShare.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.CreateShare.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.CreateShare.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(43, 93, 224);
            this.CreateShare.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.CreateShare.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(58, 105, 231);
            this.CreateShare.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.CreateShare.ButtonBackColor = System.Drawing.Color.FromArgb(101, 146, 255);
            this.CreateShare.ButtonBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.CreateShare.ButtonbackImage = null;
            this.CreateShare.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.CreateShare.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.CreateShare.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(43, 93, 224);
            this.CreateShare.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.CreateShare.ButtonMouseDownImage = null;
            this.CreateShare.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(58, 105, 231);
            this.CreateShare.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.CreateShare.ButtonMouseOverImage = null;
            this.CreateShare.EnableBackColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CreateShare.EnableBackColorLeft = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CreateShare.EnableBorderColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CreateShare.EnableBorderColorLeft = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CreateShare.EnableForColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.CreateShare.EnableImage = null;
            this.CreateShare.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CreateShare.ForBackColor = System.Drawing.Color.White;
            this.CreateShare.ForMouseDownBackColor = System.Drawing.Color.White;
            this.CreateShare.ForMouseOverBackColor = System.Drawing.Color.White;
            this.CreateShare.ForText = "创建链接";
            this.CreateShare.ForTextend = null;
            this.CreateShare.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.CreateShare.ForTextPosition = new System.Drawing.Point(17, 8);
            this.CreateShare.HasBorder = false;
            this.CreateShare.Highlight = false;
            this.CreateShare.IsChangingColor = true;
            this.CreateShare.IsLeft = false;
            this.CreateShare.IsRoundRect = true;
            this.CreateShare.Location = new System.Drawing.Point(74, 232);
            this.CreateShare.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CreateShare.Name = "CreateShare";
            this.CreateShare.Radius = 3;
            this.CreateShare.Size = new System.Drawing.Size(90, 32);
            this.CreateShare.TabIndex = 3;
            this.CreateShare.Click += new System.EventHandler(this.CreateShare_Click);
            // 
            // Tiplb3
            // 
            this.Tiplb3.AutoSize = true;
            this.Tiplb3.BackColor = System.Drawing.Color.White;
            this.Tiplb3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Tiplb3.ForeColor = System.Drawing.Color.FromArgb(145, 155, 176);
            this.Tiplb3.Location = new System.Drawing.Point(19, 138);
            this.Tiplb3.Name = "Tiplb3";
            this.Tiplb3.Size = new System.Drawing.Size(56, 17);
            this.Tiplb3.TabIndex = 2;
            this.Tiplb3.Text = "有效期：";
            // 
            // Tiplb2
            // 
            this.Tiplb2.AutoSize = true;
            this.Tiplb2.BackColor = System.Drawing.Color.White;
            this.Tiplb2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Tiplb2.ForeColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.Tiplb2.Location = new System.Drawing.Point(19, 90);
            this.Tiplb2.Name = "Tiplb2";
            this.Tiplb2.Size = new System.Drawing.Size(220, 17);
            this.Tiplb2.TabIndex = 1;
            this.Tiplb2.Text = "私密链接(系统每次自动生成随机提取码)";
            // 
            // ShareTip
            // 
            this.ShareTip.AutoSize = true;
            this.ShareTip.BackColor = System.Drawing.Color.White;
            this.ShareTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ShareTip.ForeColor = System.Drawing.Color.FromArgb(145, 155, 176);
            this.ShareTip.Location = new System.Drawing.Point(19, 68);
            this.ShareTip.Name = "ShareTip";
            this.ShareTip.Size = new System.Drawing.Size(68, 17);
            this.ShareTip.TabIndex = 0;
            this.ShareTip.Text = "分享形式：";
            // 
            // dorderixRadioButton2
            // 
            this.dorderixRadioButton2.AutoSize = true;
            this.dorderixRadioButton2.BackColor = System.Drawing.Color.White;
            this.dorderixRadioButton2.bText = false;
            this.dorderixRadioButton2.bUserMode = false;
            this.dorderixRadioButton2.Font = new System.Drawing.Font("微软雅黑", 11.25F);
            this.dorderixRadioButton2.ForeColor = System.Drawing.Color.Black;
            this.dorderixRadioButton2.HoverImage = global::SoldeMex.Properties.Resources.checkbox_hover;
            this.dorderixRadioButton2.Location = new System.Drawing.Point(133, 167);
            this.dorderixRadioButton2.Name = "dorderixRadioButton2";
            this.dorderixRadioButton2.NoImage = global::SoldeMex.Properties.Resources.椭圆形2;
            this.dorderixRadioButton2.SelectHoverImage = global::SoldeMex.Properties.Resources.che_sel_hover;
            this.dorderixRadioButton2.Size = new System.Drawing.Size(81, 24);
            this.dorderixRadioButton2.TabIndex = 6;
            this.dorderixRadioButton2.TabStop = true;
            this.dorderixRadioButton2.Text = "7天有效";
            this.dorderixRadioButton2.UseVisualStyleBackColor = false;
            this.dorderixRadioButton2.YesImage = global::SoldeMex.Properties.Resources.编组_20;
            // 
            // dorderixRadioButton3
            // 
            this.dorderixRadioButton3.AutoSize = true;
            this.dorderixRadioButton3.BackColor = System.Drawing.Color.White;
            this.dorderixRadioButton3.bText = false;
            this.dorderixRadioButton3.bUserMode = false;
            this.dorderixRadioButton3.Font = new System.Drawing.Font("微软雅黑", 11.25F);
            this.dorderixRadioButton3.ForeColor = System.Drawing.Color.Black;
            this.dorderixRadioButton3.HoverImage = global::SoldeMex.Properties.Resources.checkbox_hover;
            this.dorderixRadioButton3.Location = new System.Drawing.Point(249, 167);
            this.dorderixRadioButton3.Name = "dorderixRadioButton3";
            this.dorderixRadioButton3.NoImage = global::SoldeMex.Properties.Resources.椭圆形2;
            this.dorderixRadioButton3.SelectHoverImage = global::SoldeMex.Properties.Resources.che_sel_hover;
            this.dorderixRadioButton3.Size = new System.Drawing.Size(87, 24);
            this.dorderixRadioButton3.TabIndex = 7;
            this.dorderixRadioButton3.TabStop = true;
            this.dorderixRadioButton3.Text = "永久有效";
            this.dorderixRadioButton3.UseVisualStyleBackColor = false;
            this.dorderixRadioButton3.YesImage = global::SoldeMex.Properties.Resources.编组_20;
            // 
            // CreateShareForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderWidth = 42;
            this.ClientSize = new System.Drawing.Size(348, 291);
            this.Controls.Add(this.dorderixRadioButton3);
            this.Controls.Add(this.dorderixRadioButton2);
            this.Controls.Add(this.dorderixRadioButton1);
            this.Controls.Add(this.CancelBt);
            this.Controls.Add(this.CreateShare);
            this.Controls.Add(this.Tiplb3);
            this.Controls.Add(this.Tiplb2);
            this.Controls.Add(this.ShareTip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.m_font = new System.Drawing.Font("微软雅黑", 11.25F);
            this.M_size = new System.Drawing.Size(30, 25);
            this.M_X = 35;
            this.M_Y = 10;
            this.Name = "CreateShareForm";
            this.ReSizable = false;
            this.Text = "CreateShareForm";
            this.TitleLocation = new System.Drawing.Point(19, 12);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
