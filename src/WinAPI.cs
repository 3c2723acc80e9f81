/*
 * Declares the Win32 functions and native structure layouts the program calls through platform
 * invoke: module loading, input and timing queries, window messages, system parameters, setupapi
 * enumeration, and HID calls. A HID device is reached through HidD_GetHidGuid,
 * SetupDiGetClassDevs, SetupDiEnumDeviceInterfaces and SetupDiGetDeviceInterfaceDetail, which
 * yield a path for CreateFile. HidD_GetAttributes, HidD_GetPreparsedData and HidP_GetCaps then
 * give IDs and report lengths for reads and writes. Cleanup is HidD_FreePreparsedData, CloseHandle
 * and SetupDiDestroyDeviceInfoList. The structures mirror native memory, so field order and sizes
 * must stay as they are.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace MainPage {
    class WinAPI {
        /// <summary>
        /// Fills p with the cursor position in screen coordinates; Point's two int fields match the
        /// native POINT layout.
        /// </summary>
        [DllImport("User32")]
        internal static extern bool GetCursorPos(out Point p);

        /// <summary>
        /// 获取动态链接库中的某个函数在内存中的地址
        /// </summary>
        /// <param name="handle">动态链接库的句柄</param>
        /// <param name="funcname">函数名</param>
        [DllImport("Kernel32")]
        public static extern IntPtr GetProcAddress(IntPtr handle, string funcname);
        /// <summary>
        /// 加载某个动态链接库到内存中，并且返回它的句柄
        /// </summary>
        /// <param name="filename">动态链接库的文件名</param>
        /// <returns>句柄</returns>
        [DllImport("Kernel32")]
        public static extern IntPtr LoadLibrary(string filename);
        /// <summary>
        /// 从当前进程的内存空间中释放掉指定的动态链接库
        /// </summary>
        /// <param name="handle">动态链接库的句柄</param>
        [DllImport("Kernel32")]
        public static extern IntPtr FreeLibrary(IntPtr handle);
        /// <summary>
        /// Returns a LANGID whose low 10 bits are the primary language and whose upper 6 bits are
        /// the sublanguage. For example, 0x0409 splits into 0x0409 &amp; 0x3FF = 0x09 and 0x0409
        /// &gt;&gt; 10 = 1.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern UInt16 GetUserDefaultUILanguage();
        [DllImport("kernel32.dll")]
        internal static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);
        /// <summary>
        /// As a class, an instance is passed to native code as a pointer to its fields. cbSize is
        /// set at construction because setupapi rejects a size it does not expect. Marshal.SizeOf
        /// follows the process bitness: 4+16+4+4 = 28 bytes in a 32-bit process, and 32 in a 64-bit
        /// one, where the IntPtr is aligned to 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class SP_DEVINFO_DATA {
            internal int cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
            internal Guid classGuid = System.Guid.Empty;
            internal int devInst = 0;
            internal IntPtr reserved = IntPtr.Zero;
        }


        /// <summary>
        /// Passing (IntPtr)(-1) as both min and max asks Windows to trim the working set as far as
        /// it can; the pages come back on demand.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr procHandle,
          IntPtr min, IntPtr max);

        /// <summary>
        /// Holds only the three header fields that begin every DEV_BROADCAST structure. That is
        /// enough to read the device type from a WM_DEVICECHANGE lParam and tell volume (2),
        /// interface (5) and handle (6) notifications apart before marshaling the full structure.
        /// </summary>
        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        internal class DEV_BROADCAST_DEVICEINTERFACE {
            internal int dbcc_size;
            internal int dbcc_devicetype;
            internal int dbcc_reserved;
        }

        /// <summary>
        /// dbch_handle is the file handle that was registered and dbch_hdevnotify is the
        /// registration it arrived through, which lets a handler match the message to an open
        /// device.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DEV_BROADCAST_HANDLE {
            internal int dbch_size;
            internal int dbch_devicetype;
            internal int dbch_reserved;
            internal IntPtr dbch_handle;
            internal IntPtr dbch_hdevnotify;
            internal Guid dbch_eventguid;
            internal Int32 dbch_nameoffset;
            internal byte dbch_data;
            internal byte dbch_data1;
        }
        [DllImport("User32.dll")]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        internal static extern int SendMessage(
         IntPtr hwnd, // 传送消息的窗口的句柄
         int wMsg,    // 定义传送什么消息
         int wParam,  // 指定附加的消息特定信息，不同的消息这个参数代表的意思不同
         IntPtr lParam  // 指定附加的消息特定信息。
         );
        [DllImport("User32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern void SetFocus(IntPtr hWnd);

        /// <summary>
        /// CharSet.Auto binds this overload to the wide entry point, so the detail buffer holds a
        /// UTF-16 path. The overloads that take DeviceInterfaceData have no CharSet, so they bind
        /// the ANSI entry point and return a single-byte path.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool SetupDiGetDeviceInterfaceDetail(
                IntPtr deviceInfoSet,
                ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData,
                IntPtr deviceInterfaceDetailData,
                int deviceInterfaceDetailDataSize,
                ref int requiredSize,
                SP_DEVINFO_DATA deviceInfoData);

        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern bool HidD_GetHidGuid(out System.Guid HID_GUID);

        /// <summary>
        /// With lpOverlapped set to IntPtr.Zero on a handle opened without FILE_FLAG_OVERLAPPED,
        /// the call blocks until it finishes. For a HID device the buffer is one whole output
        /// report: its length is OutputReportByteLength from HidCaps, and byte 0 is the report ID,
        /// or 0 when the device uses none.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern bool WriteFile(IntPtr fFile, Byte[] lpBuffer,
            UInt32 nNumberOfBytesToWrite, ref UInt32 lpNumberOfBytesWritten, IntPtr lpOverlapped);

        /// <summary>
        /// Returns one input report of InputReportByteLength bytes with the report ID in byte 0;
        /// without overlapped I/O it waits until the device sends a report.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true)]
        internal static extern bool ReadFile(IntPtr hFile, Byte[] lpBuffer,
           UInt32 nNumberOfBytesToRead, ref UInt32 lpNumberOfBytesRead,
           IntPtr lpOverlapped);


        /// <summary>
        /// This call, HidD_SetOutputReport, HidD_GetFeature and HidD_SetFeature all follow the same
        /// buffer rule: byte 0 is the report ID and the length is the matching report size from
        /// HidCaps. For example, a FeatureReportByteLength of 9 means the ID plus 8 data bytes.
        /// </summary>
        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_GetInputReport(IntPtr HidDeviceObject, [Out] Byte[] lpBuffer, UInt32 nNumberOfBytesToWrite);

        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_SetOutputReport(IntPtr HidDeviceObject, Byte[] lpBuffer, UInt32 nNumberOfBytesToWrite);


        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_GetFeature(IntPtr HidDeviceObject, [Out] Byte[] ReportBuffer, UInt32 ReportBufferLength);

        [DllImport("hid.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_SetFeature(IntPtr fFile, Byte[] lpBuffer, UInt32 nNumberOfBytesToWrite);

        /// <summary>
        /// The string calls write UTF-16 text into the byte buffer whatever the CharSet, so decode
        /// it with Encoding.Unicode and cut at the first null character; the length argument counts
        /// bytes.
        /// </summary>
        [DllImport("hid.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_GetProductString(IntPtr fFile, [Out] Byte[] str, UInt32 length);

        [DllImport("hid.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_GetManufacturerString(IntPtr fFile, [Out] Byte[] str, UInt32 length);

        [DllImport("hid.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_GetSerialNumberString(IntPtr fFile, [Out] Byte[] str, UInt32 length);

        [DllImport("hid.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_GetIndexedString(IntPtr fFile, UInt32 StringIndex, [Out] Byte[] str, UInt32 BufferLength);

        /// <summary>
        /// Both overloads return an opaque pointer that must be released with
        /// HidD_FreePreparsedData once HidP_GetCaps and the capability calls are done with it.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidD_GetPreparsedData(IntPtr hObject, ref UIntPtr pPHIDP_PREPARSED_DATA);

        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern void HidD_GetPreparsedData(IntPtr HidDeviceObject, ref IntPtr PreparsedData);

        /// <summary>
        /// VendorID and ProductID come back as numbers; ToString("x4") turns 0x12CF into "12cf",
        /// the text form ShareCode keeps.
        /// </summary>
        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_GetAttributes(IntPtr HidDeviceObject, out HIDD_ATTRIBUTES Attributes);

        /// <summary>
        /// Returns an NTSTATUS whose success value, HIDP_STATUS_SUCCESS, is nonzero, so compare the
        /// result with that value rather than with zero.
        /// </summary>
        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern Int32 HidP_GetCaps(IntPtr PreparsedData, ref HidCaps Capabilities);

        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern Boolean HidD_FreePreparsedData(IntPtr PreparsedData);

        /// <summary>
        /// Failure returns INVALID_HANDLE_VALUE, which is -1, not zero. A valid device information
        /// set must be freed with SetupDiDestroyDeviceInfoList.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern IntPtr SetupDiGetClassDevs(
            ref Guid gClass,
            [MarshalAs(UnmanagedType.LPStr)] String strEnumerator,
            IntPtr hParent,
            UInt32 nFlags
        );

        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern int SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet);

        /// <summary>
        /// Callers step nIndex upward from 0 until the call returns false with ERROR_NO_MORE_ITEMS.
        /// Set oInterfaceData.Size to Marshal.SizeOf of the structure first: 28 in a 32-bit
        /// process, 32 in a 64-bit one.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern Boolean SetupDiEnumDeviceInterfaces(
            IntPtr lpDeviceInfoSet,
            UInt32 nDeviceInfoData,
            ref Guid gClass,
            UInt32 nIndex,
            ref DeviceInterfaceData oInterfaceData
        );

        /// <summary>
        /// Usually called twice: first with a zero buffer and size, which fails but fills
        /// nRequiredSize, then again with a buffer of that size.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern Boolean SetupDiGetDeviceInterfaceDetail(
            IntPtr lpDeviceInfoSet,
            ref DeviceInterfaceData oInterfaceData,
            IntPtr lpDeviceInterfaceDetailData,
            UInt32 nDeviceInterfaceDetailDataSize,
            ref UInt32 nRequiredSize,
            IntPtr lpDeviceInfoData
        );

        /// <summary>
        /// Here the detail is marshaled into DeviceInterfaceDetailData, so
        /// nDeviceInterfaceDetailDataSize is its marshaled size of 4+256 = 260 bytes. Size must
        /// hold the native fixed part for the ANSI entry point: 5 in a 32-bit process, 8 in a
        /// 64-bit one.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern Boolean SetupDiGetDeviceInterfaceDetail(
            IntPtr lpDeviceInfoSet,
            ref DeviceInterfaceData oInterfaceData,
            ref DeviceInterfaceDetailData oDetailData,
            UInt32 nDeviceInterfaceDetailDataSize,
            ref UInt32 nRequiredSize,
            IntPtr lpDeviceInfoData
        );

        /// <summary>
        /// ButtonCapsLength goes in as the array length, usually the matching Number count from
        /// HidCaps, and comes back as the number of entries filled; HidP_GetValueCaps works the
        /// same way.
        /// </summary>
        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        internal static extern Int32 HidP_GetButtonCaps(
            HIDP_REPORT_TYPE ReportType,
            [In, Out] HidP_Button_Caps[] ButtonCaps,
            ref Int32 ButtonCapsLength,
            IntPtr pPHIDP_PREPARSED_DATA
        );

        [DllImport("hid.dll", SetLastError = true)]
        internal static extern Int32 HidP_GetValueCaps(HIDP_REPORT_TYPE ReportType,
            [In, Out] HIDP_VALUE_CAPS[] ValueCaps,
            ref Int32 ValueCapsLength,
            IntPtr pPHIDP_PREPARSED_DATA
        );
        [DllImport("Kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr Handle);


        /// <summary>
        /// With no CharSet this binds CreateFileA and sends the path as ANSI text. Opening a HID
        /// path normally combines read and write access, both share modes and OPEN_EXISTING.
        /// Failure returns -1, not IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr CreateFile(
            [MarshalAs(UnmanagedType.LPStr)]String strName,
            UInt32 nAccess,
            UInt32 nShareMode,
            IntPtr lpSecurity,
            UInt32 nCreationFlags,
            UInt32 nAttributes,
            IntPtr lpTemplate
            );

        /// <summary>
        /// Elapsed seconds are (end - start) / frequency; with a frequency of 10,000,000, a
        /// difference of 25,000 counts is 2.5 milliseconds.
        /// </summary>
        [DllImport("Kernel32.dll")]
        internal static extern bool QueryPerformanceCounter(out Int64 lpPerformanceCount);
        [DllImport("Kernel32.dll")]
        internal static extern bool QueryPerformanceFrequency(out Int64 lpFrequency);
        /// <summary>
        /// The high bit marks a key that is held down, so the Int16 result is negative while the
        /// key is pressed; GetKeyState's low bit instead reports whether a toggle key is on.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern System.Int16 GetAsyncKeyState(System.Windows.Forms.Keys key);
        [DllImport("user32.dll")]
        internal static extern System.Int16 GetKeyState(System.Windows.Forms.Keys key);

        [DllImport("user32.dll")]
        internal static extern bool GetKeyboardState(byte[] Key);

        [DllImport("user32.dll")]
        internal static extern void SetDoubleClickTime(Int32 Speed);

        /// <summary>
        /// The ref overload receives a value, as SPI_GETMOUSESPEED writes into lpvParam; the
        /// by-value overload below passes the value itself, as SPI_SETMOUSESPEED expects.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool SystemParametersInfo(
            Int32 uAction,
            Int32 uParam,
            ref int lpvParam,
            Int32 fuWinIni
        );

        [DllImport("user32.dll")]
        internal static extern bool SystemParametersInfo(
        Int32 uAction,
        Int32 uParam,
        Int32 lpvParam,
        Int32 fuWinIni
        );

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool SetupDiEnumDeviceInterfaces(
            IntPtr hDevInfo,
            IntPtr devInfo,
            ref Guid interfaceClassGuid,
            UInt32 memberIndex,
            ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct DeviceInterfaceData {
            internal int Size;
            internal Guid InterfaceClassGuid;
            internal int Flags;
            internal IntPtr Reserved;
        }
        internal enum HIDP_REPORT_TYPE : int {
            HidP_Input,
            HidP_Output,
            HidP_Feature
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct HIDD_ATTRIBUTES {
            internal int Size;
            internal UInt16 VendorID;
            internal UInt16 ProductID;
            internal UInt16 VersionNumber;
        }
        [StructLayout(LayoutKind.Sequential)]
        internal struct DeviceInterfaceDetailData {
            internal int Size;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            internal string DevicePath;
        }


        /// <summary>
        /// Native HIDP_VALUE_CAPS overlays its single and range forms. When IsRange is zero,
        /// UsageMin and DataIndexMin hold the single values; StringMin and DesignatorMin follow
        /// IsStringRange and IsDesignatorRange the same way.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct HIDP_VALUE_CAPS {
            internal Int16 UsagePage;
            internal byte ReportID;
            internal byte IsAlias;
            internal UInt16 BitField;
            internal UInt16 LinkCollection;
            internal Int16 LinkUsage;
            internal Int16 LinkUsagePage;
            internal byte IsRange;
            internal byte IsStringRange;
            internal byte IsDesignatorRange;
            internal byte IsAbsolute;
            internal byte HasNull;
            internal byte Reserved;
            internal Int16 BitSize;
            internal Int16 ReportCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            internal Int16[] Reserved2;
            internal Int32 UnitsExp;
            internal Int32 Units;
            internal Int32 LogicalMin, LogicalMax;
            internal Int32 PhysicalMin, PhysicalMax;
            internal Int16 UsageMin, UsageMax;
            internal Int16 StringMin, StringMax;
            internal Int16 DesignatorMin, DesignatorMax;
            internal Int16 DataIndexMin, DataIndexMax;
        }

        /// <summary>
        /// The three report lengths include the report ID byte and give the buffer sizes for
        /// ReadFile, WriteFile and the HidD report calls; the Number counts size the capability
        /// arrays.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct HidCaps {
            internal Int16 Usage;
            internal Int16 UsagePage;
            internal Int16 InputReportByteLength;
            internal Int16 OutputReportByteLength;
            internal Int16 FeatureReportByteLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            internal Int16[] Reserved;
            internal Int16 NumberLinkCollectionNodes;
            internal Int16 NumberInputButtonCaps;
            internal Int16 NumberInputValueCaps;
            internal Int16 NumberInputDataIndices;
            internal Int16 NumberOutputButtonCaps;
            internal Int16 NumberOutputValueCaps;
            internal Int16 NumberOutputDataIndices;
            internal Int16 NumberFeatureButtonCaps;
            internal Int16 NumberFeatureValueCaps;
            internal Int16 NumberFeatureDataIndices;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct HidP_Button_Caps {
            internal Int16 UsagePage;
            internal byte ReportID;
            internal byte IsAlias;
            internal UInt16 BitField;
            internal UInt16 LinkCollection;
            internal UInt16 LinkUsage;
            internal UInt16 LinkUsagePage;
            internal byte IsRange;
            internal byte IsStringRange;
            internal byte IsDesignatorRange;
            internal byte IsAbsolute;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            internal int[] Reserved;
            internal Int16 UsageMin, UsageMax;
            internal UInt16 StringMin, StringMax;
            internal UInt16 DesignatorMin, DesignatorMax;
            internal UInt16 DataIndexMin, DataIndexMax;
        }

        /// <summary>
        /// Used only with handles opened with FILE_FLAG_OVERLAPPED. The structure must stay at a
        /// fixed unmanaged address until the operation ends, and EventHandle is signaled when it
        /// completes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct OVERLAPPED {
            internal UIntPtr Internal;
            internal UIntPtr InternalHigh;
            internal UInt32 Offset;
            internal UInt32 OffsetHigh;
            internal IntPtr EventHandle;
        }

        internal struct ProcessEntry32 {
            internal uint dwSize;
            internal uint cntUsage;
            internal uint th32ProcessID;
            internal UIntPtr th32DefaultHeapID;
            internal uint th32ModuleID;
            internal uint cntThreads;
            internal uint th32ParentProcessID;
            internal int pcPriClassBase;
            internal uint dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            internal string szExeFile;
        }

        internal struct SP_DEVICE_INTERFACE_DATA {
            internal int cbSize;
            internal System.Guid interfaceClassGuid;
            internal int flags;
            internal IntPtr reserved;
        }

        /// <summary>
        /// With Pack = 2 this header marshals to 6 bytes; devicePath holds only the first
        /// character, and the rest of the path follows in the same native buffer starting at offset
        /// 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        internal struct SP_DEVICE_INTERFACE_DETAIL_DATA {
            internal int cbSize;
            internal Int16 devicePath;
        }

        internal struct SYSTEMTIME {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }
    }
}
