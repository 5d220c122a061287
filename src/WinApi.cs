using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SoldeMex
{
    /// <summary>
    /// Helpers shared by the client: time stamps, file types, sizes, local files, INI files and
    /// window calls. Window calls go to user32 only on Windows; elsewhere they do nothing (or the
    /// managed equivalent), so the same paths run under Mono. The INI functions are written in
    /// managed code with the semantics of the kernel32 functions of the same names.
    /// </summary>
    public static class WinApi
    {
        public const int WM_NCHITTEST = 0x84;
        public const int HTCLIENT = 1;
        public const int HTBOTTOMRIGHT = 17;

        private static readonly DateTime m_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly object m_iniLock = new object();
        private static readonly bool m_bWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        private static readonly string[] m_imageExt = { "jpg", "jpeg", "png", "bmp", "gif", "heic" };
        private static readonly string[] m_videoExt = { "mp4", "mov", "avi", "mkv", "wmv", "flv", "3gp", "m4v", "mpg", "mpeg", "ts", "rmvb", "rm", "vob", "webm" };
        private static readonly string[] m_musicExt = { "mp3", "wav", "wma", "aac", "flac", "m4a", "ogg", "ape" };

        #region time
        /// <summary>
        /// Seconds since 1970-01-01 UTC, as text.
        /// </summary>
        public static string GetTimeStamp()
        {
            return GetTimeStamp(DateTime.Now);
        }

        public static string GetTimeStamp(DateTime time)
        {
            return toUnixTimeStamp(time).ToString();
        }

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC, as text.
        /// </summary>
        public static string GetTimemsecStamp(DateTime time)
        {
            return ((long)(time.ToUniversalTime() - m_epoch).TotalMilliseconds).ToString();
        }

        public static long toUnixTimeStamp(DateTime time)
        {
            return (long)(time.ToUniversalTime() - m_epoch).TotalSeconds;
        }
        #endregion

        #region file types
        private static string GetExt(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            int dot = name.LastIndexOf('.');
            if (dot < 0 || dot < name.LastIndexOf('\\') || dot < name.LastIndexOf('/'))
            {
                return string.Empty;
            }
            return name.Substring(dot + 1).ToLowerInvariant();
        }

        /// <summary>
        /// Picture formats that get thumbnails and the picture viewer.
        /// </summary>
        public static bool IsImage(string name)
        {
            return Array.IndexOf(m_imageExt, GetExt(name)) >= 0;
        }

        /// <summary>
        /// Video formats that get thumbnails.
        /// </summary>
        public static bool IsVideo(string name)
        {
            return Array.IndexOf(m_videoExt, GetExt(name)) >= 0;
        }

        /// <summary>
        /// Files opened in the picture viewer.
        /// </summary>
        public static bool IsPiclist(string name)
        {
            return IsImage(name);
        }

        /// <summary>
        /// Files opened in the media player: videos and music.
        /// </summary>
        public static bool IsVideolist(string name)
        {
            return IsVideo(name) || Ismusiclist(name);
        }

        /// <summary>
        /// Music files (played without a picture).
        /// </summary>
        public static bool Ismusiclist(this string name)
        {
            return Array.IndexOf(m_musicExt, GetExt(name)) >= 0;
        }
        #endregion

        #region text
        /// <summary>
        /// Reverses the escaping PARAMS.getStringParams applies to URL values (&amp;, #, +), so a
        /// path read back from a request URL compares equal to the path it was made from.
        /// </summary>
        public static string DecodeURL(string url)
        {
            if (url == null)
            {
                return null;
            }
            return url.Replace("%26", "&").Replace("%23", "#").Replace("%2B", "+");
        }

        /// <summary>
        /// Byte count as text, e.g. 1536 gives "1.50KB".
        /// </summary>
        public static string CapacityToString(long size)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB", "PB" };
            double value = size;
            int unit = 0;
            while (Math.Abs(value) >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            if (unit == 0)
            {
                return size + units[0];
            }
            return value.ToString("0.00", CultureInfo.InvariantCulture) + units[unit];
        }

        /// <summary>
        /// Natural order compare (as shlwapi StrCmpLogicalW): digit runs compare by value, the
        /// rest without regard to case.
        /// </summary>
        public static int StrCmpLogicalW(string first, string second)
        {
            int i = 0, j = 0;
            while (i < first.Length && j < second.Length)
            {
                if (char.IsDigit(first[i]) && char.IsDigit(second[j]))
                {
                    int si = i, sj = j;
                    while (i < first.Length && char.IsDigit(first[i])) i++;
                    while (j < second.Length && char.IsDigit(second[j])) j++;
                    string a = first.Substring(si, i - si).TrimStart('0');
                    string b = second.Substring(sj, j - sj).TrimStart('0');
                    if (a.Length != b.Length)
                    {
                        return a.Length < b.Length ? -1 : 1;
                    }
                    int c = string.CompareOrdinal(a, b);
                    if (c != 0)
                    {
                        return c < 0 ? -1 : 1;
                    }
                }
                else
                {
                    int c = string.Compare(first[i].ToString(), second[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (c != 0)
                    {
                        return c < 0 ? -1 : 1;
                    }
                    i++;
                    j++;
                }
            }
            int rest = (first.Length - i).CompareTo(second.Length - j);
            return rest < 0 ? -1 : (rest > 0 ? 1 : 0);
        }
        #endregion

        #region local and remote files
        public static void DeleteLocalFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "delete " + path + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        /// <summary>
        /// Total size in bytes of the files under a local folder.
        /// </summary>
        public static long GetDirectoryLength(string dir)
        {
            long len = 0;
            try
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                foreach (FileInfo fi in di.GetFiles("*", SearchOption.AllDirectories))
                {
                    len += fi.Length;
                }
            }
            catch (Exception)
            {
            }
            return len;
        }

        /// <summary>
        /// Files and folders directly inside a local folder, or null when it cannot be read.
        /// </summary>
        public static List<string> GetLocalFiles(string dir)
        {
            try
            {
                return new List<string>(Directory.GetFileSystemEntries(dir));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// "name.ext" becomes "name(n).ext"; the separators of local (\ /) and device (%2f) paths
        /// are respected.
        /// </summary>
        private static string AddIndex(string path, int n)
        {
            int sep = Math.Max(Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/')), path.LastIndexOf("%2f", StringComparison.OrdinalIgnoreCase) + 2);
            int dot = path.LastIndexOf('.');
            if (dot <= sep + 1)
            {
                dot = path.Length;
            }
            return path.Substring(0, dot) + "(" + n + ")" + path.Substring(dot);
        }

        /// <summary>
        /// A local path that is not taken yet: the path itself or "name(n).ext".
        /// </summary>
        public static string CheckLocalFileName(string path)
        {
            string ret = path;
            for (int n = 1; File.Exists(ret) || Directory.Exists(ret); n++)
            {
                ret = AddIndex(path, n);
            }
            return ret;
        }

        /// <summary>
        /// A device path that is not taken yet: the path itself or "name(n).ext".
        /// </summary>
        public static string CheckRemoteFileName(string path)
        {
            string ret = path;
            for (int n = 1; n < 1000 && FileRequest.FileIsExisted(ret); n++)
            {
                ret = AddIndex(path, n);
            }
            return ret;
        }
        #endregion

        #region INI files
        private static List<string> ReadIniLines(string file)
        {
            if (!File.Exists(file))
            {
                return new List<string>();
            }
            return new List<string>(File.ReadAllLines(file));
        }

        private static bool IsSection(string line, out string name)
        {
            name = null;
            string t = line.Trim();
            if (t.StartsWith("[") && t.EndsWith("]"))
            {
                name = t.Substring(1, t.Length - 2).Trim();
                return true;
            }
            return false;
        }

        private static bool IsKey(string line, string key, out string value)
        {
            value = null;
            int eq = line.IndexOf('=');
            if (eq < 0 || !string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            value = line.Substring(eq + 1).Trim();
            if (value.Length >= 2 && ((value[0] == '"' && value[value.Length - 1] == '"') || (value[0] == '\'' && value[value.Length - 1] == '\'')))
            {
                value = value.Substring(1, value.Length - 2);
            }
            return true;
        }

        /// <summary>
        /// Copies the value of key in section (or def) into retVal, at most size - 1 characters,
        /// and returns the number of characters copied.
        /// </summary>
        public static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            string result = def ?? string.Empty;
            try
            {
                lock (m_iniLock)
                {
                    string current = null;
                    foreach (string line in ReadIniLines(filePath))
                    {
                        string name;
                        string value;
                        if (IsSection(line, out name))
                        {
                            current = name;
                        }
                        else if (current != null && string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && IsKey(line, key, out value))
                        {
                            result = value;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "ini read " + filePath + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
            if (size > 0 && result.Length > size - 1)
            {
                result = result.Substring(0, size - 1);
            }
            retVal.Clear();
            retVal.Append(result);
            return result.Length;
        }

        /// <summary>
        /// Sets key in section to value, creating the file, the section or the key as needed. A
        /// null value removes the key; a null key removes the section.
        /// </summary>
        public static bool WritePrivateProfileString(string section, string key, string value, string filePath)
        {
            try
            {
                lock (m_iniLock)
                {
                    List<string> lines = ReadIniLines(filePath);
                    int sectionStart = -1;
                    int sectionEnd = lines.Count;
                    for (int i = 0; i < lines.Count; i++)
                    {
                        string name;
                        if (IsSection(lines[i], out name))
                        {
                            if (sectionStart >= 0)
                            {
                                sectionEnd = i;
                                break;
                            }
                            if (string.Equals(name, section, StringComparison.OrdinalIgnoreCase))
                            {
                                sectionStart = i;
                            }
                        }
                    }

                    if (key == null)
                    {
                        if (sectionStart >= 0)
                        {
                            lines.RemoveRange(sectionStart, sectionEnd - sectionStart);
                        }
                    }
                    else if (sectionStart < 0)
                    {
                        if (value != null)
                        {
                            lines.Add("[" + section + "]");
                            lines.Add(key + "=" + value);
                        }
                    }
                    else
                    {
                        int keyLine = -1;
                        for (int i = sectionStart + 1; i < sectionEnd; i++)
                        {
                            string old;
                            if (IsKey(lines[i], key, out old))
                            {
                                keyLine = i;
                                break;
                            }
                        }
                        if (value == null)
                        {
                            if (keyLine >= 0)
                            {
                                lines.RemoveAt(keyLine);
                            }
                        }
                        else if (keyLine >= 0)
                        {
                            lines[keyLine] = key + "=" + value;
                        }
                        else
                        {
                            int insert = sectionEnd;
                            while (insert > sectionStart + 1 && lines[insert - 1].Trim().Length == 0)
                            {
                                insert--;
                            }
                            lines.Insert(insert, key + "=" + value);
                        }
                    }
                    File.WriteAllLines(filePath, lines.ToArray());
                }
                return true;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "ini write " + filePath + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
                return false;
            }
        }
        #endregion

        #region system
        /// <summary>
        /// UI language id (LCID) of the user, from the current UI culture.
        /// </summary>
        public static int GetUserDefaultUILanguage()
        {
            return CultureInfo.CurrentUICulture.LCID;
        }

        public static string GetOSVersion()
        {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// Link speed in Mbit/s of the fastest network interface that is up, 0 when none is.
        /// </summary>
        public static int GetisNetLine()
        {
            long speed = 0;
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    {
                        speed = Math.Max(speed, nic.Speed);
                    }
                }
            }
            catch (Exception)
            {
            }
            return (int)(speed / 1000000);
        }

        public static bool ping(string ip)
        {
            try
            {
                using (Ping p = new Ping())
                {
                    PingReply reply = p.Send(ip, 2000);
                    return reply != null && reply.Status == IPStatus.Success;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "ping " + ip + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
                return false;
            }
        }

        /// <summary>
        /// The client signs its messages with MD5, which .NET refuses while the Windows FIPS
        /// policy is on; the policy is switched off when it is found on.
        /// </summary>
        public static void checkFIPS()
        {
            if (!m_bWindows)
            {
                return;
            }
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\FipsAlgorithmPolicy", true))
                {
                    if (key != null && Convert.ToInt32(key.GetValue("Enabled", 0)) != 0)
                    {
                        key.SetValue("Enabled", 0, RegistryValueKind.DWord);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "FIPS policy switched off", false, RuntimeLog.LOG_MODULE_BUSINESS);
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "FIPS check : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        [DllImport("user32.dll")]
        private static extern bool ChangeWindowMessageFilter(uint msg, uint flags);

        /// <summary>
        /// Lets files be dropped from Explorer when the client runs elevated (UIPI blocks the drop
        /// messages otherwise). Windows only.
        /// </summary>
        public static void checkDrog()
        {
            if (!m_bWindows)
            {
                return;
            }
            try
            {
                const uint MSGFLT_ADD = 1;
                ChangeWindowMessageFilter(0x0233, MSGFLT_ADD);  // WM_DROPFILES
                ChangeWindowMessageFilter(0x004A, MSGFLT_ADD);  // WM_COPYDATA
                ChangeWindowMessageFilter(0x0049, MSGFLT_ADD);  // WM_COPYGLOBALDATA
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "drag check : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        /// <summary>
        /// Counts a failed login against the link that was tried (DataInfoManager.Updateloginfailtimes:
        /// 0 BaseOne relay, 1 OrbWeb, 2 TUTK). A LAN login (server other than 127.0.0.1) has no
        /// counter.
        /// </summary>
        public static void updatefail(bool bBaseOne, string strServerIP, string strOnline, bool bOrbweb)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "login failed, server " + strServerIP + " " + strOnline, false, RuntimeLog.LOG_MODULE_BUSINESS);
            if (bBaseOne)
            {
                DataInfoManager.Updateloginfailtimes(0);
            }
            else if (strServerIP == "127.0.0.1")
            {
                DataInfoManager.Updateloginfailtimes(bOrbweb ? 1 : 2);
            }
        }

        /// <summary>
        /// Removes the downloaded installer (update\new.exe) once the running client is not older
        /// than the version it was downloaded for.
        /// </summary>
        public static void deteleupdatepage()
        {
            try
            {
                string package = Application.StartupPath + "\\update\\new.exe";
                if (!File.Exists(package))
                {
                    return;
                }
                string version = DataInfoManager.IniReadValue("updateinfo", "version");
                if (string.IsNullOrEmpty(version) || !UpdateClass.versioncompare(version))
                {
                    DeleteLocalFile(package);
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }
        #endregion

        #region images
        /// <summary>
        /// Copy of the part of the picture inside rect (clipped to the picture).
        /// </summary>
        public static Bitmap img_tailor(Bitmap src, Rectangle rect)
        {
            rect.Intersect(new Rectangle(0, 0, src.Width, src.Height));
            Bitmap dest = new Bitmap(Math.Max(1, rect.Width), Math.Max(1, rect.Height));
            using (Graphics g = Graphics.FromImage(dest))
            {
                g.DrawImage(src, new Rectangle(0, 0, dest.Width, dest.Height), rect, GraphicsUnit.Pixel);
            }
            return dest;
        }

        /// <summary>
        /// Turns a picture upright according to its EXIF orientation and saves it in place.
        /// </summary>
        public static void changedegree(string path)
        {
            try
            {
                Image image;
                using (FileStream fs = File.OpenRead(path))
                using (Image loaded = Image.FromStream(fs))
                {
                    if (Array.IndexOf(loaded.PropertyIdList, 0x0112) < 0)
                    {
                        return;
                    }
                    image = new Bitmap(loaded);
                    int orientation = loaded.GetPropertyItem(0x0112).Value[0];
                    RotateFlipType flip;
                    switch (orientation)
                    {
                        case 2: flip = RotateFlipType.RotateNoneFlipX; break;
                        case 3: flip = RotateFlipType.Rotate180FlipNone; break;
                        case 4: flip = RotateFlipType.Rotate180FlipX; break;
                        case 5: flip = RotateFlipType.Rotate90FlipX; break;
                        case 6: flip = RotateFlipType.Rotate90FlipNone; break;
                        case 7: flip = RotateFlipType.Rotate270FlipX; break;
                        case 8: flip = RotateFlipType.Rotate270FlipNone; break;
                        default: image.Dispose(); return;
                    }
                    image.RotateFlip(flip);
                }
                image.Save(path, ImageFormat.Jpeg);
                image.Dispose();
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "rotate " + path + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        /// <summary>
        /// Converts a HEIC picture to JPEG with the heif-convert tool (libheif) when it is
        /// installed.
        /// </summary>
        public static void changeheic(string heicPath, string jpgPath)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("heif-convert", "\"" + heicPath + "\" \"" + jpgPath + "\"");
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                using (Process p = Process.Start(info))
                {
                    p.WaitForExit(60000);
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "heic convert " + heicPath + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }
        #endregion

        #region windows
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool NativeSetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool NativeReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr NativeGetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll", EntryPoint = "GetMenuItemCount")]
        private static extern int NativeGetMenuItemCount(IntPtr hMenu);
        [DllImport("user32.dll", EntryPoint = "RemoveMenu")]
        private static extern bool NativeRemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);
        [DllImport("user32.dll", EntryPoint = "DrawMenuBar")]
        private static extern bool NativeDrawMenuBar(IntPtr hWnd);

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            if (m_bWindows)
            {
                return NativeSetForegroundWindow(hWnd);
            }
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
            {
                return false;
            }
            form.Activate();
            return true;
        }

        public static void ReleaseCapture()
        {
            if (m_bWindows)
            {
                NativeReleaseCapture();
            }
        }

        /// <summary>
        /// Windows only; elsewhere nothing is sent (used to start a window drag).
        /// </summary>
        public static void SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            if (m_bWindows)
            {
                NativeSendMessage(hWnd, msg, wParam, lParam);
            }
        }

        /// <summary>
        /// IntPtr.Zero (no system menu) outside Windows.
        /// </summary>
        public static IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert)
        {
            return m_bWindows ? NativeGetSystemMenu(hWnd, bRevert) : IntPtr.Zero;
        }

        public static int GetMenuItemCount(IntPtr hMenu)
        {
            return m_bWindows ? NativeGetMenuItemCount(hMenu) : 0;
        }

        public static void RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags)
        {
            if (m_bWindows)
            {
                NativeRemoveMenu(hMenu, nPosition, wFlags);
            }
        }

        public static void DrawMenuBar(IntPtr hWnd)
        {
            if (m_bWindows)
            {
                NativeDrawMenuBar(hWnd);
            }
        }
        #endregion
    }
}
