using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    /// <summary>Share links, phone registration, update check, feedback and statistics against the cloud stand-in.</summary>
    public class CloudTests
    {
        static string CloudDir(string name)
        {
            return Path.Combine(Stand.Data, "cloud", name);
        }

        /// <summary>Logs in, keeps the user name as the login window does and, as the main window does at its start, reads the device's serial and model (get_sys_info).</summary>
        static void MainWindowStart()
        {
            Stand.Login();
            DataInfoManager.SetLoginUserName(Stand.User);
            RequestManager.getsysthread();
        }

        static string NewPhone()
        {
            return "139" + new Random(Guid.NewGuid().GetHashCode()).Next(10000000, 99999999);
        }

        /// <summary>The code the stand-in "sent" by SMS: it writes it to its log.</summary>
        static string SentCode(string phone)
        {
            string code = null;
            Stand.WaitFor(() =>
            {
                using (var s = new FileStream(Path.Combine(Stand.Data, "server.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    Match m = Regex.Matches(new StreamReader(s).ReadToEnd(), "SMS code for 86" + phone + " is (\\d+)").Cast<Match>().LastOrDefault();
                    code = m?.Groups[1].Value;
                }
                return code != null;
            });
            return code;
        }

        /// <summary>Registers a new phone as DorderixBindTelForm does and returns the share session.</summary>
        static string NewSession(string phone)
        {
            MainWindowStart();
            Assert.Equal("200", RequestManager.SendVerification(phone, "86"));
            return RequestManager.SendRegisterlogin("86", "", phone, SentCode(phone)).sessionid;
        }

        /// <summary>A new file on disk 1 shared for 7 days as CreateShareForm does; returns its device path.</summary>
        static shareResultBack Share(string session, out string path)
        {
            string name = "share-" + Guid.NewGuid().ToString("N") + ".txt";
            File.WriteAllText(Path.Combine(Stand.Data, "disks", "disk_a1", name), name);
            path = "/mnt/disk_a1/" + name;
            string list = RequestManager.getShareFileList(new List<PARAMS> { RequestManager.getShareJson(path, "0") });
            return RequestManager.GetShareMsg(list, session, "1", path, "0", "7", name);
        }

        static shareList Listed(string session, string link)
        {
            string code = "";
            ShareBackData data = RequestManager.GetShareFileList(session, ref code);
            Assert.Equal("200", code);
            return data?.shareRecordList?.FirstOrDefault(s => s.linkUrl == link);
        }

        [Fact]
        public void APhoneRegisteredWithItsCodeBindsTheDeviceAndAWrongCodeIsRefused()
        {
            MainWindowStart();
            string phone = NewPhone();
            Assert.Equal("200", RequestManager.SendVerification(phone, "86"));
            Assert.Equal("406", RequestManager.SendRegisterlogin("86", "", phone, "000000").code);
            string session = RequestManager.SendRegisterlogin("86", "", phone, SentCode(phone)).sessionid;
            Assert.False(string.IsNullOrEmpty(session));
            // MainForm_Shown's getSessionId: a stored session is confirmed, an unknown one is dropped
            Assert.Equal(session, RequestManager.SendRegisterlogin("", session, "", "").sessionid);
            Assert.Equal("300", RequestManager.SendRegisterlogin("", "x" + session, "", "").code);

            string user = DataInfoManager.GetCurrentUserName(), sn = DataInfoManager.GetLoginDevice().m_strSerialNo;
            Assert.Equal("200", RequestManager.BindDevice(DataInfoManager.GetRole(user, sn), user, DataInfoManager.GetAccountID(user, sn), sn, session).code);
            Assert.Equal("405", RequestManager.BindDevice("", user, "", sn, session).code);
            // the device now reports the bound phone, which is what the share button checks first
            RequestManager.sendGetuseinfo();
            Assert.Equal(phone, DataInfoManager.GetShareTel(user, sn));
        }

        [Fact]
        public void GetShareMsgGivesALinkAndPasswordThatGetShareFileListSees()
        {
            string session = NewSession(NewPhone());
            shareResultBack back = Share(session, out string path);
            Assert.Equal("200", back.code);
            Assert.False(string.IsNullOrEmpty(back.linkPassword));
            shareList share = Listed(session, back.link);
            Assert.NotNull(share);
            Assert.Equal(path, share.shareUrl);
            Assert.Equal(back.linkPassword, share.linkPassword);
            Assert.Equal(7 * 86400000L, share.expireTime - share.createTime);
        }

        [Fact]
        public void AnUnknownSessionIsRefusedByTheShareCalls()
        {
            MainWindowStart();
            Assert.Equal("300", Share("nosuchsession", out _).code);
            string code = "";
            Assert.Null(RequestManager.GetShareFileList("nosuchsession", ref code));
            Assert.Equal("300", code);
            Assert.False(RequestManager.CancelShareMsg(new List<string> { "x" }, "nosuchsession"));
        }

        [Fact]
        public void TheShareListCarriesTheDownloadCountTheDeviceReports()
        {
            string session = NewSession(NewPhone());
            shareResultBack back = Share(session, out string path);
            using (var web = new WebClient())
            {
                Assert.Equal(Path.GetFileName(path), web.DownloadString(back.link + "?pwd=" + back.linkPassword));
            }
            string id = Listed(session, back.link).shareId;
            Assert.Equal(1, RequestManager.sendGetsharedownNuminfo()[id]);
            DataInfoManager.shareSessionId = session;
            RequestManager.GetSharelistthread();
            Assert.Equal(1, DataInfoManager.m_listShareFile.Single(s => s.shareId == id).downloadNumber);
        }

        [Fact]
        public void CancelShareMsgRemovesTheShareAndItsLink()
        {
            string session = NewSession(NewPhone());
            shareResultBack back = Share(session, out _);
            string id = Listed(session, back.link).shareId;
            Assert.True(RequestManager.CancelShareMsg(new List<string> { id }, session));
            Assert.Null(Listed(session, back.link));
            using (var web = new WebClient())
            {
                Assert.Throws<WebException>(() => web.DownloadString(back.link + "?pwd=" + back.linkPassword));
            }
        }

        [Fact]
        public void ANewerClientInTheUpdateFolderIsOfferedWithItsMd5()
        {
            Type update = typeof(RequestManager).Assembly.GetType("SoldeMex.UpdateClass");
            string file = Path.Combine(CloudDir("update"), "SoldeMexSetup_99.1.0.0.exe");
            // a longer package left by an earlier download
            string local = Path.Combine(System.Windows.Forms.Application.StartupPath, "update", "new.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllBytes(local, new byte[1000]);
            byte[] bytes = Guid.NewGuid().ToByteArray();
            File.WriteAllBytes(file, bytes);
            try
            {
                RequestManager.GetNewVersionMsg();
                NewversionInfo info = DataInfoManager.m_NewversionInfo;
                Assert.Equal("99.1.0.0", info.m_Version);
                Assert.True((bool)update.GetMethod("versioncompare").Invoke(null, new object[] { info.m_Version }));
                string md5 = string.Concat(MD5.Create().ComputeHash(bytes).Select(b => b.ToString("x2")));
                Assert.Equal(md5, info.m_MD5);
                update.GetMethod("downloadNewEXE").Invoke(null, null);
                Assert.Equal(bytes, File.ReadAllBytes(local));
            }
            finally
            {
                File.Delete(file);
                File.Delete(local);
            }
        }

        [Fact]
        public void FeedbackWithAPictureReachesTheLogUpload()
        {
            MainWindowStart();
            string contact = Guid.NewGuid().ToString("N") + "@example.org";
            Stream zip = null;
            string zipName = ServerMsg.PackageManyZip(new Dictionary<string, Stream> { { "C:\\pics\\shot.png", new MemoryStream(new byte[] { 1, 2, 3 }) } }, ref zip, true);
            FeedbackForm.autoEvent.Reset();
            RequestManager.SendMSGTOServer(contact, "feedback", "business", 0, "the list is empty", true, zipName, zip);
            Assert.True(FeedbackForm.autoEvent.WaitOne(30000));
            Assert.Equal(200, FeedbackForm.errorcode);
            string fields = Directory.GetFiles(CloudDir("logs"), "*.txt").Select(File.ReadAllText).Single(t => t.Contains("contact=" + contact));
            Assert.Contains("logType=feedback", fields);
            string checkId = Regex.Match(fields, "checkId=(\\w+)").Groups[1].Value;
            string upload = Directory.GetFiles(CloudDir("logs"), "*" + zipName).Single();
            Assert.Contains("shot.png", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(upload)));
            // with sendtodevice the device uploads its own log under the same check id
            Assert.True(Stand.WaitFor(() => Directory.GetFiles(CloudDir("logs"), "device-*-" + checkId + ".log").Length == 1));
        }

        [Fact]
        public void LoginTotalsReachTheStatisticsLog()
        {
            string total = new Random().Next(100, 999).ToString();
            string[] sum = { total, "0", "0", "0", total, "0", "0", "0", total, "2020-01-01", "1" };
            Assert.True(RequestManager.SendtotalinfoMsg(113, sum, new[] { "0", "0", "0", "0", "0", "3" }, "15"));
            string log = File.ReadAllText(CloudDir("statistics.log"));
            Assert.Contains("{\"key\":\"loginCount\",\"value\":" + total + ",", log);
        }
    }
}
