using Microsoft.Win32.SafeHandles;
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using static MainPage.Functions;
using static MainPage.ShareCode;
using static MainPage.WinAPI;
using static System.Runtime.InteropServices.Marshal;

using Label = System.Windows.Forms.Label;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;
using File = System.IO.File;


namespace MainPage
{
    class HIDFunction
    {
        // Use a GUID to represent the HID class.
        private static Guid HID_GUID = new Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}"); //GUID_DEVINTERFACE_HID 
        
        private static int device = 0;
        internal static ArrayList str = new ArrayList();

        internal static IntPtr OpenHIDHandle = IntPtr.Zero;

        internal static WinAPI.HidCaps OpenCapabilities;

        internal static ArrayList DeviceName = new ArrayList();
        internal static ArrayList DeviceMName = new ArrayList();

        internal static HIDD_ATTRIBUTES Attributes;

        private static IntPtr PreparsedData2 = IntPtr.Zero;

        internal static void ListForHidDevice(uint nAccess,uint nShareMode)
        {
            string strTemp = "";
            bool bResult;
            IntPtr hInfoSet;
            int nIndex = 0;
            WinAPI.DeviceInterfaceData oInterface = new WinAPI.DeviceInterfaceData();

            //Use SetupDiGetClassDevs to retrieve an HDEVINFO handle to the head of the device information list.
            hInfoSet = WinAPI.SetupDiGetClassDevs(ref HID_GUID, null , IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE); //検索したい情報の時

            //Set the SizeOfDeviceInterfaceData member to the size of the structure in bytes. (You must do this or SetupDiEnumDeviceInterfaces fails.)
                                    //DeviceInterfaceData構造体の型のサイズを設定
            if (System.IntPtr.Size == 8)
            {
                 // Size of the interface data structure: one pointer-sized field plus 24 bytes,
                 // e.g. 32 on a 64-bit process and 28 on a 32-bit one.
                 oInterface.Size = 8 + 24; 
            }
            else if (System.IntPtr.Size == 4)
            {
                 oInterface.Size = 4 + 24; 
            }
            else
            {
                // On any other pointer size the device list is never destroyed and str keeps its
                // previous contents.
                return;
            }

            //Now iterate through the list to examine each device's interface.
            bResult = WinAPI.SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref HID_GUID, (uint)nIndex, ref oInterface);
            // The two-second pause runs once, after the first enumeration call and before the list
            // is rebuilt, so every call to this method blocks the caller for at least that long.
            Thread.Sleep(2000);

