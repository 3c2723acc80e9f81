/*
 * Holds process-wide static state shared by the rest of the program: device identity fields, a
 * library path and its handles, fixed report byte buffers, paired RAM values per chip name, delay
 * and repeat limits, and status messages for the user. There are no methods, so values come only
 * from the static initializers here or from code outside the class. Fields without an initializer
 * start at their defaults (null, zero or false) until something assigns them. Every field is
 * static, so a change made by one caller is seen by all others.
 */
using System;

namespace MainPage
{
	internal class Define
	{
		private static bool result;

		internal static int VID;

		internal static int PID;

		internal static int SN;

		internal static string ProgramMessage;

		internal static string filePath;

		internal static string[] str;

		internal static string[] FeatureArr;

		internal static int eepromlength;

		internal static string FlashCommand;

		internal static string LEDReset;

		internal static string UpFirmware;

		internal static string ChipName;

		internal static string Filesize;

		/// <summary>
		/// Sized to 127 bytes, the same count held in length.
		/// </summary>
		private static byte[] Pstr = new byte[127];

		internal static byte[] filebtemp;

		/// <summary>
		/// default gives a zero-filled struct, so comparisons against it see zeros until a real
		/// device's attributes are stored.
		/// </summary>
		internal static WinAPI.HIDD_ATTRIBUTES CompareDevice = default(WinAPI.HIDD_ATTRIBUTES);

		private static string ShowPStr = "";

		/// <summary>
		/// Built once, when the class is initialized, from the current user's Templates folder; a
		/// later change to that folder doesn't update this path.
		/// </summary>
		internal static string ISPDLL = Environment.GetFolderPath(Environment.SpecialFolder.Templates) + "\\SnxHidLib.DLL";

		/// <summary>
		/// IntPtr.Zero marks that no handle has been obtained yet, so callers can test against it
		/// before using either handle.
		/// </summary>
		internal static IntPtr GetDLLProHandle = IntPtr.Zero;

		internal static IntPtr DLLHandle = IntPtr.Zero;

		private static uint length = 127U;

		private static int ncount = 0;

		private static int pcount = 0;

		/// <summary>
		/// Both start at 0; the private pairs below hold a high and a low value per chip name for
		/// assigning to these.
		/// </summary>
		internal static int RAMHiByte = 0;

		internal static int RAMLowByte = 0;

		/// <summary>
		/// The -1 pair is distinct from every chip pair and from the 0 start value.
		/// </summary>
		private static int NoneRAMHiByte = -1;

		private static int NoneRAMLowByte = -1;

		private static int GM07SRAMHiByte = 8191;

		private static int GM07SRAMLowByte = 4815;

		private static int GM12SRAMHiByte = 8136;

		private static int GM12SRAMLowByte = 4860;

		private static int GM15SRAMHiByte = 16126;

		private static int GM15SRAMLowByte = 13056;

		private static int ScriptLength = 1;

		internal static int CommandDelay = 0;

		internal static int CreateCount = 0;

		internal static int MainVersion = 0;

		internal static byte ReportID;

		internal static int FlashLEDTIMES = 0;

		internal static int ProgressValue = 0;

		internal static int EvvezoUpdateStatus = 0;

		/// <summary>
		/// Five zero bytes, the same length as try2.
		/// </summary>
		internal static byte[] Try = new byte[5];

		internal static byte[] try2 = new byte[]
		{
			9,
			0,
			0,
			0,
			0
		};

		internal static byte[] RUpdateStatusZero = new byte[]
		{
			27,
			0,
			0,
			0,
			8,
			172,
			50,
			16,
			3,
			203,
			0,
			1
		};

		internal static byte[] RUpdateStatusOne = new byte[]
		{
			27,
			1,
			0,
			0,
			0,
			0,
			0,
			0,
			8,
			172,
			34,
			136
		};

		/// <summary>
		/// Three 1026-byte buffers, zero-filled until code outside this class writes into them.
		/// </summary>
		internal static byte[] RUpdateStatusTwo = new byte[1026];

		internal static byte[] RUpdateStatusThree = new byte[1026];

		internal static byte[] RUpdateStatusFour = new byte[1026];

		private static bool Result;

		internal static bool PlugDevice = false;

		private static bool FeatureorInput = true;

		internal static byte[] ReloadRRPEOM = new byte[]
		{
			1,
			9,
			0,
			0,
			0,
			0,
			0,
			9
		};

		/// <summary>
		/// The maximum delay 12700 equals MRepeatMax times MDelayBase: 254 × 50 = 12700.
		/// </summary>
		internal static int MDelayMax = 12700;

		internal static int MRepeatMax = 254;

		internal static int MDelayBase = 50;

		/// <summary>
		/// The strings from here to the end are fixed user-facing messages.
		/// </summary>
		internal static string DeviceError = "DeviceError!!";

		internal static string NoDevice = "Device Can not Ready!!please wait!!";

		internal static string MutiDevice = "Muti Device!!Please remove other Device.";

		internal static string connect = "Device connect!!";

		internal static string Restoring = "Restoring。。。";

		internal static string RestoreSuccess = "Restore Success!!";

		internal static string BootLoader = "Device is into Boot Loader Mode!!";

		internal static string SelectMouse = "Selected the ZEPHYR MOUSE II";

		internal static string SelectMouseII = "Selected the ZEPHYR MOUSE";

		internal static string remove = "Device was removed!!";

		internal static string notsupport = "Device do not support!!";

		internal static string autoplug = "Device will auto plug,please wait!!";

		internal static string Replug = "Please plug and re updated mouse firmware!! ";

		internal static string needupdate = "Device need update firmware!!";

		internal static string notneedupdate = "Device not need update firmware!!";

		internal static string Updating = "Firmware updating,do not operate your computer!!";

		internal static string BasicMouse = "QUASATIA GAMING MOUSE";

		internal static string burning = "Restoring to default...";

		internal static string burnOK = "Restore sucesses!!";

		internal static string burnfail = "Restore fail,please reset to default!!";

		internal static string needreset = "Device need set to default!!";

		internal static string updatefail = "Firmware update fail,please plug and re updated mouse firmware!!";

		internal static string updatesuccese = "Firmware update success!!,please plug mouse!!";

		/// <summary>
		/// Ends with a colon and space, so it reads as a prefix for more text.
		/// </summary>
		internal static string NoISPDLL = "ISP library is missing: ";
	}
}
