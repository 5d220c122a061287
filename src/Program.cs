using System;
using System.Windows.Forms;

namespace SoldeMex
{
    static class Program
    {
        /// <summary>
        /// 程序入口：登录窗口关闭且登录成功后显示主窗口；主窗口以OK退出（注销、切换账号或设备）时回到登录窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // MainForm sets the same limit, but the login opens the device's connection pool first, and a pool keeps the limit it was made with
            System.Net.ServicePointManager.DefaultConnectionLimit = 200;
            while (true)
            {
                LoginMainForm loginMainForm = new LoginMainForm();
                loginMainForm.ShowDialog();
                DialogResult loginResult = loginMainForm.m_loginForm.GetExitResault();
                // a closed dialog is not disposed, and its timer would go on taking the main window's messages
                loginMainForm.Dispose();
                if (DialogResult.OK != loginResult)
                {
                    break;
                }
                MainForm mainForm = new MainForm();
                Application.Run(mainForm);
                if (DialogResult.OK != mainForm.GetExitResult())
                {
                    break;
                }
            }
        }
    }
}
