using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Cloud service address and the header values of cloud messages.
    /// SERVER is "host:port" (callers prepend "https://"). It is read at start from the
    /// environment variable SOLDEMEX_CLOUD_SERVER; a scheme given there is dropped. Without it the
    /// client talks to the cloud stand-in on this machine, 127.0.0.1:18090.
    /// </summary>
    public static class ServerMsg
    {
        public const string SERVER_SETTING = "SOLDEMEX_CLOUD_SERVER";
        public static readonly string SERVER = ReadServer();
        /// <summary>
        /// Shared secret for msgId/accessToken signing (SOLDEMEX_CLOUD_SECRET, else a local one).
        /// </summary>
        public static readonly string SECRET = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SOLDEMEX_CLOUD_SECRET"))
            ? "SoldeMexLocalCloud" : Environment.GetEnvironmentVariable("SOLDEMEX_CLOUD_SECRET");

        // sourceType 2 = windows client (see RequestManager.ExceptionMsg)
        public const int SOURCETYPE_WINDOWS = 2;
        public const string SOURCEMODEL_WINDOWS = "PC";
        public static readonly string SOURCEVERSION_WINDOWS = Application.ProductVersion;
        public static readonly string SOURCEOSSYSTEM_WINDOWS = Environment.OSVersion.VersionString;
        public const string SESSIONID_WINDOWS = "";
        // msgType of the log upload
        public const int MSGTYPE_WINDOWS = 400;
        public const int SECRETVERSION_WINDOWS = 1;
        public static readonly string ENVINFO = "PC;" + System.Globalization.CultureInfo.CurrentUICulture.Name + ";" + TimeZoneInfo.Local.Id;

        // PC MAC address, set by GetMAC; empty until then
        public static string MAC = "";
        // logged-in device, set by SetDEVInfo
        public static string DEVICESN = "";
        public static string DEVICEMODEL = "";
        public static string DEVICEVERSION = "";

        private static string ReadServer()
        {
            string server = Environment.GetEnvironmentVariable(SERVER_SETTING);
            if (string.IsNullOrEmpty(server))
            {
                return "127.0.0.1:18090";
            }
            int pos = server.IndexOf("://");
            if (pos >= 0)
            {
                server = server.Substring(pos + 3);
            }
            return server.TrimEnd('/');
        }

        public static void GetMAC()
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback || nic.OperationalStatus != OperationalStatus.Up)
                    {
                        continue;
                    }
                    string mac = nic.GetPhysicalAddress().ToString();
                    if (mac.Length == 12 && mac != "000000000000")
                    {
                        MAC = mac.ToUpper();
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        public static void SetDEVInfo(string strUID, string strSerialNo, string strSoftVersion, string strIP, string strModel)
        {
            DEVICESN = strSerialNo;
            DEVICEVERSION = strSoftVersion;
            DEVICEMODEL = strModel;
        }

        /// <summary>
        /// Packs the given streams (key = file path) into one zip written to zipStream and returns
        /// the zip's file name, which goes with the upload. With bFileNameOnly the entries are
        /// named by file name, otherwise by the whole path.
        /// </summary>
        public static string PackageManyZip(Dictionary<string, Stream> files, ref Stream zipStream, bool bFileNameOnly)
        {
            string zipName = "log_" + (string.IsNullOrEmpty(MAC) ? "PC" : MAC) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (KeyValuePair<string, Stream> file in files)
                {
                    string entryName = file.Key.Replace('\\', '/');
                    if (bFileNameOnly)
                    {
                        entryName = Path.GetFileName(entryName);
                    }
                    else
                    {
                        entryName = entryName.TrimStart('/');
                    }
                    ZipArchiveEntry entry = zip.CreateEntry(entryName, CompressionLevel.Optimal);
                    using (Stream entryStream = entry.Open())
                    {
                        if (file.Value.CanSeek)
                        {
                            file.Value.Position = 0;
                        }
                        file.Value.CopyTo(entryStream);
                    }
                }
            }
            ms.Position = 0;
            zipStream = ms;
            return zipName;
        }
    }
}
