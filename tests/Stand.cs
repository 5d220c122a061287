using System;
using System.IO;
using System.Reflection;
using System.Threading;
using SoldeMex;

namespace SoldeMex.Tests
{
    /// <summary>
    /// The stand-ins that tests/run.sh starts: an activated device (admin / Admin12345) and, beside it,
    /// a device that is not yet activated.
    /// </summary>
    static class Stand
    {
        public const string User = "admin";
        public const string Password = "Admin12345";
        public static readonly string Ip = Environment.GetEnvironmentVariable("SOLDEMEX_LAN_IP") ?? "127.0.0.2";
        public static readonly string NewIp = Environment.GetEnvironmentVariable("SOLDEMEX_NEW_LAN_IP") ?? "127.0.0.3";
        /// <summary>The activated device's folder.</summary>
        public static readonly string Data = Environment.GetEnvironmentVariable("SOLDEMEX_DEVICE_DATA") ?? "/tmp/soldemex-device";
        static readonly object gate = new object();

        public static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>The first queued UI message of the given action; the others are dropped.</summary>
        public static MSG WaitForMsg(ACTION_TYPE action)
        {
            MethodInfo dequeue = typeof(RequestManager).Assembly.GetType("SoldeMex.MessageManager").GetMethod("DeQueueMsg");
            MSG found = null;
            WaitFor(() =>
            {
                MSG msg = (MSG)dequeue.Invoke(null, null);
                if (msg.actionType == action)
                {
                    found = msg;
                }
                return found != null;
            });
            return found;
        }

        /// <summary>Logs in to the activated device as the login window does, once per test run.</summary>
        public static void Login()
        {
            lock (gate)
            {
                // the status reads LOGIN (the enum's first value) until DataInit, so a token is needed too
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN && !string.IsNullOrEmpty(DataInfoManager.GetMD5Code()))
                {
                    return;
                }
                DataInfoManager.DataInit();
                DeviceInfo device = new DeviceInfo();
                device.m_strIPv4Address = Ip;
                DataInfoManager.SetLoginDevice(device);
                RequestManager.RequestInit(false);
                RequestManager.Login(User, Password);
                if (!WaitFor(() => DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN))
                {
                    throw new TimeoutException("no login to the device stand-in at " + Ip);
                }
            }
        }
    }
}
