using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    /// <summary>The login window's jobs: find, activate, log in (by hand, automatically, by QR image), cancel.</summary>
    public class LoginTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Any).GetValue(owner);
        }

        static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        /// <summary>
        /// Makes a window and shows it modally on its own UI thread (its timers tick there), as the
        /// program does, once it has loaded; disposes it once closed.
        /// </summary>
        static Thread ShowModal<T>(out T form) where T : Form, new()
        {
            T made = null;
            ManualResetEvent loaded = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                made = new T();
                made.Load += (s, e) => loaded.Set();
                made.ShowDialog();
                made.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(loaded.WaitOne(20000) && Stand.WaitFor(() => made.IsHandleCreated && made.Visible));
            form = made;
            return thread;
        }

        /// <summary>Runs an action on the window's UI thread and waits for it.</summary>
        static void OnUi(Form form, Action action)
        {
            form.EndInvoke(form.BeginInvoke(action));
        }

        /// <summary>Discovery asks only the given stand-ins; the device found at ip.</summary>
        static DeviceInfo Discover(string ip)
        {
            Environment.SetEnvironmentVariable("SOLDEMEX_SADP_HOSTS", ip);
            SadpApi.StartSearch();
            Assert.True(Stand.WaitFor(() => SadpApi.GetDeviceList().Any(d => d.m_strIPv4Address == ip)));
            return SadpApi.GetDeviceList().Single(d => d.m_strIPv4Address == ip);
        }

        static void EndDiscovery()
        {
            SadpApi.StopSearch();
            Environment.SetEnvironmentVariable("SOLDEMEX_SADP_HOSTS", null);
        }

        [Fact]
        public void TheDeviceCheckedOnTheSearchPageIsTheOneDiscoveryFound()
        {
            try
            {
                DeviceInfo found = Discover(Stand.Ip);
                DeviceSearchPage page = new DeviceSearchPage();
                page.AddAllDeviceItem();
                Assert.Equal(1, page.GetSearchDeviceCount());
                DeviceInfo device = null;
                Assert.False(page.GetCheckedDevice(ref device));
                ((List<DeviceItem>)Field(page, "m_listDeviceItems"))[0].m_deviceCheckBox.m_bSelected = true;
                Assert.True(page.GetCheckedDevice(ref device));
                Assert.Equal(Stand.Ip, device.m_strIPv4Address);
                Assert.Equal(found.m_strSerialNo, SadpApi.GetDeviceByIndex(page.GetSelectDeviceIndex()).m_strSerialNo);
            }
            finally
            {
                EndDiscovery();
            }
        }

        [Fact]
        public void TheWizardActivatesANewDeviceAndLogsInWithTheNewPassword()
        {
            string password = "Act" + Guid.NewGuid().ToString("N").Substring(0, 6) + "9z";
            Thread ui = ShowModal(out LANScanForm wizard);
            try
            {
                Assert.False(Discover(Stand.NewIp).m_bActived);
                LANScanForm.m_checkedDeviceItem = SadpApi.GetDeviceList().Single(d => d.m_strIPv4Address == Stand.NewIp);
                object page = Field(wizard, "m_setLoginPasswordPage");
                OnUi(wizard, () =>
                {
                    ((DorderixPassWord)Field(page, "passwordEditBox")).SetText(password);
                    ((DorderixPassWord)Field(page, "rePasswordEditBox")).SetText(password);
                });
                // the wizard takes the first queued UI message as its answer
                Type messages = typeof(RequestManager).Assembly.GetType("SoldeMex.MessageManager");
                while ((int)messages.GetMethod("GetMsgCount").Invoke(null, null) > 0)
                {
                    messages.GetMethod("DeQueueMsg").Invoke(null, null);
                }
                // the worker thread's job, run here
                wizard.DeviceActive();
                Assert.True((bool)Field(wizard, "m_bActiveSuccess"));
                Assert.Equal(Stand.NewIp, DataInfoManager.GetLoginDevice().m_strIPv4Address);
                Assert.Equal(ACCOUNT_STATUS.LOGIN, DataInfoManager.GetAccountStatus());
                Assert.True(Stand.WaitFor(() => SadpApi.GetDeviceList().Single(d => d.m_strIPv4Address == Stand.NewIp).m_bActived));
            }
            finally
            {
                EndDiscovery();
                OnUi(wizard, wizard.Close);
                ui.Join(10000);
                // back to the device the other tests use
                DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGINOUT);
                Stand.Login();
                DataInfoManager.ClearDiskList();
                RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
                Stand.WaitFor(() => DataInfoManager.GetDeviceDiskInfoListClone().Count > 0);
            }
        }

        [Fact]
        public void TryNowInsideTheWizardClosesTheLoginWindowWithOk()
        {
            Thread ui = ShowModal(out LoginMainForm login);
            // the wizard is a modal dialog over the login window, closed before it raises "try now"
            OnUi(login, () =>
            {
                Form wizard = new Form();
                wizard.Shown += (s, e) =>
                {
                    wizard.Close();
                    login.m_loginForm.OnBtnExperientClick(wizard, EventArgs.Empty);
                };
                wizard.ShowDialog();
            });
            Assert.True(ui.Join(10000));
            Assert.Equal(DialogResult.OK, login.m_loginForm.GetExitResault());
            Assert.Equal("admin", DataInfoManager.GetCurrentUserName());
        }

        [Fact]
        public void ALoginIsRememberedAndTheNextStartLogsInByItself()
        {
            DeviceInfo device = Discover(Stand.Ip);
            string serialsNo = device.m_strDeviceDesc + "/" + device.m_strSerialNo;
            try
            {
                Thread ui = ShowModal(out LoginMainForm login);
                Assert.True(((Control)Field(login.m_loginForm, "dorderixPassWord")).Height >= 40);
                Assert.True(Stand.WaitFor(() => SadpApi.GetDeviceList().Any(d => d.m_strIPv4Address == Stand.Ip)));
                OnUi(login, () =>
                {
                    login.m_loginForm.SetDeviceSerialsNo(serialsNo);
                    login.m_loginForm.SetUserName(Stand.User);
                    login.m_loginForm.SetPassword(Stand.Password);
                    login.m_loginForm.SetAutoLoginCheck(true);
                    login.m_loginForm.SetPerservePasswordCheck(true);
                    login.m_loginForm.OnLoginBtnClick(login, EventArgs.Empty);
                });
                Assert.True(ui.Join(30000));
                Assert.Equal(DialogResult.OK, login.m_loginForm.GetExitResault());
                Assert.Contains(DataInfoManager.GetAllDeviceFromDataBase(), r => r.Split('|')[1] == Stand.Ip && r.Split('|')[2] == device.m_strSerialNo);
                Assert.Contains(DataInfoManager.GetAllAccount(), r => r.Split('|')[0] == Stand.User);
                Assert.Equal(serialsNo, DataInfoManager.IniReadValue("LoginDetial", "deviceSerialNo"));
                Assert.Equal("True", DataInfoManager.IniReadValue("LoginSetting", "autoLogin"));

                // next start: nothing typed, the window logs in and closes by itself
                DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGINOUT);
                ui = ShowModal(out LoginMainForm next);
                Assert.True(ui.Join(30000));
                Assert.Equal(DialogResult.OK, next.m_loginForm.GetExitResault());
                Assert.Equal(ACCOUNT_STATUS.LOGIN, DataInfoManager.GetAccountStatus());
            }
            finally
            {
                EndDiscovery();
                DataInfoManager.IniWriteValue("LoginSetting", "autoLogin", false.ToString());
                foreach (LoginMainForm open in Application.OpenForms.OfType<LoginMainForm>().ToList())
                {
                    OnUi(open, open.Close);
                }
            }
        }

        [Fact]
        public void CancellingALoginUnderWayBringsBackTheLoginBox()
        {
            Thread ui = ShowModal(out LoginMainForm login);
            try
            {
                OnUi(login, () =>
                {
                    login.m_loginForm.SetDeviceSerialsNo("127.0.0.99");
                    login.m_loginForm.SetUserName(Stand.User);
                    login.m_loginForm.SetPassword(Stand.Password);
                    login.m_loginForm.OnLoginBtnClick(login, EventArgs.Empty);
                });
                Form logging = (Form)Field(login, "m_loggingForm");
                Assert.True(Stand.WaitFor(() => Field(login, "m_strCurTime") != null));
                Assert.True(logging.Visible);
                OnUi(login, () => Call(login, "OnBtnCancelLogin", login, EventArgs.Empty));
                Assert.True(login.m_loginForm.Visible);
                Assert.False(logging.Visible);
                // no time-out or late result follows
                Assert.Null(Field(login, "m_strCurTime"));
            }
            finally
            {
                OnUi(login, login.Close);
                ui.Join(10000);
                ThreadManager.ForceClear();
                DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGINOUT);
            }
        }

        [Fact]
        public void AQrImageOfTheDeviceCodeGivesItsModelSerialUidAndMac()
        {
            QRcodeInfo code = new QRcodeInfo();
            code.Clear();
            code.strRct = "t";
            code.strV = "1";
            code.strSN = "H100SN123456";
            code.strVN = "V1.6.6 Build 200101";
            code.strMAC = "80:AE:25:10:2C:43";
            code.strModel = "H100";
            code.strInfo = "17YKHZ9BEMEUQXNNQGZP";
            string file = Path.Combine(Path.GetTempPath(), "qr-" + Guid.NewGuid().ToString("N") + ".png");
            ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE };
            writer.Options.Width = writer.Options.Height = 300;
            using (System.Drawing.Bitmap image = writer.Write(code.ToString()))
            {
                image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            LoginMainForm login = new LoginMainForm();
            string text = (string)Call(login, "ZxingReadQRcode", file);
            Assert.Equal(code.ToString(), text);
            Assert.Equal(text, Call(login, "ZbarScanBarCode", file));
            Call(login, "ParseString", text);
            Dictionary<string, string> info = (Dictionary<string, string>)Field(login, "m_QRDeviceInfo");
            Assert.Equal("H100", info["model"]);
            Assert.Equal("H100SN123456", info["sn"]);
            Assert.Equal("17YKHZ9BEMEUQXNNQGZP", info["info"]);
            Assert.Equal("80:AE:25:10:2C:43", info["mac"]);
            Assert.Equal("t", info["rct"]);
        }
    }
}
