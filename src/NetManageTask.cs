using System;
using System.Collections.Generic;
using System.Net;
using System.Diagnostics;
using System.Management;

namespace SoldeMex
{
    class NetManageTask
    {
        private static HttpWebRequest m_httpRequest;
        // 上一次尝试登陆时间
        static private long m_nLastLoginSend = 0;
        // 上一次自动备份路径请求时间
        static private long m_nLastAutoPath = 0;
        // 是否首次进入
        static private bool m_bVersion = true;
        
        //网络任务管理类的初始化
        public static void InitManage()
        {
            // This registers MainEntry as a base task with ThreadManager.
            ThreadManager.AddBaseTask(new DorderixTask(MainEntry));
        }

        // http 的入口
        public static void MainEntry()
        {
            WebRequestAPP.HttpUtility.GetQRCodeDesc();
            WebRequestAPP.HttpUtility.GetEthIp();

            HttpListen();

            AccountManage();

            if (m_bVersion == true)
            {
                m_bVersion = false;
            }
        }

        // 版本更新
        static private void UpdateVersion()
        {
            string szVersion = RequestManager.CheckVersion();
            if (!string.IsNullOrEmpty(szVersion)&&szVersion!="old" && szVersion!="exception")
            {
                DorderixDialogResult dlgResult = DorderixMessageBox.ShowWarningMessageBox(
                    LanguageResx.GetLanResx("verNewTipAf") + szVersion,
                    LanguageResx.GetLanResx("updateAf"),
                    DorderixMessageBoxButtons.OKCancel);

                if (dlgResult == DorderixDialogResult.OK)
                {
                    Process.Start("explorer.exe", "http://www.vendor.example/cn/download_more_1768.html");
                }
            }
        }

        //账号登录管理
        static private void AccountManage()
        {
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGINOUT
                && DataInfoManager.GetLoginTime() != null)
            {
                // Timestamps are compared as seconds. 1800 is the 30-minute lapse and 60 limits
                // re-login attempts to one per minute. long.Parse throws if either value is not
                // numeric.
                long oldTime = long.Parse(DataInfoManager.GetLoginTime());
                long nowTime = long.Parse(WinApi.GetTimeStamp());
                // 登录超过30分钟
                if ( (nowTime - oldTime) > 
                    1800 && (nowTime - m_nLastLoginSend)>60)
                {
                    List<string> aryAccount = DataInfoManager.GetAllAccount();
                    if (aryAccount == null)
                    {
                        return;
                    }
                    string strPassword = "";
                    // The password comes from field 2 of the first stored account whose field 0
                    // matches the current user. Entries with fewer than three fields are skipped.
                    // With no match the login is still sent with an empty password.
                    foreach (string strAccount in aryAccount)
                    {
                        string[] strItems = strAccount.Split('|');
                        if (strItems.Length < 3)
                        {
                            continue;
                        }

                        if (DataInfoManager.GetCurrentUserName()== strItems[0] )
                        {
                            strPassword = strItems[2];
                            break;
                        }
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "登录6 " + DataInfoManager.GetCurrentUserName(), false, "business");
                    RequestManager.Login(DataInfoManager.GetCurrentUserName(), strPassword);
                    DataInfoManager.loginrestatus = true;

                    // The send time is taken after Login returns, so the one-minute gap counts
                    // from the end of the call.
                    m_nLastLoginSend = long.Parse(WinApi.GetTimeStamp());
                }
            }
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                if (DataInfoManager.GetAutoBackupPath() == null)
                {
                    long nowTime = long.Parse(WinApi.GetTimeStamp());

                    // While the backup path is still null, it is requested at most once every 5
                    // seconds.
                    if( (nowTime - m_nLastAutoPath) > 5)
                    {
                        RequestManager.GetAutoBackupPath();

                        m_nLastAutoPath = long.Parse(WinApi.GetTimeStamp());
                    }                    
                }
            }
        }
        public static void HttpListen()
        {
            WebRequestAPP.HttpUtility.Ping();

            WebRequestAPP.HttpUtility.HttpDelay();
        }
    }
}
