/*
 * Runs a dialog that sends a verification code to the phone number stored for the current user and
 * login device, then submits the typed code to bind that number. Both network requests run on
 * background threads and hand a numeric status string back to the UI thread through Invoke, into
 * ShowerrorMsg or ShowerrorMsgRegist, which show localized text in errorlb. The send button is
 * locked while timer1 counts leftTime down once per second. The confirm button follows the code
 * box through ChangeBtStatus, so it is usable only when some text has been typed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class DorderixConformTelPhone : Forms.DorderixBaseForm
    {
        public enum BindDevice
        {
            SUCCESS = 200,//绑定设备成功
            BIND = 405,	//设备已绑定
            NOREGIST = 407, // 未进行绑定
            BEBIND = 600, //设备被其他账号绑定
        };

        /// <summary>
        /// Carries a status string from a worker thread to a UI-thread handler through
        /// Control.Invoke.
        /// </summary>
        public delegate void InitMainUI(string errMsg);

        /// <summary>
        /// 绑定手机号错误
        /// </summary>
        public enum RegistError
        {
            /// <summary>
            /// ShowerrorMsgRegist parses the server status with Int32.Parse and compares it with
            /// these values; SUCCESS closes the form.
            /// </summary>
            SUCCESS = 200,		//成功
            USED = 405,		    //该手机已经被使用
            codeError = 406,	//验证码错误
        }

        /// <summary>
        /// 发送验证码错误
        /// </summary>
        public enum VerificationError
        {
            /// <summary>
            /// ShowerrorMsg has no branch for SUCCESS, so a 200 reply leaves errorlb as it was.
            /// </summary>
            SUCCESS = 200,//成功
            FREQUENT = 405,	//发送验证码太频繁
            ERROR = 501, //验证码超时
        };

        /// <summary>
        /// Seconds left in the resend countdown; timer1_Tick lowers it by one and sets it back to
        /// 60 only when a tick finds it at 0.
        /// </summary>
        private int leftTime = 60;
        /// <summary>
        /// Reassigned by whichever worker thread finishes, just before it calls Invoke.
        /// </summary>
        DorderixConformTelPhone.InitMainUI titleUI;
        public DorderixConformTelPhone()
        {
            // Must run first, because the controls used below are created here.
            InitializeComponent();
            // Keeps the confirm button's Enabled state in step with the code box's text.
            dorderixConfirmCode1.ChangeText += new DorderixConfirmCode.TextChangeHandle(ChangeBtStatus);
            // English labels are longer, so the send button moves 3 px left and grows by 10 px,
            // from (221,128) and 110 wide to (218,128) and 120 wide, and both buttons get a
            // smaller font.
            if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
            {
                sendConfirmBt.Location = new System.Drawing.Point(sendConfirmBt.Location.X - 3, sendConfirmBt.Location.Y);
                sendConfirmBt.Size = new System.Drawing.Size(sendConfirmBt.Width + 10, sendConfirmBt.Height);
                sendConfirmBt.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                dorderixButton1.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

            }
            // Runs after the layout changes and replaces the designer texts with the current
            // language's strings.
            ApplyLanResx();
        }

        public void ChangeBtStatus(object o, EventArgs e)
        {
            // Any edit hides the previous error. Whitespace-only text still counts as non-empty
            // and enables the button.
            errorlb.Visible = false;
            if (String.IsNullOrEmpty(dorderixConfirmCode1.GetText()))
            {
                dorderixButton1.Enabled = false;
            }
            else
            {
                dorderixButton1.Enabled = true;

            }

        }

        private void DorderixConformTelPhone_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 显示当前语言
        /// </summary>
        public void ApplyLanResx()
        {
            // The number is looked up by current user name and the login device's serial number,
            // and it is passed through ReplaceTelnumber before display.
            string Tel = DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
            // English and Traditional Chinese texts are written inline; every other language reads
            // resource keys.
            if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
            {
                this.Text = "Verify the phone number";
                ConfirmLb.Text = "Verification Code";
                ConfirmLb2.Text = "Sent to" + DataInfoManager.ReplaceTelnumber(Tel) + "(Valid in 10 Minutes)";
                dorderixConfirmCode1.EmptyTextTip = "Verification Code";
                sendConfirmBt.ForText = "Send Verification Code";
                dorderixButton1.ForText = "Confirm";
            }
            else if (LanguageResx.GetLanguage() == LanguageResx.Language.TW)
            {
                this.Text = "驗證手機號";
                ConfirmLb.Text = "驗證碼";
                ConfirmLb2.Text = "已發送至" + DataInfoManager.ReplaceTelnumber(Tel) + "(10分鐘內有效)";
                dorderixConfirmCode1.EmptyTextTip = "驗證碼";
                sendConfirmBt.ForText = "發送驗證碼";
                dorderixButton1.ForText = "確認綁定";
            }
            else
            {
                this.Text = LanguageResx.GetLanResx("confirmTel");
                ConfirmLb.Text = LanguageResx.GetLanResx("confirmCode");
                // The sentence is built from two resource fragments placed around the number.
                ConfirmLb2.Text = LanguageResx.GetLanResx("sendtip1") + DataInfoManager.ReplaceTelnumber(Tel) + LanguageResx.GetLanResx("sendtip2");
                dorderixConfirmCode1.EmptyTextTip = LanguageResx.GetLanResx("confirmCode");
                sendConfirmBt.ForText = LanguageResx.GetLanResx("SendConfirm");
                dorderixButton1.ForText = LanguageResx.GetLanResx("bindTip");
            }
        }

        private void sendConfirmBt_Click(object sender, EventArgs e)
        {
            // The button is locked and shows "60" at once, before any server reply; timer1 then
            // ticks every 1000 ms.
            sendConfirmBt.Enabled = false;
            sendConfirmBt.ForText = "60";
            timer1.Enabled = true;
            timer1.Start();

            // Both values are read on the UI thread before the worker starts, and only this list
            // is passed to it.
            string areacode = DataInfoManager.GetAreaCode(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
            string Tel = DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);

            // The order is [areacode, tel]. SendVerification reads index 1 as the number and index
            // 0 as the area code.
            List<string> strList = new List<string>();

            strList.Add(areacode);
            strList.Add(Tel);
            // A background thread keeps the window responsive during the request and does not keep
            // the process alive on exit.
            Thread thread = new Thread(SendVerification);
            thread.IsBackground = true;
            thread.Start(strList);
        }

        public void SendVerification(Object pareList)
        {
            string Tel = "";
            try
            {
                List<string> strList = pareList as List<string>;
                // If the list is null or has fewer than two entries, Tel stays empty and
                // ShowerrorMsg shows the generic failure text.
                if ((null != strList) && (2 <= strList.Count))
                {
                    // The returned string is treated downstream as a numeric status code, not as a
                    // phone number.
                    Tel = RequestManager.SendVerification(strList[1], strList[0]);
                }
                titleUI = new InitMainUI(this.ShowerrorMsg);
                // Invoke blocks this worker until the handler finishes on the UI thread. Any
                // exception, from the request or from Invoke, is caught here and nothing is shown.
                this.Invoke(titleUI, Tel);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Expects the list in the order [tel, code, areacode], as built in dorderixButton1_Click.
        /// </summary>
        public void SendRegist(Object pareList)
        {
            string Tel = "";
            try
            {
                List<string> strList = pareList as List<string>;

                if ((null != strList) && (3 <= strList.Count))
                {
                    // Passes areacode, an empty string, tel and code in that order, and keeps only
                    // the code member of the reply.
                    Tel = RequestManager.SendRegisterlogin(strList[2], "", strList[0], strList[1]).code;
                }
                titleUI = new InitMainUI(this.ShowerrorMsgRegist);
                this.Invoke(titleUI, Tel);
            }
            catch (Exception)
            {

            }
        }

        public void ShowerrorMsg(string errMsg)
        {
            try
            {
                // An empty result, from a failed request or a short list, gets the generic failure
                // message.
                if (string.IsNullOrEmpty(errMsg))
                {
                    if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                    {
                        this.errorlb.Text = "Getting the verification code failed.";
                    }
                    else if (LanguageResx.GetLanguage() == LanguageResx.Language.TW)
                    {
                        this.errorlb.Text = "驗證碼獲取失敗";
                    }
                    else
                    {
                        this.errorlb.Text = LanguageResx.GetLanResx("Verficodefail");
                    }
                    errorlb.Visible = true;
                }
                else
                {
                    // A non-numeric reply throws FormatException. The outer catch absorbs it and
                    // errorlb stays unchanged.
                    int msg = Int32.Parse(errMsg);

                    // Only 405 and 501 produce a message; 200 or any other code shows nothing, and
                    // the countdown keeps running either way.
                    if ((int)VerificationError.FREQUENT == msg)
                    {
                        if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                        {
                            this.errorlb.Text = "Getting verification code too frequently.";
                        }
                        else if (LanguageResx.GetLanguage() == LanguageResx.Language.TW)
                        {
                            this.errorlb.Text = "驗證碼獲取太頻繁";
                        }
                        else
                        {
                            this.errorlb.Text = LanguageResx.GetLanResx("Verficodeerror");
                        }
                        errorlb.Visible = true;
                    }
                    else if ((int)VerificationError.ERROR
                        == msg)
                    {
                        if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                        {
                            this.errorlb.Text = "Getting the verification code failed.";
                        }
                        else if (LanguageResx.GetLanguage() == LanguageResx.Language.TW)
                        {
                            this.errorlb.Text = "驗證碼獲取失敗";
                        }
                        else
                        {
                            this.errorlb.Text = LanguageResx.GetLanResx("Verficodefail");
                        }
                        errorlb.Visible = true;

                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void ShowerrorMsgRegist(string errMsg)
        {
            try
            {
                // An empty result means the bind reply was missing, so the generic bind-failure
                // text is shown.
                if (string.IsNullOrEmpty(errMsg))
                {
                    if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                    {
                        this.errorlb.Text = "Binding failed.";
                    }
                    else if (LanguageResx.GetLanguage() == LanguageResx.Language.TW)
                    {
                        this.errorlb.Text = "綁定失敗";
                    }
                    else
                    {
                        this.errorlb.Text = LanguageResx.GetLanResx("bindfailed");
                    }
                    errorlb.Visible = true;

                }
                else
                {
                    int msg = Int32.Parse(errMsg);

                    // For example, a reply of "200" parses to 200 and closes the dialog, while
                    // "406" keeps it open with the wrong-code message.
                    if ((int)RegistError.SUCCESS == msg)
                    {
                        Close();
                    }
                    else if ((int)RegistError.USED == msg)
                    {
                        if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                        {
                            // The embedded newline makes the auto-sized label wrap onto two lines.
                            this.errorlb.Text = "The phone number has been registered. Try another\none.";
                        }
                        else if (LanguageResx.GetLanguage() == LanguageResx.Language.TW)
                        {
                            this.errorlb.Text = "該手機號已被設備其他帳號綁定，請使用其他手機號";
                        }
                        else
                        {
                            this.errorlb.Text = LanguageResx.GetLanResx("BeUsed");
                        }
                        errorlb.Visible = true;

                    }
                    else if ((int)RegistError.codeError == msg)
                    {
                        if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                        {
                            this.errorlb.Text = "Incorrect verification code";
                        }
                        else if (LanguageResx.GetLanguage() == LanguageResx.Language.TW)
                        {
                            this.errorlb.Text = "驗證碼錯誤";
                        }
                        else
                        {
                            this.errorlb.Text = LanguageResx.GetLanResx("Verficodeerror1");
                        }
                        errorlb.Visible = true;

                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void dorderixButton1_Click(object sender, EventArgs e)
        {
            // Number, area code and typed code are all read on the UI thread, because the worker
            // must not touch controls.
            string Tel = DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
            string areacode = DataInfoManager.GetAreaCode(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
            string Code = dorderixConfirmCode1.GetText();


            // This order, [tel, code, areacode], differs from the send list; SendRegist indexes it
            // accordingly.
            List<string> strList = new List<string>();

            strList.Add(Tel);
            strList.Add(Code);
            strList.Add(areacode);

            Thread thread = new Thread(SendRegist);
            thread.IsBackground = true;
            thread.Start(strList);
        }

        /// <summary>
        /// 设置一分钟倒计时
        /// </summary>
        public void settimerText()
        {
            // Sets the same locked state and "60" label as the send click, without changing timer1
            // or leftTime.
            sendConfirmBt.Enabled = false;
            sendConfirmBt.ForText = "60";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

            // Starting from 60, ticks 1 to 60 show 59 down to 0. Tick 61 finds 0, restores the
            // label, unlocks the button and stops the timer, so the lock lasts about 61 seconds.
            if (leftTime == 0)
            {
                timer1.Stop();
                if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                {
                    sendConfirmBt.ForText = "Send Verification Code";
                }
                else if (LanguageResx.GetLanguage() == LanguageResx.Language.TW)
                {
                    sendConfirmBt.ForText = "發送驗證碼";
                }
                else
                {
                    sendConfirmBt.ForText = LanguageResx.GetLanResx("SendConfirm");
                }
                sendConfirmBt.Enabled = true;
                timer1.Enabled = false;
                // Resetting here lets the next countdown start again from 60.
                leftTime = 60;
            }
            else
            {
                // The decremented value is shown on the locked button as the seconds remaining.
                leftTime -= 1;
                sendConfirmBt.ForText = leftTime.ToString();
            }


        }

    }
}
