/*
 * Fetches, downloads and checks a new program package. downloadthread reads the auto-update
 * setting and asks RequestManager for version information. It stops if the server version is not
 * newer or if update\new.exe already matches the server MD5; otherwise downupdatetask starts a
 * background thread running downloadNewEXE, which streams the download URL into that file. The
 * isdowning flag is guarded by a mutex shared by the download thread, downupdatetask and
 * Isnewproexist, while translen, autodown and downfinsh report or steer progress. IsUpdateexits
 * checks the same file against version and hash values stored in the INI file.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
namespace SoldeMex
{
	internal class UpdateClass
	{
		/// <summary>
		/// Set to true at the end of every attempt, whether it succeeded, failed or was skipped for
		/// lack of a URL.
		/// </summary>
		public static bool downfinsh = false;

		public static bool isdowning = false;

		/// <summary>
		/// Clearing this while a download runs stops the read loop after the current chunk;
		/// downupdatetask and a completed download set it back to true.
		/// </summary>
		public static bool autodown = true;

		private static Mutex m_Mutexdownupdate = new Mutex();

		/// <summary>
		/// Running count of bytes written to new.exe, reset to zero when a download starts.
		/// </summary>
		public static long translen = 0;

		public static void GetNewversionMsg()
		{
			RequestManager.GetNewVersionMsg();
		}

		public static void downloadNewEXE()
		{
			try
			{
				downfinsh = false;
				if (!string.IsNullOrEmpty(DataInfoManager.m_NewversionInfo.m_Downurl))
				{
					string strUpdateDir = Application.StartupPath + "\\update";
					if (!Directory.Exists(strUpdateDir))
					{
						Directory.CreateDirectory(strUpdateDir);
					}
					int nBufSize = 1024 * 1024;
					m_Mutexdownupdate.WaitOne();
					isdowning = true;
					m_Mutexdownupdate.ReleaseMutex();
					translen = 0L;
					string downurl = DataInfoManager.m_NewversionInfo.m_Downurl;
					string strNewExePath = Application.StartupPath + "\\update\\new.exe";
					FileStream fileStream = File.Create(strNewExePath);
					HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(downurl);
					httpWebRequest.Timeout = 3000;
					Stream responseStream = httpWebRequest.GetResponse().GetResponseStream();
					responseStream.ReadTimeout = 5000;
					byte[] buffer = new byte[nBufSize];
					int nReadLen = 0;
					// The first chunk is read before the loop; if it returns 0 bytes, the loop
					// body never runs.
					nReadLen = responseStream.Read(buffer, 0, nBufSize);
					fileStream.Write(buffer, 0, nReadLen);
					translen += nReadLen;
					// The loop ends when Read returns 0 at the end of the stream or when autodown
					// is cleared. A failed read or write also clears autodown, so the partial file
					// is kept and closed.
					while (nReadLen > 0 && autodown)
					{
						try
						{
							nReadLen = responseStream.Read(buffer, 0, nBufSize);
							fileStream.Write(buffer, 0, nReadLen);
							translen += nReadLen;
						}
						catch (Exception)
						{
							autodown = false;
						}
					}
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "新包下载总长度：" + translen, false, "business");
					fileStream.Close();
					responseStream.Close();
					autodown = true;
				}
			}
			catch (Exception ex)
			{
				RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
			}
			// Reached after both success and exception, so isdowning is always cleared and a later
			// download can start.
			m_Mutexdownupdate.WaitOne();
			isdowning = false;
			m_Mutexdownupdate.ReleaseMutex();
			downfinsh = true;
		}

		public static bool IsUpdateexits()
		{
			bool result = false;
			try
			{
				string startupPath = Application.StartupPath;
				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "tt获取当前路径：" + startupPath, false, "business");
				string strAutoUpdate = DataInfoManager.IniReadValue("CommonSetting", "softwareAutoUpdate");
				// Any value other than exactly "False", including an empty one, leaves auto-update
				// enabled.
				if (strAutoUpdate != "False")
				{
					string strVersion = DataInfoManager.IniReadValue("updateinfo", "version");
					if (!string.IsNullOrEmpty(strVersion) && versioncompare(strVersion))
					{
						RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "version：" + strVersion + "  tt=" + Assembly.GetExecutingAssembly().GetName().Version, false, "business");
						string fileName = startupPath + "\\update\\new.exe";
						if (File.Exists(fileName))
						{
							string mD5HashFromFile = GetMD5HashFromFile(fileName);
							string strServerMD5 = DataInfoManager.IniReadValue("updateinfo", "file");
							RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "本地文件md5：" + mD5HashFromFile + "  服务器md5=" + strServerMD5, false, "business");
							// The result is true only when the stored version is newer, the file
							// hash equals the stored hash and the updater executable exists.
							if (mD5HashFromFile == strServerMD5)
							{
								string strUpdaterPath = startupPath + "\\hikstorageupdate.exe";
								if (File.Exists(strUpdaterPath))
								{
									result = true;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "IsUpdateexits" + ex.ToString(), false, "business");
			}
			return result;
		}

		public static bool versioncompare(string newversion)
		{
			bool result = false;
			try
			{
				Version version = new Version(Application.ProductVersion);
				int nMajor = int.Parse(version.Major.ToString());
				int nMinor = int.Parse(version.Minor.ToString());
				int nBuild = int.Parse(version.Build.ToString());
				string[] strNewParts = newversion.Split('.');
				if (strNewParts.Length == 4)
				{
					if (int.Parse(strNewParts[0]) > nMajor)
					{
						return true;
					}
					if (int.Parse(strNewParts[0]) == nMajor)
					{
						if (int.Parse(strNewParts[1]) > nMinor)
						{
							return true;
						}
						if (int.Parse(strNewParts[1]) == nMinor && int.Parse(strNewParts[2]) > nBuild)
						{
							return true;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Returns the MD5 as 32 lowercase hex characters, or an empty string on any error such as
		/// a missing or locked file.
		/// </summary>
		public static string GetMD5HashFromFile(string fileName)
		{
			try
			{
				FileStream inputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				MD5 md5 = new MD5CryptoServiceProvider();
				byte[] hashBytes = md5.ComputeHash(inputStream);
				inputStream.Close();
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < hashBytes.Length; i++)
				{
					stringBuilder.Append(hashBytes[i].ToString("x2"));
				}
				return stringBuilder.ToString();
			}
			catch (Exception)
			{
			}
			return string.Empty;
		}

		public static void downloadthread()
		{
			string strAutoUpdate = DataInfoManager.IniReadValue("CommonSetting", "softwareAutoUpdate");
			GetNewversionMsg();
			bool bDownload = false;
			if (strAutoUpdate != "False")
			{
				// If the server version is not newer, nothing is downloaded. Missing version
				// information skips this check and leads to a download.
				if (DataInfoManager.m_NewversionInfo != null && !string.IsNullOrEmpty(DataInfoManager.m_NewversionInfo.m_Version) && !versioncompare(DataInfoManager.m_NewversionInfo.m_Version))
				{
					return;
				}
				string fileName = Application.StartupPath + "\\update\\new.exe";
				// Without a server MD5 the local file cannot be verified, so a download always
				// follows.
				if (DataInfoManager.m_NewversionInfo != null && !string.IsNullOrEmpty(DataInfoManager.m_NewversionInfo.m_MD5))
				{
					if (File.Exists(fileName))
					{
						string mD5HashFromFile = GetMD5HashFromFile(fileName);
						string strServerMD5 = DataInfoManager.m_NewversionInfo.m_MD5;
						if (mD5HashFromFile == strServerMD5)
						{
							return;
						}
						try
						{
							// A failed delete is ignored because File.Create in downloadNewEXE
							// truncates the file anyway.
							File.Delete(fileName);
						}
						catch
						{
						}
						bDownload = true;
					}
					else
					{
						bDownload = true;
					}
				}
				else
				{
					bDownload = true;
				}
				if (bDownload)
				{
					downupdatetask();
				}
			}
		}

		public static void downupdatetask()
		{
			m_Mutexdownupdate.WaitOne();
			// A download is already running, so no second thread is started.
			if (isdowning)
			{
				m_Mutexdownupdate.ReleaseMutex();
				return;
			}
			m_Mutexdownupdate.ReleaseMutex();
			autodown = true;
			Thread thread = new Thread(downloadNewEXE);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Returns true only when new.exe exists, no download is running and its hash equals the
		/// server MD5. Any exception, such as missing version information, gives false.
		/// </summary>
		public static bool Isnewproexist()
		{
			bool result = false;
			try
			{
				string fileName = Application.StartupPath + "\\update\\new.exe";
				m_Mutexdownupdate.WaitOne();
				bool bDowning = isdowning;
				m_Mutexdownupdate.ReleaseMutex();
				if (File.Exists(fileName) && !bDowning)
				{
					string mD5HashFromFile = GetMD5HashFromFile(fileName);
					string strServerMD5 = DataInfoManager.m_NewversionInfo.m_MD5;
					if (mD5HashFromFile == strServerMD5)
					{
						result = true;
					}
				}
			}
			catch
			{
			}
			return result;
		}
	}
}