            // str and device are reset together; device always equals the number of entries in
            // str, and index device - 1 is the last path added.
            str.Clear();
            device = 0;
            do
            {
                //A device has been found.
                if (bResult == true)
                {
                    // GetDevicePath returns null when the detail query fails; that interface is
                    // then skipped as a path that matches no VID.
                    strTemp = GetDevicePath(hInfoSet, ref oInterface) ?? "";

                    // A path is kept once for every VID/PID pair it contains, so overlapping
                    // entries in VIDAry or PIDAry can add the same path more than once.
                    for (int i = 0; VIDAry.Length > i; i++)
                    {
                        if (strTemp.Contains(VIDAry[i]))
                        {
                            for (int r = 0; r < PIDAry.Length; r++)
                            {
                                if (strTemp.Contains(PIDAry[r]))
                                {
                                    // Only interfaces 00 and 01 of a composite device are kept;
                                    // paths with any other "mi" marker are skipped, while paths
                                    // without "mi" at all (single-interface devices) are handled
                                    // by the next branch.
                                    if (strTemp.Contains("mi_00") || strTemp.Contains("mi_01")) 
                                    {
                                        if (device == 0)
                                        {
                                            str.Add(strTemp);
                                            device += 1;
                                        }
                                        else if (str[device - 1].ToString().CompareTo(strTemp) == 0)
                                        {
                                            str.RemoveAt(device - 1);
                                            device -= 1;
                                        }
                                        else
                                        {
                                            str.Add(strTemp);
                                            device += 1;
                                        }
                                    }
                                    else if (!strTemp.Contains("mi"))
                                    {
                                        if (device == 0)
                                        {
                                            str.Add(strTemp);
                                            device += 1;
                                        }
                                        else if (str[device - 1].ToString().CompareTo(strTemp) == 0)
                                        {
                                            str.RemoveAt(device - 1);
                                            device -= 1;
                                        }
                                        else
                                        {
                                            str.Add(strTemp);
                                            device += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //Call SetupDiEnumDeviceInterfaces() to get the next device, until it fails.
                nIndex = nIndex + 1;
                //Do the iteration
                bResult = WinAPI.SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref HID_GUID, (uint)nIndex, ref oInterface);
            } while (bResult);
            WinAPI.SetupDiDestroyDeviceInfoList(hInfoSet);
        }

        /// <summary>
        /// Returns the device path.
        /// </summary>
        internal static string GetDevicePath(IntPtr hInfoSet, ref WinAPI.DeviceInterfaceData oInterface)
        {
            uint nSize = 0;
            WinAPI.DeviceInterfaceDetailData oDetail = new WinAPI.DeviceInterfaceDetailData();

            //Get the buffer size.
            if (!WinAPI.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref nSize, IntPtr.Zero))
            {
                //Allocate enough memory
                //>>>A subtle hack here. Even though the DevicePath is only a single character. IntPtr.Size is the minimum safe value to assign since the
                //buffer needs to be padded.
                if (IntPtr.Size == 4)
                {
                    // The cbSize value that SetupDiGetDeviceInterfaceDetail expects differs by
                    // pointer size: 5 for a 32-bit process, 8 for a 64-bit one.
                    oDetail.Size = 5;
                }
                else if (IntPtr.Size == 8)
                {
                    oDetail.Size = 8; 
                }

                //Retrieve the information from Plug and Play.
                if (WinAPI.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetail, nSize, ref nSize, IntPtr.Zero))
                {
                    // Only reached when the first call fails, which is the expected outcome of a
                    // size query with no buffer; any other path returns null.
                    return oDetail.DevicePath;
                }
            }
            return null;
        }

        /// <summary>
        /// DeviceIndex is an index into str. A negative index returns empty attributes
        /// without opening anything.
        /// </summary>
        internal static WinAPI.HIDD_ATTRIBUTES GetDevice(int DeviceIndex,int FunctionNum)
        {
            Attributes = new WinAPI.HIDD_ATTRIBUTES();
            if (DeviceIndex >= 0)
            { 
                // Obtain a handle to the device object.
                    OpenHIDHandle = WinAPI.CreateFile(str[DeviceIndex].ToString(), 0, FILE_SHARE_READ | FILE_SHARE_WRITE,
                        IntPtr.Zero, OPEN_EXISTING,GENERIC_READ | GENERIC_WRITE,IntPtr.Zero);

                    // Get the Device Attributes. Fill in the Attributes structure with the
                    // device's Vendor ID, Product ID, and Product Version Number.
                    // Fill the Structure with the Size of the Attributes and later use the
                    // Method to get the values of the Structure
                    Attributes.Size = Marshal.SizeOf(Attributes);
                    // The handle is not checked before use; GetDeviceCapabilities later compares
                    // it with -1 (INVALID_HANDLE_VALUE).
                    WinAPI.HidD_GetAttributes(OpenHIDHandle, out Attributes);

                switch(FunctionNum)
                {
                    case 1:             //一般的な情報
                        // Index 0 starts a new pass, so the name lists are cleared there; callers
                        // must query indices in order from 0 for DeviceName and DeviceMName to
                        // line up with str.
                        if(DeviceIndex == 0)
                        {
                            DeviceName.Clear();
                            DeviceMName.Clear();
                        }

                        //Get the Collection Capabilities (which depend on the version of Windows you are running,
                        //so don't request more CollectionDescriptors than the Capabilities.NumberOfCollectionDescriptors
                        //as returned by HidP_GetCaps.
                        OpenCapabilities = new WinAPI.HidCaps();
                        GetDeviceCapabilities(OpenHIDHandle);

                        // GetPName and GetMName read from OpenHIDHandle, so they must run before
                        // the handle is closed below.
                        DeviceName.Add(GetPName());
                        DeviceMName.Add(GetMName()); // Get the product and manufacturer strings.

                        CloseHandle(OpenHIDHandle);
                        break;

                    case 2:             // 詳細

                        //Get the Collection Capabilities.
                        OpenCapabilities = new WinAPI.HidCaps();
                        GetDeviceCapabilities(OpenHIDHandle);

                        CloseHandle(OpenHIDHandle);
                        break;

                    // Case 0, and any FunctionNum not listed, leaves OpenHIDHandle open for the
                    // caller, who becomes responsible for closing it.
                    case 0:             //　CaptureFunction
                        break;
                }
                return Attributes;
            }
            else
            {
                return new WinAPI.HIDD_ATTRIBUTES();
            }

        }

        internal static void GetDeviceCapabilities(IntPtr DeviceHandle)
        {
            PreparsedData2 = IntPtr.Zero;
            // Get the Capabilities structure for the device.
            try
            {
                // Compares the shared OpenHIDHandle, not the DeviceHandle argument, against
                // INVALID_HANDLE_VALUE.
                if (HIDFunction.OpenHIDHandle != new IntPtr(-1))
                {
                    HidD_GetPreparsedData(HIDFunction.OpenHIDHandle, ref PreparsedData2);
                    HidP_GetCaps(PreparsedData2, ref OpenCapabilities);
                    // The preparsed data must be freed after HidP_GetCaps has copied what it needs
                    // into OpenCapabilities.
                    HidD_FreePreparsedData(PreparsedData2);
                }
            }
            catch (AccessViolationException) {}
        }
    }
}
