using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    public class StartTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static Thread StartMain(List<Exception> errors)
        {
            MethodInfo main = typeof(LoginMainForm).Assembly.GetType("SoldeMex.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Thread thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => errors.Add(e.Exception);
                try
                {
                    main.Invoke(null, null);
                }
                catch (Exception e)
                {
                    errors.Add(e);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        static LoginMainForm LoginWindow()
        {
            LoginMainForm login = null;
            Assert.True(Stand.WaitFor(() => (login = Application.OpenForms.OfType<LoginMainForm>().FirstOrDefault(f => f.Visible)) != null
                && login.m_loginForm.Visible));
            return login;
        }

        [Fact]
        public void ProgramMainShowsTheLoginWindowAndEndsWhenItIsClosed()
        {
            List<Exception> errors = new List<Exception>();
            Thread thread = StartMain(errors);
            try
            {
                LoginMainForm login = LoginWindow();
                Thread.Sleep(500);
                login.Invoke(new Action(login.Close));
                Assert.True(thread.Join(20000));
                Assert.Empty(errors);
            }
            finally
            {
                // closing the login window without a login ends the request threads, as the
                // program does on exit; later tests log in again
                Thread.Sleep(500);
                ThreadManager.ForceClear();
                DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGINOUT);
            }
        }

        [Fact]
        public void AfterALogOutTheNextLoginListsTheDisksAgain()
        {
            List<Exception> errors = new List<Exception>();
            Thread thread = StartMain(errors);
            MainForm main = null;
            try
            {
                for (int session = 0; session < 3; session++)
                {
                    LoginMainForm login = LoginWindow();
                    // an address is taken once the window's LAN scan list holds it
                    List<DeviceInfo> found = (List<DeviceInfo>)typeof(LoginMainForm).GetField("m_listSadpDevice", Any).GetValue(login);
                    Assert.True(Stand.WaitFor(() => found.ToArray().Any(d => d.m_strIPv4Address == Stand.Ip)));
                    login.Invoke(new Action(() =>
                    {
                        login.m_loginForm.SetDeviceSerialsNo(Stand.Ip);
                        login.m_loginForm.SetUserName(Stand.User);
                        login.m_loginForm.SetPassword(Stand.Password);
                        login.m_loginForm.OnLoginBtnClick(login, EventArgs.Empty);
                    }));
                    Assert.True(Stand.WaitFor(() => (main = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible)) != null, 30000));
                    object mySpace = typeof(MainForm).GetField("mySpaceForm", Any).GetValue(main);
                    BaseList disks = (BaseList)mySpace.GetType().GetField("dorderixCurFileList", Any).GetValue(mySpace);
                    Assert.True(Stand.WaitFor(() => disks.GetItemCount() == 1, 10000), "no disk listed in session " + (session + 1));
                    // account menu → Log out
                    main.Invoke(new Action(() => typeof(MainForm).GetMethod("exitStripMenuItem_Click_1", Any).Invoke(main, new object[] { main, EventArgs.Empty })));
                    Assert.True(Stand.WaitFor(() => main.IsDisposed || !main.Visible));
                    main = null;
                }
                Assert.Empty(errors);
            }
            finally
            {
                MainForm.SetExitResult(DialogResult.Cancel);
                LoginMainForm login = null;
                if (main != null)
                {
                    main.Invoke(new Action(main.Close));
                }
                else if (Stand.WaitFor(() => (login = Application.OpenForms.OfType<LoginMainForm>().FirstOrDefault(f => f.Visible)) != null))
                {
                    login.Invoke(new Action(login.Close));
                }
                thread.Join(20000);
                ThreadManager.ForceClear();
                DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGINOUT);
            }
        }
    }
}
