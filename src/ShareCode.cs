/*
 * Shared static values with no behavior: Win32 device-notification, CreateFile and setupapi flag
 * constants, identifier text in VIDAry and PIDAry, the SNAry integers, the UpFirmwarePArr and
 * UpFirmwareNArr string lists, and a table of firmware-update result messages. Other classes read
 * these fields directly. The arrays are ordinary mutable statics, so a change made through any
 * reference is seen by the whole process.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices; // This namespace must be imported.
using System;
using Microsoft.Win32;
using System.Security.Principal;

namespace MainPage {
    class ShareCode {
        internal const int WH_HARDWARE = 0x8;
        /// <summary>
        /// WM_DEVICECHANGE carries its event code in wParam. DEVICE_ARRIVAL and
        /// DEVICE_REMOVECOMPLETE hold the same numbers as DBT_DEVICEARRIVAL and
        /// DBT_DEVICEREMOVECOMPLETE below, so a handler can test against either name.
        /// </summary>
        internal const int WM_DEVICECHANGE = 0x219;
        internal const int DEVICE_ARRIVAL = 0x8000;
        internal const int DEVICE_REMOVECOMPLETE = 0x8004;
        /// <summary>
        /// Combined as DIGCF_PRESENT | DIGCF_DEVICEINTERFACE = 0x12, these make SetupDiGetClassDevs
        /// return only devices that are attached and expose the requested interface class.
        /// </summary>
        internal const Int32 DIGCF_PRESENT = 0x00000002;
        internal const Int32 DIGCF_DEVICEINTERFACE = 0x00000010;
        internal const int DEVTYP_DEVICEINTERFACE = 5;
        internal const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;

        /// <summary>
        /// CreateFile usually gets GENERIC_READ | GENERIC_WRITE = 0xC0000000 for access and
        /// FILE_SHARE_READ | FILE_SHARE_WRITE = 0x3 for sharing. FILE_FLAG_OVERLAPPED has the same
        /// number as GENERIC_WRITE but belongs in the attributes argument, so passing it in the
        /// wrong argument still compiles and silently changes the meaning.
        /// </summary>
        internal const UInt32 GENERIC_READ = 0x80000000;
        internal const UInt32 GENERIC_WRITE = 0x40000000;
        internal const UInt32 FILE_SHARE_WRITE = 0x2;
        internal const UInt32 FILE_SHARE_READ = 0x1;
        internal const UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;
        internal const UInt32 OPEN_EXISTING = 0x3;
        internal const UInt32 INFINITE = 0xFFFFFFFF;
        internal const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        internal const int DBT_DEVTYP_HANDLE = 6;
        /// <summary>
        /// A WM_DEVICECHANGE handler returns this for DBT_DEVICEQUERYREMOVE to refuse the removal;
        /// any other return value lets the removal go ahead.
        /// </summary>
        internal const int BROADCAST_QUERY_DENY = 0x424D5144;
        internal const int DBT_DEVICEARRIVAL = 0x8000;
        internal const int DBT_DEVICEQUERYREMOVE = 0x8001;
        internal const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        internal const int DBT_DEVTYP_VOLUME = 0x00000002;

        // 定義全域變數
        internal static string[] VIDAry = new string[] { "12cf" };
        /// <summary>
        /// Like VIDAry, this keeps identifiers as four-digit lowercase hex text. String equality is
        /// case-sensitive, so "12cf" does not equal "12CF", and a numeric ID must be formatted with
        /// ToString("x4") before it is compared.
        /// </summary>
        internal static string[] PIDAry = new string[] { "0200" };
        internal static int[] SNAry = new int[] {1,
                                                   0x1802};
        /// <summary>
        /// These arrays are read by position, so reordering or inserting an entry changes what
        /// every later index selects.
        /// </summary>
        internal static string[] UpFirmwarePArr = new string[] { "20090324", "20100610", "20101025", "20110322", "12345678", "20100119", "20110928", "20110804", "20071001", "20111024" };
        internal static string[] UpFirmwareNArr = new string[] { "SN8F2288", "SN8F2255B", "SN8F2271B" };
        /// <summary>
        /// Holds 29 messages at indexes 0 through 28. Index 24 is a success message rather than a
        /// failure, so code that treats every nonzero index as an error would misreport it.
        /// </summary>
        internal static string[] FWERRCODE = new string[] { "",
                                                          "Wrong Password Format!!",
                                                          "Wrong Vendor ID!!",
                                                          "Wrong Product ID!!",
                                                          "Wrong Chip Name!!",
                                                          "Load FW File Failed!! Please Check the File.",
                                                          "Check FW File, Not a valid FW file!!",
                                                          "Can't Find USB HID Device!!",
                                                          "Check if connected device , Return User Mode Failed!!",
                                                          "Check if connected device , FW File is not for the attached device!!",
                                                          "Get the FW version and compare it : Protocol Handshake Error!!",
                                                          "Firmware Version is not for this Device!!",
                                                          "Firmware Version in FW file does not match that of USB Device!",
                                                          "Dispatch the working function : This firmware version is not supported!!",
                                                          "Write the password and verify if it is valid : Protocol Handshake Error!!",
                                                          "Check Code Option, X'tal setting in code option does not match!!",
                                                          "Set Encryption Algorithm : Protocol Handshake Error!!",
                                                          "Set Chip Erase Result : Protocol Handshake Error!!",
                                                          "Get Chip Erase Result : Chip Erase Failed!!",
                                                          "Get User Code CheckSum : Blank Check Failed!!",
                                                          "Enable Program : Program Failed!!",
                                                          "Write Data : Program Failed!!",
                                                          "Program Failed!!",
                                                          "Update Code Option failed!!",
                                                          "Firmware update sucesses!!",
                                                          "Get User Code CheckSum : Data Verify Failed!!",
                                                          "Return User Mode : Protocol Handshake Error!!",
                                                          "Write Data Failed!!",
                                                          "Read Data Failed!!"
                                                      };
    }
}
