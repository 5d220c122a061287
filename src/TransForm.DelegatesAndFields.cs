/*
 * Holds the form's shared static state: a Cdecl callback signature for native code, loading and
 * play progress counters, flags, the video name and a mutex. It also holds a native player handle
 * that is created once, when the type is first initialized.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
namespace SoldeMex
{
	public partial class TransForm : DSkin.Forms.DSkinForm
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void CallbackDelegate(System.IntPtr arg, int state);

		public static int loadingProgress = 0;

		public static int playProgress = 0;

		public static string videoname = "";

		public static System.IntPtr playhand = xmp_player_create();

		public static bool isStartOpen = false;

		public static bool isCantPlay = false;

		private static System.Threading.Mutex m_Mutexddispear = new System.Threading.Mutex();

		/// <summary>
		/// Keeping this delegate in a static field keeps it reachable for the life of the
		/// application domain.
		/// </summary>
		public static CallbackDelegate myDelegate = new CallbackDelegate(CallbackFunc);

		public delegate void InitMainUI();

		public delegate void MessengerDelegate(object o);

		public enum MouseDirection
		{
			Herizontal,
			Vertical,
			Declining,
			None,
			Left,
			Top
		}

	}
}
