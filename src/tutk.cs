/*
 * Starts and tracks copies of hikt\hikt.exe. Each copy is given a UID, two port numbers, a flag
 * and the name of a shared memory map. The check copy's map "tutkCheckMap" is opened after a short
 * wait; TutkCheckAlive reads a status word from it, and TutkCheckClose writes a value into it.
 * StartTutk first kills every process named hikt, then starts the HTTPS and HTTP copies with
 * one-second pauses. A null Process field means that copy is not recorded as running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
namespace SoldeMex
{
	internal class tutk
	{
		private static Process m_progTutkHTTPS = null;

		private static Process m_progTutkHTTP = null;

		private static Process m_progTutkCheck = null;

		private static string m_strProgPath = System.Windows.Forms.Application.StartupPath + "\\hikt\\hikt.exe";

		private static MemoryMappedViewAccessor viewAccessor = null;

		public static void StartTutkCheck(string strUID)
		{
			if (tutk.m_progTutkCheck == null)
			{
				if (File.Exists(tutk.m_strProgPath) && !string.IsNullOrEmpty(strUID))
				{
					tutk.m_progTutkCheck = new Process();
					tutk.m_progTutkCheck.StartInfo.FileName = tutk.m_strProgPath;
					tutk.m_progTutkCheck.StartInfo.Arguments = strUID + " 98999 80 0 tutkCheckMap";
					tutk.m_progTutkCheck.StartInfo.CreateNoWindow = true;
					tutk.m_progTutkCheck.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					tutk.m_progTutkCheck.Start();
				}
				// The pause gives the child time to create the map and runs even if no process was
				// started. If the map does not exist yet, OpenExisting throws and viewAccessor
				// stays null, so TutkCheckAlive returns false.
				Thread.Sleep(500);
				try
				{
					using (MemoryMappedFile memoryMappedFile = MemoryMappedFile.OpenExisting("tutkCheckMap"))
					{
						tutk.viewAccessor = memoryMappedFile.CreateViewAccessor(0L, 140L);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		public static bool TutkCheckAlive()
		{
			bool result = false;
			if (tutk.viewAccessor != null)
			{
				try
				{
					// Reads the Int32 at byte offset 4. Only 2 or 3 count as alive; any other
					// value or a read failure gives false.
					int num = tutk.viewAccessor.ReadInt32(4L);
					if (num == 2 || num == 3)
					{
						result = true;
					}
				}
				catch (Exception)
				{
				}
			}
			return result;
		}

		public static void TutkCheckClose()
		{
			if (tutk.m_progTutkCheck != null)
			{
				if (tutk.viewAccessor != null)
				{
					try
					{
						// Writes the Int32 value 1 at offset 0. The field is then cleared without
						// waiting, so TutkCheckHasExisted returns true from here on.
						tutk.viewAccessor.Write(0L, 1);
					}
					catch (Exception)
					{
					}
				}
				tutk.m_progTutkCheck = null;
			}
		}

		/// <summary>
		/// Returns true when no check process is recorded.
		/// </summary>
		public static bool TutkCheckHasExisted()
		{
			if (tutk.m_progTutkCheck == null)
			{
				return true;
			}
			return tutk.m_progTutkCheck.HasExited;
		}

		public static void StartTutk(string strUID)
		{
			RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####tutk的uuid" + strUID, false, "business");
			// Kills every process named hikt, including one started by StartTutkCheck, and clears
			// both fields so the blocks below start new copies.
			tutk.CheckTutkIsAlive();
			if (tutk.m_progTutkHTTPS == null && File.Exists(tutk.m_strProgPath) && !string.IsNullOrEmpty(strUID))
			{
				tutk.m_progTutkHTTPS = new Process();
				tutk.m_progTutkHTTPS.StartInfo.FileName = tutk.m_strProgPath;
				tutk.m_progTutkHTTPS.StartInfo.Arguments = strUID + " 20444 20443 0 tutkHttpsMap";
				tutk.m_progTutkHTTPS.StartInfo.CreateNoWindow = true;
				tutk.m_progTutkHTTPS.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				if (!tutk.m_progTutkHTTPS.Start())
				{
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "https tutk启动失败", false, "business");
				}
			}
			// The pauses run whether or not a process was started.
			Thread.Sleep(1000);
			if (tutk.m_progTutkHTTP == null && File.Exists(tutk.m_strProgPath) && !string.IsNullOrEmpty(strUID))
			{
				tutk.m_progTutkHTTP = new Process();
				tutk.m_progTutkHTTP.StartInfo.FileName = tutk.m_strProgPath;
				tutk.m_progTutkHTTP.StartInfo.Arguments = strUID + " 18080 80 0 tutkHttpMap";
				tutk.m_progTutkHTTP.StartInfo.CreateNoWindow = true;
				tutk.m_progTutkHTTP.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				if (!tutk.m_progTutkHTTP.Start())
				{
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "http tutk启动失败", false, "business");
				}
			}
			Thread.Sleep(1000);
		}

		public static void StopTutk()
		{
			try
			{
				// A field is cleared only when its process was still running. An exited process
				// stays recorded until CheckTutkIsAlive resets the field.
				if (tutk.m_progTutkHTTPS != null)
				{
					if (!tutk.m_progTutkHTTPS.HasExited)
					{
						tutk.m_progTutkHTTPS.Kill();
						tutk.m_progTutkHTTPS = null;
					}
				}
				if (tutk.m_progTutkHTTP != null)
				{
					if (!tutk.m_progTutkHTTP.HasExited)
					{
						tutk.m_progTutkHTTP.Kill();
						tutk.m_progTutkHTTP = null;
					}
				}
			}
			catch (Exception e)
			{
				RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
			}
		}

		public static void CheckTutkIsAlive()
		{
			try
			{
				Process[] processes = Process.GetProcesses();
				Process[] array = processes;
				foreach (Process process in array)
				{
					if (process.ProcessName.Equals("hikt", StringComparison.CurrentCultureIgnoreCase))
					{
						process.Kill();
						// Waits up to 3 seconds per process. An exception stops the loop, but both
						// fields are still reset below.
						process.WaitForExit(3000);
					}
				}
			}
			catch (Exception)
			{
			}
			tutk.m_progTutkHTTPS = null;
			tutk.m_progTutkHTTP = null;
		}
	}
}
