// Stand-in for the LAN discovery SDK (SADP): asks each address named by SOLDEMEX_SADP_HOSTS over the device's own HTTP API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace SoldeMex
{
    public static class SadpApi
    {
        private static readonly object m_lock = new object();
        // Devices found in this search, in the order they were found; the index is the SDK index.
        private static readonly List<DeviceInfo> m_listFound = new List<DeviceInfo>();
        private static readonly List<bool> m_listAlive = new List<bool>();
        private static int m_nHandedOut = 0;
        private static Thread m_searchThread = null;
        private static volatile bool m_bSearching = false;
        // Set by StartSearch so that a new search asks at once instead of after the pause between rounds.
        private static readonly AutoResetEvent m_wake = new AutoResetEvent(false);

        public static void StartSearch()
        {
            lock (m_lock)
            {
                m_listFound.Clear();
                m_listAlive.Clear();
                m_nHandedOut = 0;
                m_bSearching = true;
                m_wake.Set();
                if (m_searchThread == null)
                {
                    m_searchThread = new Thread(new System.Threading.ThreadStart(SearchLoop));
                    m_searchThread.IsBackground = true;
                    m_searchThread.Start();
                }
            }
        }

        public static void StopSearch()
        {
            m_bSearching = false;
        }

        /// <summary>
        /// The devices that answered the last round.
        /// </summary>
        public static List<DeviceInfo> GetDeviceList()
        {
            List<DeviceInfo> list = new List<DeviceInfo>();
            lock (m_lock)
            {
                for (int i = 0; i < m_listFound.Count; i++)
                {
                    if (m_listAlive[i])
                    {
                        list.Add(m_listFound[i]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The devices found since the previous call (all of them on the first call of a search).
        /// </summary>
        public static List<DeviceInfo> GetNewDeviceList()
        {
            lock (m_lock)
            {
                List<DeviceInfo> list = m_listFound.GetRange(m_nHandedOut, m_listFound.Count - m_nHandedOut);
                m_nHandedOut = m_listFound.Count;
                return list;
            }
        }

        public static DeviceInfo GetDeviceByIndex(int index)
        {
            lock (m_lock)
            {
                return (index >= 0 && index < m_listFound.Count) ? m_listFound[index] : null;
            }
        }

        private static void SearchLoop()
        {
            while (true)
            {
                if (m_bSearching)
                {
                    string hosts = Environment.GetEnvironmentVariable("SOLDEMEX_SADP_HOSTS");
                    foreach (string host in (string.IsNullOrEmpty(hosts) ? "127.0.0.2" : hosts).Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        DeviceInfo device = Ask(host);
                        lock (m_lock)
                        {
                            int index = m_listFound.FindIndex(d => d.m_strIPv4Address == host.Split(':')[0]);
                            if (device == null)
                            {
                                if (index >= 0)
                                {
                                    m_listAlive[index] = false;
                                }
                            }
                            else if (index >= 0)
                            {
                                m_listFound[index] = device;
                                m_listAlive[index] = true;
                            }
                            else
                            {
                                m_listFound.Add(device);
                                m_listAlive.Add(true);
                            }
                        }
                    }
                }
                m_wake.WaitOne(2000);
            }
        }

        /// <summary>
        /// One device as it answers now, or null when nothing answers at that address.
        /// </summary>
        private static DeviceInfo Ask(string host)
        {
            string[] parts = host.Split(':');
            int port = parts.Length > 1 ? int.Parse(parts[1]) : 80;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + parts[0] + ":" + port + "/sadp");
                request.Timeout = 2000;
                request.Proxy = null;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    JObject info = JObject.Parse(reader.ReadToEnd());
                    DeviceInfo device = new DeviceInfo();
                    device.m_strDeviceDesc = (string)info["product_model"];
                    device.m_strDeviceType = (string)info["product_model"];
                    device.m_strSerialNo = (string)info["serial_number"];
                    device.m_strMAC = (string)info["mac"];
                    device.m_strDeviceSoftVersion = (string)info["version"];
                    device.m_strDSPVersion = "";
                    device.m_strUID = (string)info["uid"];
                    device.m_bActived = (int)info["activated"] == 1;
                    device.m_strIPv4Address = parts[0];
                    device.m_nHttpPort = port;
                    return device;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
