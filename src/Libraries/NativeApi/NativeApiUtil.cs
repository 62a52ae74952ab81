using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Got.Libraries.NativeApi
{
	// ********************************************************************
	public static class NativeApiUtil
	{
		public const int WM_COMMAND = 0x111;
		public const int WM_SYSCOMMAND = 0x112;
		public const int SW_NORMAL = 1;
		public const int SW_MAXIMIZE = 3;
		public const int SW_SHOWMAXIMIZED = 3;
		public const int SW_SHOWNOACTIVATE = 4;
		public const int SW_MINIMIZED = 6;
		public const int SW_RESTORE = 9;
		public const int SC_RESTORE = 0xF120;
		public const int SC_CLOSE = 0xF060;
		public const int SC_MAXIMIZE = 0xF030;
		public const int SC_MINIMIZE = 0xF020;
		public const int GWL_STYLE = -16;
		public const int GWL_EXSTYLE = -20;
		public const int FLASHW_STOP = 0;
		public const int FLASHW_CAPTION = 1;
		public const int FLASHW_TRAY = 2;
		public const int FLASHW_ALL = (FLASHW_CAPTION | FLASHW_TRAY);
		public const int FLASHW_TIMER = 4;
		public const int FLASHW_TIMERNOFG = 12;
		public const int WM_MOUSEMOVE = 0x200;
		public const int WM_LBUTTONDOWN = 0x201;
		public const int WM_LBUTTONUP = 0x202;
		public const int WM_LBUTTONDBLCLK = 0x203;
		public const int WM_RBUTTONDOWN = 0x204;
		public const int WM_RBUTTONUP = 0x205;
		public const int WM_RBUTTONDBLCLK = 0x206;
		public const int WM_MBUTTONDOWN = 0x207;
		public const int WM_MBUTTONUP = 0x208;
		public const int WM_MBUTTONDBLCLK = 0x209;
		public const int WM_MOUSEWHEEL = 0x20A;
		public const int WM_QUERYENDSESSION = 0x11;
		public const int LMEM_ZEROINIT = 0x40;
        public const int WM_HOTKEY = 0x0312;
        public const int WM_KEYDOWN = 0x0100;
        public const int HKM_ALT = 1;
        public const int HKM_CONTROL = 2;
        public const int HKM_SHIFT = 4;
        public const int HKM_WIN = 8;
        /// <summary>
        /// coredll.dll exists only on Windows CE, so these imports fail with a DllNotFoundException
        /// when called on desktop Windows.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern IntPtr LocalAlloc(int flags, int byteCount);
        [DllImport("coredll.dll")]
        public static extern IntPtr LocalFree(IntPtr hMem);
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        public static extern bool RegisterHotkey(IntPtr win, int id, int modifiers, int vkc);
        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        public static extern bool UnregisterHotkey(IntPtr win, int id);


		// ******************************************************************
		public static IntPtr AllocNativeMem( int byteCount )
		{
			// LMEM_ZEROINIT returns zero-filled memory; a zero handle means the allocation failed.
			IntPtr hMem = LocalAlloc( NativeApiUtil.LMEM_ZEROINIT, byteCount );
			if( hMem == IntPtr.Zero )
			{
				throw new OutOfMemoryException();
			}
			return hMem;
		}
		
		
		// ******************************************************************
		public static void FreeNativeMem( IntPtr hMem )
		{
			// LocalFree returns null on success and the handle itself on failure.
			if( LocalFree( hMem ) != IntPtr.Zero )
			{
				throw new InvalidOperationException();
			}
		}


		// ******************************************************************
		[DllImport("coredll.dll")]
		private static extern bool SetSystemTime( ref SystemTime time );
		
		
		// ******************************************************************
		public static void SetSystemTime( DateTime dateTime )
		{
			// MinValue and MaxValue act as "no time" and are never set.
			if( dateTime <= DateTime.MinValue || dateTime >= DateTime.MaxValue )
			{
				return;
			}

			SystemTime systemTime = new SystemTime();
			// Fields are copied as given, so whether the value is treated as UTC depends on the
			// native SetSystemTime; wDayOfWeek is left at 0.
			systemTime.wYear   = (short)dateTime.Year;
			systemTime.wMonth  = (short)dateTime.Month;
			systemTime.wDay    = (short)dateTime.Day;
			systemTime.wHour   = (short)dateTime.Hour;
			systemTime.wMinute = (short)dateTime.Minute;
			systemTime.wSecond = (short)dateTime.Second;
			systemTime.wMilliseconds = (short)dateTime.Millisecond;
			SetSystemTime( ref systemTime );
		}



        [DllImport("user32.dll")]
        public extern static IntPtr GetLastActivePopup( IntPtr win );


        /// <summary>
		/// Parameter for the SetSystemTime function.
		/// </summary>
		public struct SystemTime
		{
			public short wYear;
			public short wMonth;
			public short wDayOfWeek;
			public short wDay;
			public short wHour;
			public short wMinute;
			public short wSecond;
			public short wMilliseconds;
		}
		
		
		/// <summary>
		/// Platform dependent. PocketPC 6.0
		/// </summary>
		public enum PowerState
		{
			PWRUNSPECIFIED              = -1,
			FULL                        = 0,
			LOW                         = 1,
			STANDBY                     = 2,
			SLEEP                       = 3,
			OFF                         = 4,
			PWRMAX                      = 5,
		}
		
		
		/// <summary>
		/// Specifies the message to send to all power handlers. 
		/// Possible values include the following.
		/// </summary>
		public enum PpnMessage
		{
			/// <summary>
			/// ask machines to reevaluate their system power requirements and report if they need more power than the current system power state supports.
			/// </summary>
			PPN_REEVALUATESTATE       = 1,
			/// <summary>
			/// inform machines that dwData state is entered
			/// </summary>
			PPN_POWERCHANGE           = 2,
			/// <summary>
			/// suspend key has been pressed
			/// </summary>
			PPN_SUSPENDKEYPRESSED     = 4,
			/// <summary>
			/// suspend key has been released
			/// </summary>
			PPN_SUSPENDKEYRELEASED    = 5,
			PPN_APPBUTTONPRESSED	   = 6,
			PPN_POWERBUTTONPRESSED	= PPN_SUSPENDKEYPRESSED,
			PPN_UNATTENDEDMODE        = 3,
			/// <summary>
			/// Begins range device drivers can define to send their own messages. You should not use a value below PPN_OEMBASE in your driver.
			/// </summary>
			PPN_OEMBASE               = 0x00010000
		}

		/// <summary>
		/// cbSize must be set to the struct size before calling FlashWindowEx.
		/// </summary>
		public struct FLASHWINFO
		{
			public int cbSize;
			public IntPtr hwnd;
			public int dwFlags;
			public int uCount;
			public int dwTimeout;
		}
		
		public struct POINT
		{
			public int x;
			public int y;
		}
		
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
		
		/// <summary>
		/// length must be set to the struct size before GetWindowPlacement or SetWindowPlacement.
		/// </summary>
		public struct WINDOWPLACEMENT
		{
			public int length;
			public int flags;
			public int showCmd;
			public POINT ptMinPosition;
			public POINT ptMaxPosition;
			public RECT rcNormalPosition;
		}
		
		
		/// <summary>
		/// Returning zero stops the enumeration; the delegate must stay referenced for the whole
		/// native call.
		/// </summary>
		public delegate int EnumWindowsProc( IntPtr win, int lParam );
		
		
		
		[DllImport("user32.dll")]
		public extern static int EnumWindows( EnumWindowsProc lpEnumFunc, int lParam );
		
		
		
		[DllImport("user32.dll")]
		public extern static int EnumChildWindows( IntPtr parentWin, EnumWindowsProc lpEnumFunc, int lParam );
		
		
		[DllImport("user32.dll")]
		public extern static bool GetWindowPlacement( IntPtr win, ref WINDOWPLACEMENT placement );
		
		
		[DllImport("user32.dll")]
		public extern static bool SetWindowPlacement( IntPtr win, ref WINDOWPLACEMENT placement );
		
		
		
		[DllImport("coredll.dll")]
		#pragma warning disable
		public static extern IntPtr SetPowerRequirement( string pvDevice, PowerState deviceState, int deviceFlags, IntPtr pvSystemState, int stateFlags );
		#pragma warning restore
		
		
		/// <summary>
		/// hPowerReq identifies the power policy request to release. hPowerReq is a handle to a power policy request that was made earlier with the SetPowerRequirement function.
		/// </summary>
		/// <param name="hPowerReq"></param>
		/// <returns></returns>
		[DllImport("coredll.Dll")]
		public static extern int ReleasePowerRequirement( IntPtr hPowerReq );
		
		
		/// <summary>
		/// Platform dependent. PocketPC 6.0 emulator
		/// power.h:#define POWER_NAME 1
		/// </summary>
		public const int POWER_NAME = 1;

		
		public const int POWER_FORCE = 0x00001000;

		
		private const int POWER_STATE_ON          = 0x00010000;
		
		
		private const int POWER_STATE_OFF         = 0x00020000;
		
		
		private const int POWER_STATE_CRITICAL    = 0x00040000;

		
		private const int POWER_STATE_BOOT        = 0x00080000;
		
		
		private const int POWER_STATE_IDLE        = 0x00100000;
		
		
		private const int POWER_STATE_SUSPEND     = 0x00200000;
		
		
		private const int POWER_STATE_UNATTENDED  = 0x00400000;

		
		private const int POWER_STATE_RESET       = 0x00800000;
		
		
		private const int POWER_STATE_USERIDLE    = 0x01000000;
		
		
		private const int POWER_STATE_BACKLIGHTON = 0x02000000;

				
		private const int POWER_STATE_PASSWORD    = 0x10000000;
		
		
		[DllImport("coredll.dll")]
		#pragma warning disable
		public static extern int SetSystemPowerState( string psState, int stateFlags, int options );
		#pragma warning restore
		
		
		[DllImport("coredll.dll")]
		private static extern int GetSystemPowerState( StringBuilder stateName, int nameBufferSize, out int flags );


		[DllImport("coredll.dll")]
		public static extern void SystemIdleTimerReset();
		
		
		
		/// <summary>
		/// Returns the state of the display backlight.
		/// If the display is off, the ulFlags parameter returns POWER_STATE_OFF | POWER_STATE_BACKLIGHTOFF.
		/// If the display is on, the ulFlags parameter returns POWER_STATE_ON | POWER_STATE_BACKLIGHTON.
		/// </summary>
		/// <returns></returns>
		public static bool IsDisplayOn()
		{
			// This count is passed as the buffer size in characters; a non-zero result is treated
			// as failure.
			int count = 50;
			StringBuilder sysPowerStateBuffer = new StringBuilder( count );
			int dwFlags;
			int rlt = GetSystemPowerState( sysPowerStateBuffer, count, out dwFlags );
			if( rlt != 0 )
			{
				// If the state can't be read, the display is assumed to be on.
				return true;
			}
			// Both the on bit and the backlight bit must be set.
			if( ( dwFlags & POWER_STATE_ON ) == POWER_STATE_ON && ( dwFlags & POWER_STATE_BACKLIGHTON ) == POWER_STATE_BACKLIGHTON )
			{
				return true;
			}
			return false;
		}

		
		[DllImport("coredll.dll")]
		public static extern bool PowerPolicyNotify( PpnMessage dwMessage, int dwData );
		
		
		public static IntPtr SetGpsPowerRequirement()
		{
			// Register a power policy requirement.
			return SetPowerRequirement( "gpd0:", PowerState.FULL, POWER_NAME | POWER_FORCE, IntPtr.Zero, 0 );
		}
		
		
		public static void ReleaseGpsPowerRequirement( IntPtr hPowerReq )
		{
			// The result of the release is ignored.
			ReleasePowerRequirement( hPowerReq );
		}
		
		
		[DllImport("user32.dll")]
		public static extern int GetAsyncKeyState( int keyState );
		
		
		public static bool IsKeyPressed( int key )
		{
			// The high bit of the result means the key is down at the moment of the call.
			return ( ( GetAsyncKeyState( key ) & 0x8000 ) != 0 );
		}
		
		
		public static bool IsControlKeyPressed()
		{
			return IsKeyPressed( (int)System.Windows.Forms.Keys.ControlKey );
		}
		
		
		public static bool IsShiftKeyPressed()
		{
			return IsKeyPressed( (int)System.Windows.Forms.Keys.ShiftKey );
		}


		[DllImport("kernel32.dll")]
		public extern static int GetLastError();
		
		
		[DllImport("user32.dll")]
		public extern static int SendMessage( IntPtr pWin, int msg, int wParam, int lParam );


		// CopyMemory is a header macro; kernel32 exports the function as RtlMoveMemory.
		[DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
		public static extern void CopyMemory( IntPtr dest, IntPtr source, int len );


		[DllImport("user32.dll")]
		#pragma warning disable
		public extern static IntPtr FindWindow( string className, string windowName );
		#pragma warning restore
		
		
		[DllImport("user32.dll")]
		public extern static bool AttachThreadInput( int pIdAttach, int pIdAttachTo, bool pAttach );
		
		
		[DllImport("kernel32.dll")]
		public extern static int GetCurrentThreadId();


		[DllImport("user32.dll")]
		public extern static IntPtr GetDesktopWindow();


		/// <summary>
		/// This interface hosts GPS API related functions allowing hosting a GPS port or creating a communication channel with it.
		/// </summary>
		/// <param name="hNewLocationData"></param>
		/// <param name="hDeviceStateChange"></param>
		/// <param name="szDeviceName"></param>
		/// <param name="dwFlags"></param>
		/// <returns></returns>
		[DllImport("gpsapi.dll")]
		public static extern IntPtr GPSOpenDevice( IntPtr hNewLocationData, IntPtr hDeviceStateChange, string szDeviceName, int dwFlags );


		/// <summary>
		/// This interface hosts GPS API related functions allowing hosting a GPS connection or geting information about the GPS device status.
		/// </summary>
		/// <param name="hGPSDevice"></param>
		/// <param name="pGPSPosition"></param>
		/// <param name="dwMaximumAge"></param>
		/// <param name="dwFlags"></param>
		/// <returns></returns>
		[DllImport("gpsapi.dll")]
		public static extern int GPSGetPosition( IntPtr hGPSDevice, IntPtr pGPSPosition, int dwMaximumAge, int dwFlags );


		/// <summary>
		/// This interface hosts GPS API related functions allowing hosting a GPS connection or geting information about the GPS device status.
		/// </summary>
		/// <param name="pGPSDevice"></param>
		/// <returns></returns>
		[DllImport("gpsapi.dll")]
		public static extern int GPSGetDeviceState( IntPtr pGPSDevice );


		/// <summary>
		/// This interface hosts GPS API related functions allowing hosting a GPS port or creating a communication channel with it.
		/// </summary>
		/// <param name="hGPSDevice"></param>
		/// <returns></returns>
		[DllImport("gpsapi.dll")]
		public static extern int GPSCloseDevice( IntPtr hGPSDevice );


		[DllImport("user32.dll")]
		public extern static int GetForegroundWindow();


		[DllImport("user32.dll")]
		public extern static bool SetForegroundWindow( IntPtr win );


		[DllImport("user32.dll")]
		public extern static int SetFocus( IntPtr win );


		[DllImport("user32.dll")]
		public extern static bool ShowWindow( IntPtr win, int cmdShow );


		[DllImport("user32.dll")]
		public extern static int IsWindowVisible( IntPtr win );


		[DllImport("user32.dll")]
		public extern static int GetWindowText( IntPtr win, StringBuilder lpString, int cch );


		[DllImport("user32.dll")]
		public extern static int GetWindowTextLength( IntPtr win );


		[DllImport("user32.dll")]
		public extern static int BringWindowToTop( IntPtr win );


		[DllImport("user32.dll")]
		public extern static bool IsWindowEnabled( IntPtr hWnd );


		[DllImport("user32.dll")]
		public extern static bool IsIconic( IntPtr win );


		[DllImport("user32.dll")]
		public extern static int IsZoomed( IntPtr win );


		[DllImport("user32.dll")]
		public extern static int GetClassName( IntPtr win, StringBuilder lpClassName, int nMaxCount );


		[DllImport("user32.dll")]
		public extern static int FlashWindowEx( ref FLASHWINFO sInfo );


		[DllImport("user32.dll")]
		public extern static int GetWindowRect( IntPtr win, ref RECT lpRect );


		[DllImport("user32.dll")]
		public extern static int GetWindowLong( IntPtr win, int nIndex );


		[DllImport("user32.dll")]
		public extern static int GetWindowThreadProcessId( IntPtr pWin, ref int pProcessId );
	}
}
