/*
 * Binds a native library at run time. LoadISPDLL loads the file named by Define.ISPDLL, keeps the
 * module handle in Define.DLLHandle, and turns each export named "SnxISP_" plus a suffix into a
 * typed delegate held in a static field. LoadISPDLL must succeed before any field is invoked, and
 * the handle and the fields are shared by the whole process.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;
using System.Runtime.InteropServices; // This namespace must be imported.

namespace MainPage
{
    class UpdateFirmware
    {
        /// <summary>
        /// These signatures must match the exports exactly. With no UnmanagedFunctionPointer
        /// attribute they use the platform default calling convention, bool marshals as a four-byte
        /// BOOL, and string marshals as ANSI text.
        /// </summary>
        internal delegate int SnxISP_GetDevNum(int VID,int PID);
        internal delegate void SnxISP_SetXtalEnable(bool Result);
        internal delegate void SnxISP_SetVendorID(int VID);
        internal delegate void SnxISP_SetProductID(int PID);
        internal delegate int SnxISP_GetLastErrorCode();
        internal delegate int SnxISP_GetISPProcessPos();
        internal delegate void SnxISP_SetChipName(string ChipName);
        internal delegate void SnxISP_LoadSN8FileData(string SN8File);
        internal delegate int SnxISP_GetSN8CheckSum();
        internal delegate void SnxISP_SetPassword(string Password);
        /// <summary>
        /// Length is passed separately from the array, so it must not exceed file.Length.
        /// </summary>
        internal delegate bool SnxISP_LoadBuffer(byte[] file,int Length);
        internal delegate void SnxISP_StartISP();

        internal static SnxISP_SetXtalEnable      SetXtalEnable;
        internal static SnxISP_SetVendorID        SetVendorID;
        internal static SnxISP_SetProductID       SetProductID;
        internal static SnxISP_GetLastErrorCode   GetLastErrorCode;
        internal static SnxISP_GetISPProcessPos   GetISPProcessPos;
        internal static SnxISP_SetChipName        SetChipName;
        internal static SnxISP_LoadSN8FileData    LoadSN8FileData;
        internal static SnxISP_GetSN8CheckSum     GetSN8CheckSum;
        internal static SnxISP_SetPassword        SetPassword;
        internal static SnxISP_LoadBuffer         LoadBuffer;
        internal static SnxISP_StartISP           StartISP;

        /// <summary>
        /// Loads the library at Define.ISPDLL and binds the fields to its functions. Returns false,
        /// leaving the fields null, when the library cannot be loaded.
        /// </summary>
        internal static bool LoadISPDLL()
        {
            Define.DLLHandle = WinAPI.LoadLibrary(Define.ISPDLL);
            if (Define.DLLHandle == IntPtr.Zero)
            {
                return false;
            }
            // The prefix turns "SetXtalEnable" into the export name "SnxISP_SetXtalEnable". If an
            // export is missing, the call throws at that point, so the fields bound earlier keep
            // their new values and the later ones are left untouched.
            SetXtalEnable    = GetFunction<SnxISP_SetXtalEnable>("SetXtalEnable");
            SetVendorID      = GetFunction<SnxISP_SetVendorID>("SetVendorID");
            SetProductID     = GetFunction<SnxISP_SetProductID>("SetProductID");
            GetLastErrorCode = GetFunction<SnxISP_GetLastErrorCode>("GetLastErrorCode");
            GetISPProcessPos = GetFunction<SnxISP_GetISPProcessPos>("GetISPProcessPos");
            SetChipName      = GetFunction<SnxISP_SetChipName>("SetChipName");
            LoadSN8FileData  = GetFunction<SnxISP_LoadSN8FileData>("LoadSN8FileData");
            GetSN8CheckSum   = GetFunction<SnxISP_GetSN8CheckSum>("GetSN8CheckSum");
            SetPassword      = GetFunction<SnxISP_SetPassword>("SetPassword");
            LoadBuffer       = GetFunction<SnxISP_LoadBuffer>("LoadBuffer");
            StartISP         = GetFunction<SnxISP_StartISP>("StartISP");
            return true;
        }

        private static T GetFunction<T>(string name)
        {
            // This field is overwritten on every call, so it ends up holding StartISP's address.
            // Marshal.GetDelegateForFunctionPointer throws ArgumentNullException when the lookup
            // returned zero.
            Define.GetDLLProHandle = WinAPI.GetProcAddress(Define.DLLHandle, "SnxISP_" + name);
            return Marshal.GetDelegateForFunctionPointer<T>(Define.GetDLLProHandle);
        }
    }
}
