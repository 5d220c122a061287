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
		public static bool downfinsh = false;

		public static bool isdowning = false;

		public static bool autodown = true;

		private static Mutex m_Mutexdownupdate = new Mutex();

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
					string text = Application.StartupPath + "\\update";
					if (!Directory.Exists(text))
					{
						Directory.CreateDirectory(text);
					}
					int num = 1024 * 1024;
					m_Mutexdownupdate.WaitOne();
					isdowning = true;
					m_Mutexdownupdate.ReleaseMutex();
					translen = 0L;
					string downurl = DataInfoManager.m_NewversionInfo.m_Downurl;
					string text2 = Application.StartupPath + "\\update\\new.exe";
					FileStream fileStream = File.Create(text2);
					HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(downurl);
					httpWebRequest.Timeout = 3000;
					Stream responseStream = httpWebRequest.GetResponse().GetResponseStream();
					responseStream.ReadTimeout = 5000;
					byte[] array = new byte[num];
					int num2 = 0;
					num2 = responseStream.Read(array, 0, num);
					fileStream.Write(array, 0, num2);
					translen += num2;
					while (num2 > 0 && autodown)
					{
						try
						{
							num2 = responseStream.Read(array, 0, num);
							fileStream.Write(array, 0, num2);
							translen += num2;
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
				string text = DataInfoManager.IniReadValue("CommonSetting", "softwareAutoUpdate");
				if (text != "False")
				{
					string text2 = DataInfoManager.IniReadValue("updateinfo", "version");
					if (!string.IsNullOrEmpty(text2) && versioncompare(text2))
					{
						RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "version：" + text2 + "  tt=" + Assembly.GetExecutingAssembly().GetName().Version, false, "business");
						string fileName = startupPath + "\\update\\new.exe";
						if (File.Exists(fileName))
						{
							string mD5HashFromFile = GetMD5HashFromFile(fileName);
							string text3 = DataInfoManager.IniReadValue("updateinfo", "file");
							RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "本地文件md5：" + mD5HashFromFile + "  服务器md5=" + text3, false, "business");
							if (mD5HashFromFile == text3)
							{
								string text4 = startupPath + "\\hikstorageupdate.exe";
								if (File.Exists(text4))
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
				int num = int.Parse(version.Major.ToString());
				int num2 = int.Parse(version.Minor.ToString());
				int num3 = int.Parse(version.Build.ToString());
				string[] array = newversion.Split('.');
				if (array.Length == 4)
				{
					if (int.Parse(array[0]) > num)
					{
						return true;
					}
					if (int.Parse(array[0]) == num)
					{
						if (int.Parse(array[1]) > num2)
						{
							return true;
						}
						if (int.Parse(array[1]) == num2 && int.Parse(array[2]) > num3)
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

		public static string GetMD5HashFromFile(string fileName)
		{
			try
			{
				FileStream inputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				MD5 mD = new MD5CryptoServiceProvider();
				byte[] array = mD.ComputeHash(inputStream);
				inputStream.Close();
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < array.Length; i++)
				{
					stringBuilder.Append(array[i].ToString("x2"));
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
			string text = DataInfoManager.IniReadValue("CommonSetting", "softwareAutoUpdate");
			GetNewversionMsg();
			bool flag = false;
			if (text != "False")
			{
				if (DataInfoManager.m_NewversionInfo != null && !string.IsNullOrEmpty(DataInfoManager.m_NewversionInfo.m_Version) && !versioncompare(DataInfoManager.m_NewversionInfo.m_Version))
				{
					return;
				}
				string fileName = Application.StartupPath + "\\update\\new.exe";
				if (DataInfoManager.m_NewversionInfo != null && !string.IsNullOrEmpty(DataInfoManager.m_NewversionInfo.m_MD5))
				{
					if (File.Exists(fileName))
					{
						string mD5HashFromFile = GetMD5HashFromFile(fileName);
						string mD = DataInfoManager.m_NewversionInfo.m_MD5;
						if (mD5HashFromFile == mD)
						{
							return;
						}
						try
						{
							File.Delete(fileName);
						}
						catch
						{
						}
						flag = true;
					}
					else
					{
						flag = true;
					}
				}
				else
				{
					flag = true;
				}
				if (flag)
				{
					downupdatetask();
				}
			}
		}

		public static void downupdatetask()
		{
			m_Mutexdownupdate.WaitOne();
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

		public static bool Isnewproexist()
		{
			bool result = false;
			try
			{
				string fileName = Application.StartupPath + "\\update\\new.exe";
				m_Mutexdownupdate.WaitOne();
				bool flag = isdowning;
				m_Mutexdownupdate.ReleaseMutex();
				if (File.Exists(fileName) && !flag)
				{
					string mD5HashFromFile = GetMD5HashFromFile(fileName);
					string mD = DataInfoManager.m_NewversionInfo.m_MD5;
					if (mD5HashFromFile == mD)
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
