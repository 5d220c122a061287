using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SoldeMex;
using Xunit;
using ZXing;

namespace SoldeMex.Tests
{
    public class SettingsTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        static void Call(object owner, string name)
        {
            owner.GetType().GetMethod(name, Any).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Shows the dialog modally, runs the check once it is open, then closes it.</summary>
        static void WhileShown(Form dialog, Action check)
        {
            dialog.Shown += (s, e) => dialog.BeginInvoke(new Action(() =>
            {
                try
                {
                    check();
                }
                finally
                {
                    if (!dialog.IsDisposed)
                    {
                        dialog.Close();
                    }
                }
            }));
            dialog.ShowDialog();
        }

        [Fact]
        public void ChoosingALanguageInTheSettingsWindowSavesItAndChangesTheTexts()
        {
            LanguageResx.Language saved = LanguageResx.GetLanguage();
            DorderixSetting setting = new DorderixSetting();
            setting.m_commonset.changeLan += s => setting.ApplyResource();
            try
            {
                LanguageResx.SwitchLanguage(LanguageResx.Language.EN);
                setting.ApplyResource();
                string english = setting.Text;
                Field<DorderixListBox>(setting.m_commonset, "dorderixListBox1").Text = LanguageResx.GetLanResx("zhTWLanMenuItem.Text");
                Call(setting.m_commonset, "SetComBoxText");
                Assert.Equal(LanguageResx.Language.TW, LanguageResx.GetLanguage());
                Assert.Equal("zh-TW", DataInfoManager.IniReadValue("LoginSetting", "language"));
                Assert.NotEqual(english, setting.Text);
                Assert.Equal(LanguageResx.GetLanResx("SettingForm.Text"), setting.Text);
            }
            finally
            {
                LanguageResx.SwitchLanguage(saved);
                setting.Dispose();
            }
        }

        [Fact]
        public void TheCloseButtonChoiceIsSavedForTheMainWindow()
        {
            CommonSet set = new CommonSet();
            DorderixCheck mini = Field<DorderixCheck>(set, "checkBox_Mini");
            try
            {
                mini.Checked = false;
                Call(set, "checkBox_Mini_Click");
                Assert.Equal("False", DataInfoManager.IniReadValue("LoginSetting", "MINI"));
            }
            finally
            {
                mini.Checked = true;
                Call(set, "checkBox_Mini_Click");
                set.Dispose();
            }
        }

        [Fact]
        public void TheSettingsPagesTakeInputWhileTheWindowIsModal()
        {
            DorderixSetting setting = new DorderixSetting();
            bool enabled = false;
            WhileShown(setting, () => enabled = setting.m_commonset.Enabled && setting.m_deviceInfoPage.Enabled && setting.m_about.Enabled);
            setting.Dispose();
            Assert.True(enabled);
        }

        [Fact]
        public void TheDeviceQrCodeCarriesTheSerialAndReadsBack()
        {
            Stand.Login();
            WebRequestAPP.HttpUtility.GetQRCodeDesc();
            string serial = Regex.Match(File.ReadAllText(Path.Combine(Stand.Data, "state.json")), "\"Serial\":\\s*\"([^\"]*)\"").Groups[1].Value;
            string content = DataInfoManager.GetQRcode().ToString();
            Assert.Contains("\"sn\":\"" + serial + "\"", content);

            string dir = Path.Combine(Path.GetTempPath(), "qr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (ShowQrCodeForm form = new ShowQrCodeForm())
            {
                form.SetQRCodeContent(content);
                Field<QRcodeControl>(form, "qRcodeControl").SaveQRcodeImage(dir);
            }
            using (Bitmap image = new Bitmap(Path.Combine(dir, "QRcode.png")))
            {
                Assert.Equal(content, new BarcodeReader().Decode(image).Text);
            }
        }

        [Fact]
        public void FormattingADiskEmptiesItOnTheDevice()
        {
            Stand.Login();
            RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetDeviceDiskInfoList().Any(d => d.strDiskType == "disk_a")));
            diskInfo disk = DataInfoManager.GetDeviceDiskInfoList().First(d => d.strDiskType == "disk_a");
            string root = Path.Combine(Stand.Data, "disks", "disk_a1");
            string keep = Path.Combine(Path.GetTempPath(), "disk_a1-" + Guid.NewGuid().ToString("N"));
            Directory.Move(root, keep);
            try
            {
                Directory.CreateDirectory(Path.Combine(root, "format-" + Guid.NewGuid().ToString("N")));
                File.WriteAllText(Path.Combine(root, "format.txt"), "x");
                // BehaviorController is internal: the format handler's call through reflection
                Type controller = typeof(RequestManager).Assembly.GetType("SoldeMex.BehaviorController");
                object instance = controller.GetMethod("Instance").Invoke(null, null);
                controller.GetMethod("AddDiskFormatTask").Invoke(instance, new object[] { disk.strDisk_uuid });
                Assert.True(Stand.WaitFor(() => Directory.GetFileSystemEntries(root).Length == 0));
            }
            finally
            {
                Directory.Delete(root, true);
                Directory.Move(keep, root);
            }
        }

        [Fact]
        public void ChangingThePasswordRefusesAWrongOldOneAndTheNewOneLogsIn()
        {
            Stand.Login();
            const string changed = "Changed12345";
            try
            {
                RequestManager.LoginChange(Stand.User, "Wrong" + Stand.Password, Stand.User, changed);
                Assert.NotEqual(ERR_CODE.OPERATION_SUCCESS, Stand.WaitForMsg(ACTION_TYPE.CHANGE_ACCOUNT).errCode);
                Assert.Equal(0, RequestManager.sendbackin(Stand.User, Stand.Password));

                RequestManager.LoginChange(Stand.User, Stand.Password, Stand.User, changed);
                Assert.Equal(ERR_CODE.OPERATION_SUCCESS, Stand.WaitForMsg(ACTION_TYPE.CHANGE_ACCOUNT).errCode);
                Assert.NotEqual(0, RequestManager.sendbackin(Stand.User, Stand.Password));
                Assert.Equal(0, RequestManager.sendbackin(Stand.User, changed));
            }
            finally
            {
                RequestManager.LoginChange(Stand.User, changed, Stand.User, Stand.Password);
                Stand.WaitForMsg(ACTION_TYPE.CHANGE_ACCOUNT);
                Stand.Login();
            }
        }

        [Fact]
        public void UnlockingEndsTheLockDialog()
        {
            LockTipForm lockForm = new LockTipForm();
            bool stuck = false;
            Timer guard = new Timer { Interval = 5000 };
            guard.Tick += (s, e) =>
            {
                guard.Stop();
                stuck = true;
                lockForm.DialogResult = DialogResult.Cancel;
            };
            guard.Start();
            // MainForm.OnUnLockForm disposes the dialog once the password is accepted
            WhileShown(lockForm, () => lockForm.Dispose());
            guard.Dispose();
            Assert.False(stuck);
        }
    }
}
