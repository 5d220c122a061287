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
        [Fact]
        public void ProgramMainShowsTheLoginWindowAndEndsWhenItIsClosed()
        {
            MethodInfo main = typeof(LoginMainForm).Assembly.GetType("SoldeMex.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            List<Exception> errors = new List<Exception>();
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
            try
            {
                LoginMainForm login = null;
                Assert.True(Stand.WaitFor(() => (login = Application.OpenForms.OfType<LoginMainForm>().FirstOrDefault()) != null
                    && login.Visible && login.m_loginForm.Visible));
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
    }
}
