/*
 * Repeats ShareCode's device-notification and CreateFile constant values and adds system-parameter
 * and window-message codes for SystemParametersInfo and window procedures; it has no behavior.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices; // This namespace must be imported.
using System;
using Microsoft.Win32;

namespace MainPage
{
    public class Win32Sets
    {
        /// <summary>
        /// These consts are copied into calling code at compile time.
        /// </summary>
        internal const int WH_HARDWARE = 0x8;
        internal const int WM_DEVICECHANGE = 0x219;
        internal const int DEVICE_ARRIVAL = 0x8000;
        internal const int DEVICE_REMOVECOMPLETE = 0x8004;
        internal const Int32 DIGCF_PRESENT = 0x00000002;
        internal const Int32 DIGCF_DEVICEINTERFACE = 0x00000010;
        internal const int DEVTYP_DEVICEINTERFACE = 5;

        internal const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;
        internal const UInt32 GENERIC_READ = 0x80000000;
        internal const UInt32 GENERIC_WRITE = 0x40000000;
        internal const UInt32 FILE_SHARE_WRITE = 0x2;
        internal const UInt32 FILE_SHARE_READ = 0x1;
        internal const UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;
        internal const UInt32 OPEN_EXISTING = 0x3;
        internal const UInt32 INFINITE = 0xFFFFFFFF;
        internal const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        internal const int DBT_DEVTYP_HANDLE = 6;
        internal const int BROADCAST_QUERY_DENY = 0x424D5144;
        internal const int DBT_DEVICEARRIVAL = 0x8000;
        internal const int DBT_DEVICEQUERYREMOVE = 0x8001;
        internal const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        internal const int DBT_DEVTYP_VOLUME = 0x00000002;

        /// <summary>
        /// Unlike the consts above, these are mutable static fields, so they cannot serve as switch
        /// labels. SPI_GETMOUSESPEED pairs with the ref int SystemParametersInfo overload, while
        /// SPI_SETMOUSESPEED passes a speed from 1 to 20 by value; SPIF_SENDCHANGE broadcasts the
        /// change to other windows.
        /// </summary>
        internal static int SPI_SETMOUSESPEED = 0x0071;
        internal static int SPI_GETMOUSESPEED = 0x0070;
        internal static int SPIF_SENDCHANGE = 0x0002;
        internal static int WM_WINDOWPOSCHANGING = 0x46;
        internal static int WM_USERCHANGED = 0x54;
    }
}
