/*
 * Runs a form for binding a phone number: the user enters a phone number and confirmation code,
 * asks for a code to be sent, then confirms the binding. Both buttons hand their inputs in a
 * List<string> to a background thread that calls RequestManager, then marshals the returned code
 * string back to the UI thread through Invoke and an InitMainUI delegate. The send path starts a
 * one-second timer countdown that keeps the send button disabled until it ends or a failure resets
 * it. The bind path registers first and only calls BindDevice when registration returns "200".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SoldeMex
{
    public class DorderixBindTelForm : SoldeMex.Forms.DorderixBaseForm
    {
        /// <summary>
        /// Reassigned by each worker thread just before its Invoke, so it always holds the callback
        /// for the result being delivered.
        /// </summary>
        private DorderixBindTelForm.InitMainUI titleUI;
        private DorderixConfirmCode dorderixConfirmCode1;
        private DorderixButton dorderixButton1;
        private DorderixButton dorderixButton2;
        private Label errorLB;
        private Timer timer1;
        private DorderixTelphoneText dorderixTelphoneText1;
        /// <summary>
        /// Seconds left in the send countdown. Every path that stops the timer puts it back to 60,
        /// so a new countdown always starts from 60.
        /// </summary>
        private int leftTime = 60;
        private System.ComponentModel.IContainer components;

        public DorderixBindTelForm()
        {
            this.InitializeComponent();
            this.dorderixConfirmCode1.ChangeText += new DorderixConfirmCode.TextChangeHandle(this.ConfirmChanged);
            this.dorderixTelphoneText1.ChangeText += new DorderixTelphoneText.TextChangeHandle(this.TelChanged);
            this.dorderixTelphoneText1.AreaText += new DorderixTelphoneText.AreaChangeHandle(this.AreaChanged);
            // For English, the send button moves 3 px left, grows 10 px wider, and gets a smaller
            // 8.25 pt font, as does the bind button.
            if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
            {
                this.dorderixButton1.Location = new Point(this.dorderixButton1.Location.X - 3, this.dorderixButton1.Location.Y);
                this.dorderixButton1.Size = new Size(this.dorderixButton1.Width + 10, this.dorderixButton1.Height);
                this.dorderixButton1.Font = new Font("微软雅黑", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
                this.dorderixButton2.Font = new Font("微软雅黑", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            }
            // Runs after InitializeComponent so the localized texts replace the designer's default
            // texts.
            this.ApplyLanResx();
        }

        public void ApplyLanResx()
        {
            this.Text = LanguageResx.GetLanResx("bindTel");
            this.dorderixConfirmCode1.EmptyTextTip = LanguageResx.GetLanResx("confirmCode");
            this.dorderixButton1.ForText = LanguageResx.GetLanResx("SendConfirm");
            this.dorderixButton2.ForText = LanguageResx.GetLanResx("bindTip");
            this.dorderixTelphoneText1.EmptyTextTip = LanguageResx.GetLanResx("telphoneasf");
        }

        /// <summary>
        /// The bind button is enabled only while both the code and the phone fields are non-empty.
        /// Any edit also hides the error label.
        /// </summary>
        public void ConfirmChanged(object o, EventArgs e)
        {
            this.errorLB.Visible = false;
            if (string.IsNullOrEmpty(this.dorderixConfirmCode1.GetText()) || string.IsNullOrEmpty(this.dorderixTelphoneText1.GetText()))
            {
                this.dorderixButton2.Enabled = false;
            }
            else
            {
                this.dorderixButton2.Enabled = true;
            }
        }

        /// <summary>
        /// The send button is re-enabled only when no countdown is running. During a countdown it
        /// stays disabled until the timer tick or a failure path turns it back on.
        /// </summary>
        public void TelChanged(object o, EventArgs e)
        {
            this.errorLB.Visible = false;
            if (string.IsNullOrEmpty(this.dorderixTelphoneText1.GetText()))
            {
                this.dorderixButton1.Enabled = false;
            }
            else if (!this.timer1.Enabled)
            {
                this.dorderixButton1.Enabled = true;
            }
            if (string.IsNullOrEmpty(this.dorderixConfirmCode1.GetText()) || string.IsNullOrEmpty(this.dorderixTelphoneText1.GetText()))
            {
                this.dorderixButton2.Enabled = false;
            }
            else
            {
                this.dorderixButton2.Enabled = true;
            }
        }

        /// <summary>
        /// A change of area code only clears the visible error.
        /// </summary>
        public void AreaChanged(object o, string s)
        {
            this.errorLB.Visible = false;
        }

        /// <summary>
        /// The button is disabled and the countdown started before the request, so repeated clicks
        /// can't send again. The list order is area then phone, which SendVerification reads as
        /// list[0] and list[1].
        /// </summary>
        private void dorderixButton1_Click(object sender, EventArgs e)
        {
            this.dorderixButton1.Enabled = false;
            this.dorderixButton1.ForText = "60";
            this.timer1.Enabled = true;
            this.timer1.Start();
            string area = this.GetAreacode(this.dorderixTelphoneText1.areatext);
            string strTel = this.dorderixTelphoneText1.GetText();
            List<string> list = new List<string>();
            list.Add(area);
            list.Add(strTel);
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.SendVerification));
            thread.IsBackground = true;
            thread.Start(list);
        }

        /// <summary>
        /// Runs on a background thread. If the list is missing or too short, code stays "" and
        /// ShowerrorMsg treats that as a failure. An exception before Invoke leaves the countdown
        /// running to its normal end.
        /// </summary>
        public void SendVerification(object pareList)
        {
            string code = "";
            try
            {
                List<string> list = (List<string>)pareList;
                if (list != null && list.Count >= 2)
                {
                    code = RequestManager.SendVerification(list[1], list[0]);
                }
                this.titleUI = new DorderixBindTelForm.InitMainUI(this.ShowerrorMsg);
                // Invoke runs ShowerrorMsg on the UI thread and blocks this thread until it
                // returns.
                this.Invoke(this.titleUI, code);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An empty result, 405 (FREQUENT) or 501 (ERROR) shows a message, stops the countdown,
        /// resets leftTime to 60 and re-enables the send button if a phone is entered. Any other
        /// number, such as 200, leaves the countdown running and hides the label. A non-numeric
        /// string makes int.Parse throw, which the catch absorbs with no change.
        /// </summary>
        public void ShowerrorMsg(string errmsg)
        {
            try
            {
                if (string.IsNullOrEmpty(errmsg))
                {
                    this.errorLB.Text = LanguageResx.GetLanResx("Verficodefail");
                    this.errorLB.Visible = true;
                    this.timer1.Stop();
                    this.dorderixButton1.ForText = LanguageResx.GetLanResx("SendConfirm");
                    if (!string.IsNullOrEmpty(this.dorderixTelphoneText1.GetText()))
                    {
                        this.dorderixButton1.Enabled = true;
                    }
                    this.timer1.Enabled = false;
                    this.leftTime = 60;
                    return;
                }
                DorderixBindTelForm.VerificationError verificationError = (DorderixBindTelForm.VerificationError)int.Parse(errmsg);
                if (verificationError == DorderixBindTelForm.VerificationError.FREQUENT)
                {
                    this.errorLB.Text = LanguageResx.GetLanResx("Verficodeerror");
                    this.errorLB.Visible = true;
                    this.timer1.Stop();
                    this.dorderixButton1.ForText = LanguageResx.GetLanResx("SendConfirm");
                    if (!string.IsNullOrEmpty(this.dorderixTelphoneText1.GetText()))
                    {
                        this.dorderixButton1.Enabled = true;
                    }
                    this.timer1.Enabled = false;
                    this.leftTime = 60;
                }
                else if (verificationError == DorderixBindTelForm.VerificationError.ERROR)
                {
                    this.errorLB.Text = LanguageResx.GetLanResx("Verficodefail");
                    this.errorLB.Visible = true;
                    this.timer1.Stop();
                    this.dorderixButton1.ForText = LanguageResx.GetLanResx("SendConfirm");
                    if (!string.IsNullOrEmpty(this.dorderixTelphoneText1.GetText()))
                    {
                        this.dorderixButton1.Enabled = true;
                    }
                    this.timer1.Enabled = false;
                    this.leftTime = 60;
                }
                else
                {
                    this.errorLB.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Drops the first character: "+86" gives "86" and "+" gives "". An empty string makes
        /// Substring throw and a null makes Length throw, and both of these return "".
        /// </summary>
        public string GetAreacode(string area)
        {
            string result = "";
            try
            {
                int length = area.Length;
                result = area.Substring(1, length - 1);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// The list order here is phone, code, area. SendRegist depends on that order when it
        /// passes list[2], "", list[0], list[1].
        /// </summary>
        private void dorderixButton2_Click(object sender, EventArgs e)
        {
            string strTel = this.dorderixTelphoneText1.GetText();
            string area = this.GetAreacode(this.dorderixTelphoneText1.areatext);
            string strConfirmCode = this.dorderixConfirmCode1.GetText();
            List<string> list = new List<string>();
            list.Add(strTel);
            list.Add(strConfirmCode);
            list.Add(area);
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.SendRegist));
            thread.IsBackground = true;
            thread.Start(list);
        }

        /// <summary>
        /// Registers with the phone and code, then shows that result through ShowerrorMsgRegist.
        /// Only when the code is exactly "200" does it bind the login device's serial number for
        /// the current user, using the role, account id and share session id that DataInfoManager
        /// holds for that user and serial. The bind result goes to ShowerrorMsgBind, so a
        /// successful run makes two UI updates in order.
        /// </summary>
        public void SendRegist(object pareList)
        {
            string code = "";
            try
            {
                List<string> list = (List<string>)pareList;
                if (list != null && list.Count >= 3)
                {
                    // If the list check fails, code stays "", no message is shown and the bind
                    // step is skipped.
                    code = RequestManager.SendRegisterlogin(list[2], "", list[0], list[1]).code;
                    this.titleUI = new DorderixBindTelForm.InitMainUI(this.ShowerrorMsgRegist);
                    this.Invoke(this.titleUI, code);
                }
                if (code == "200")
                {
                    code = RequestManager.BindDevice(DataInfoManager.GetRole(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo), DataInfoManager.GetCurrentUserName(), DataInfoManager.GetAccountID(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo), DataInfoManager.GetLoginDevice().m_strSerialNo, DataInfoManager.GetShareSessionId(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo)).code;
                    this.titleUI = new DorderixBindTelForm.InitMainUI(this.ShowerrorMsgBind);
                    this.Invoke(this.titleUI, code);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On 200, the phone and area code are saved for the current user, a tip form is shown and
        /// this form closes. Every other outcome that parses, including an empty result and
        /// unlisted codes, clears shareSessionId and saves the empty value for the current user. An
        /// unparsable string throws before the session is cleared.
        /// </summary>
        public void ShowerrorMsgBind(string errmsg)
        {
            try
            {
                if (string.IsNullOrEmpty(errmsg))
                {
                    this.errorLB.Text = LanguageResx.GetLanResx("bindfailed");
                    this.errorLB.Visible = true;
                    DataInfoManager.shareSessionId = "";
                    DataInfoManager.UpDateSessionId(DataInfoManager.shareSessionId, DataInfoManager.GetCurrentUserName());
                }
                else
                {
                    DorderixBindTelForm.BindError bindError = (DorderixBindTelForm.BindError)int.Parse(errmsg);
                    if (bindError == DorderixBindTelForm.BindError.SUCCESS)
                    {
                        this.errorLB.Visible = false;
                        DataInfoManager.UpDateTel(this.dorderixTelphoneText1.GetText(), DataInfoManager.GetCurrentUserName());
                        DataInfoManager.UpDateArea(this.GetAreacode(this.dorderixTelphoneText1.areatext), DataInfoManager.GetCurrentUserName());
                        ShareAboutTipForm tipForm = new ShareAboutTipForm();
                        tipForm.setText(LanguageResx.GetLanResx("BindsucessAsf"));
                        int textWidth = tipForm.getTextWidth();
                        int textHeight = tipForm.getTextHeight();
                        // Centers the text, shifted 22 px right and placed a third of the text
                        // height above the middle. For example, with a 300 px wide form and 100 px
                        // wide text, x = 150 - 50 + 22 = 122.
                        tipForm.setTextLocation(new Point(tipForm.Width / 2 - textWidth / 2 + 22, tipForm.Height / 2 - textHeight / 3));
                        // The tip opens with the same StartPosition as this form.
                        tipForm.StartPosition = base.StartPosition;
                        tipForm.showTip();
                        base.Close();
                    }
                    else if (bindError == DorderixBindTelForm.BindError.NotRegist)
                    {
                        this.errorLB.Text = LanguageResx.GetLanResx("DevNoregAsf");
                        this.errorLB.Visible = true;
                        DataInfoManager.shareSessionId = "";
                        DataInfoManager.UpDateSessionId(DataInfoManager.shareSessionId, DataInfoManager.GetCurrentUserName());
                    }
                    else if (bindError == DorderixBindTelForm.BindError.HasBind)
                    {
                        this.errorLB.Text = LanguageResx.GetLanResx("BeUsed");
                        this.errorLB.Visible = true;
                        DataInfoManager.shareSessionId = "";
                        DataInfoManager.UpDateSessionId(DataInfoManager.shareSessionId, DataInfoManager.GetCurrentUserName());
                    }
                    else if (bindError == DorderixBindTelForm.BindError.TelHasBind)
                    {
                        this.errorLB.Text = LanguageResx.GetLanResx("Bindothertelasf");
                        this.errorLB.Visible = true;
                        DataInfoManager.shareSessionId = "";
                        DataInfoManager.UpDateSessionId(DataInfoManager.shareSessionId, DataInfoManager.GetCurrentUserName());
                    }
                    else
                    {
                        DataInfoManager.shareSessionId = "";
                        DataInfoManager.UpDateSessionId(DataInfoManager.shareSessionId, DataInfoManager.GetCurrentUserName());
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 405 and 406 show their own messages. Other numbers, including 200, hide the label.
        /// Unlike the bind handler, this one leaves the session id alone.
        /// </summary>
        public void ShowerrorMsgRegist(string errmsg)
        {
            try
            {
                if (string.IsNullOrEmpty(errmsg))
                {
                    this.errorLB.Text = LanguageResx.GetLanResx("bindfailed");
                    this.errorLB.Visible = true;
                }
                else
                {
                    DorderixBindTelForm.RegistError registError = (DorderixBindTelForm.RegistError)int.Parse(errmsg);
                    if (registError == DorderixBindTelForm.RegistError.USED)
                    {
                        this.errorLB.Text = LanguageResx.GetLanResx("BeUsed");
                        this.errorLB.Visible = true;
                    }
                    else if (registError == DorderixBindTelForm.RegistError.codeError)
                    {
                        this.errorLB.Text = LanguageResx.GetLanResx("Verficodeerror1");
                        this.errorLB.Visible = true;
                    }
                    else
                    {
                        this.errorLB.Visible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ticks once per second. After a click the button shows "60", then "59" after one second,
        /// down to "0" after 60 seconds. The next tick resets everything, so the button is
        /// re-enabled about 61 seconds after the click.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.leftTime == 0)
            {
                this.timer1.Stop();
                this.dorderixButton1.ForText = LanguageResx.GetLanResx("SendConfirm");
                if (!string.IsNullOrEmpty(this.dorderixTelphoneText1.GetText()))
                {
                    this.dorderixButton1.Enabled = true;
                }
                this.timer1.Enabled = false;
                this.leftTime = 60;
            }
            else
            {
                this.leftTime--;
                this.dorderixButton1.ForText = this.leftTime.ToString();
            }
        }

        private void dorderixTelphoneText1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The timer was created with the components container, so disposing the container also
        /// stops and disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons start disabled and the error label starts hidden, so the text-change
        /// handlers decide when the buttons become usable. The timer interval of 1000 ms sets the
        /// countdown step, and the phone control starts with the area text "+86".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DorderixBindTelForm));
            this.dorderixConfirmCode1 = new DorderixConfirmCode();
            this.dorderixButton1 = new DorderixButton();
            this.dorderixButton2 = new DorderixButton();
            this.errorLB = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dorderixTelphoneText1 = new DorderixTelphoneText();
            base.SuspendLayout();
            this.dorderixConfirmCode1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dorderixConfirmCode1.ClearLocation = new System.Drawing.Point(0, 0);
            this.dorderixConfirmCode1.EmptyTextLocation = new System.Drawing.Point(17, 17);
            this.dorderixConfirmCode1.EmptyTextTip = "验证码";
            this.dorderixConfirmCode1.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.dorderixConfirmCode1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5f);
            this.dorderixConfirmCode1.IsOnlyRead = false;
            this.dorderixConfirmCode1.IsRoundRect = true;
            this.dorderixConfirmCode1.Location = new System.Drawing.Point(21, 128);
            this.dorderixConfirmCode1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixConfirmCode1.Name = "dorderixConfirmCode1";
            this.dorderixConfirmCode1.Radius = 3;
            this.dorderixConfirmCode1.Size = new System.Drawing.Size(178, 48);
            this.dorderixConfirmCode1.TabIndex = 1;
            this.dorderixButton1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dorderixButton1.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixButton1.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton1.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(43, 93, 224);
            this.dorderixButton1.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.dorderixButton1.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(58, 105, 231);
            this.dorderixButton1.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.dorderixButton1.ButtonBackColor = System.Drawing.Color.FromArgb(101, 146, 255);
            this.dorderixButton1.ButtonBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton1.ButtonbackImage = null;
            this.dorderixButton1.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixButton1.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixButton1.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(43, 93, 224);
            this.dorderixButton1.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.dorderixButton1.ButtonMouseDownImage = null;
            this.dorderixButton1.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(58, 105, 231);
            this.dorderixButton1.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.dorderixButton1.ButtonMouseOverImage = null;
            this.dorderixButton1.EnableBackColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.dorderixButton1.EnableBackColorLeft = System.Drawing.Color.FromArgb(231, 234, 238);
            this.dorderixButton1.EnableBorderColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.dorderixButton1.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.dorderixButton1.Enabled = false;
            this.dorderixButton1.EnableForColor = System.Drawing.Color.White;
            this.dorderixButton1.EnableImage = null;
            this.dorderixButton1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5f);
            this.dorderixButton1.ForBackColor = System.Drawing.Color.White;
            this.dorderixButton1.ForMouseDownBackColor = System.Drawing.Color.White;
            this.dorderixButton1.ForMouseOverBackColor = System.Drawing.Color.White;
            this.dorderixButton1.ForText = "发送验证码";
            this.dorderixButton1.ForTextend = null;
            this.dorderixButton1.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.dorderixButton1.ForTextPosition = new System.Drawing.Point(16, 14);
            this.dorderixButton1.HasBorder = false;
            this.dorderixButton1.Highlight = false;
            this.dorderixButton1.IsChangingColor = true;
            this.dorderixButton1.IsLeft = false;
            this.dorderixButton1.IsRoundRect = true;
            this.dorderixButton1.Location = new System.Drawing.Point(214, 128);
            this.dorderixButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixButton1.Name = "dorderixButton1";
            this.dorderixButton1.Radius = 3;
            this.dorderixButton1.Size = new System.Drawing.Size(110, 48);
            this.dorderixButton1.TabIndex = 2;
            this.dorderixButton1.Click += new System.EventHandler(this.dorderixButton1_Click);
            this.dorderixButton2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dorderixButton2.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixButton2.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton2.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(43, 93, 224);
            this.dorderixButton2.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.dorderixButton2.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(58, 105, 231);
            this.dorderixButton2.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.dorderixButton2.ButtonBackColor = System.Drawing.Color.FromArgb(101, 146, 255);
            this.dorderixButton2.ButtonBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton2.ButtonbackImage = null;
            this.dorderixButton2.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixButton2.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixButton2.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(43, 93, 224);
            this.dorderixButton2.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.dorderixButton2.ButtonMouseDownImage = null;
            this.dorderixButton2.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(58, 105, 231);
            this.dorderixButton2.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(38, 86, 204);
            this.dorderixButton2.ButtonMouseOverImage = null;
            this.dorderixButton2.EnableBackColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.dorderixButton2.EnableBackColorLeft = System.Drawing.Color.FromArgb(231, 234, 238);
            this.dorderixButton2.EnableBorderColor = System.Drawing.Color.FromArgb(231, 234, 238);
            this.dorderixButton2.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.dorderixButton2.Enabled = false;
            this.dorderixButton2.EnableForColor = System.Drawing.Color.White;
            this.dorderixButton2.EnableImage = null;
            this.dorderixButton2.Font = new System.Drawing.Font("Microsoft YaHei", 10.5f);
            this.dorderixButton2.ForBackColor = System.Drawing.Color.White;
            this.dorderixButton2.ForMouseDownBackColor = System.Drawing.Color.White;
            this.dorderixButton2.ForMouseOverBackColor = System.Drawing.Color.White;
            this.dorderixButton2.ForText = "确认绑定";
            this.dorderixButton2.ForTextend = null;
            this.dorderixButton2.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.dorderixButton2.ForTextPosition = new System.Drawing.Point(121, 8);
            this.dorderixButton2.HasBorder = false;
            this.dorderixButton2.Highlight = false;
            this.dorderixButton2.IsChangingColor = true;
            this.dorderixButton2.IsLeft = false;
            this.dorderixButton2.IsRoundRect = true;
            this.dorderixButton2.Location = new System.Drawing.Point(22, 222);
            this.dorderixButton2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dorderixButton2.Name = "dorderixButton2";
            this.dorderixButton2.Radius = 3;
            this.dorderixButton2.Size = new System.Drawing.Size(306, 36);
            this.dorderixButton2.TabIndex = 3;
            this.dorderixButton2.Click += new System.EventHandler(this.dorderixButton2_Click);
            this.errorLB.AutoSize = true;
            this.errorLB.BackColor = System.Drawing.Color.White;
            this.errorLB.Font = new System.Drawing.Font("Microsoft YaHei", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.errorLB.ForeColor = System.Drawing.Color.FromArgb(255, 99, 84);
            this.errorLB.Location = new System.Drawing.Point(20, 184);
            this.errorLB.Name = "errorLB";
            this.errorLB.Size = new System.Drawing.Size(43, 17);
            this.errorLB.TabIndex = 4;
            this.errorLB.Text = "label1";
            this.errorLB.Visible = false;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.dorderixTelphoneText1.AreacodebuttonDownBackImage = (System.Drawing.Image)resources.GetObject("dorderixTelphoneText1.AreacodebuttonDownBackImage");
            this.dorderixTelphoneText1.AreacodebuttonUpBackImage = (System.Drawing.Image)resources.GetObject("dorderixTelphoneText1.AreacodebuttonUpBackImage");
            this.dorderixTelphoneText1.AreacodeSplitlineColor = System.Drawing.Color.FromArgb(203, 206, 215);
            this.dorderixTelphoneText1.areacodetextBackColor = System.Drawing.Color.FromArgb(145, 155, 176);
            this.dorderixTelphoneText1.areaFont = new System.Drawing.Font("Microsoft YaHei", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.dorderixTelphoneText1.areatext = "+86";
            this.dorderixTelphoneText1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dorderixTelphoneText1.ButtonBackImage = null;
            this.dorderixTelphoneText1.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixTelphoneText1.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixTelphoneText1.ClearLocation = new System.Drawing.Point(281, 17);
            this.dorderixTelphoneText1.EmptyTextTip = "手机号";
            this.dorderixTelphoneText1.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.dorderixTelphoneText1.IsOnlyRead = false;
            this.dorderixTelphoneText1.IsRoundRect = true;
            this.dorderixTelphoneText1.Location = new System.Drawing.Point(21, 62);
            this.dorderixTelphoneText1.Name = "dorderixTelphoneText1";
            this.dorderixTelphoneText1.Radius = 3;
            this.dorderixTelphoneText1.Size = new System.Drawing.Size(306, 193);
            this.dorderixTelphoneText1.SpliteLineLocation = new System.Drawing.Point(59, 9);
            this.dorderixTelphoneText1.TabIndex = 0;
            this.dorderixTelphoneText1.Load += new System.EventHandler(this.dorderixTelphoneText1_Load);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderWidth = 42;
            base.ClientSize = new System.Drawing.Size(348, 291);
            base.Controls.Add(this.dorderixTelphoneText1);
            base.Controls.Add(this.errorLB);
            base.Controls.Add(this.dorderixButton2);
            base.Controls.Add(this.dorderixButton1);
            base.Controls.Add(this.dorderixConfirmCode1);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.Location = new System.Drawing.Point(0, 0);
            this.m_font = new System.Drawing.Font("Microsoft YaHei", 11.25f);
            this.M_size = new System.Drawing.Size(30, 25);
            this.M_X = 35;
            this.M_Y = 10;
            base.Name = "DorderixBindTelForm";
            this.ReSizable = false;
            this.Text = "绑定手机号";
            this.TitleLocation = new System.Drawing.Point(19, 12);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The callback shape passed to Invoke, which receives the raw result code string from a
        /// request.
        /// </summary>
        public delegate void InitMainUI(string errMsg);
        /// <summary>
        /// Numeric codes that ShowerrorMsgBind compares after int.Parse. Only SUCCESS closes the
        /// form.
        /// </summary>
        public enum BindError
        {
            SUCCESS = 200,
            NotRegist = 407,
            HasBind = 405,
            TelHasBind = 600
        }
        /// <summary>
        /// Codes checked by ShowerrorMsgRegist. SUCCESS is never tested there and falls through to
        /// hiding the label.
        /// </summary>
        public enum RegistError
        {
            SUCCESS = 200,
            USED = 405,
            codeError = 406
        }
        /// <summary>
        /// Codes checked by ShowerrorMsg. FREQUENT and ERROR reset the countdown, and SUCCESS lets
        /// it continue.
        /// </summary>
        public enum VerificationError
        {
            SUCCESS = 200,
            FREQUENT = 405,
            ERROR = 501
        }
    }
}
