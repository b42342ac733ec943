/*
 * Forwards each public static method to one function imported from the AtUsbHid native library,
 * and keeps no state of its own apart from the ID constants. No handle is ever passed, so the open
 * device is held inside the library. FindHIDdevice must succeed before any read, write or
 * report-length query, and CloseDevice ends that session.
 */
using System;
using System.Runtime.InteropServices;

namespace HD455
{
    class AtmelHIDwrapper
    {
        /// <summary>
        /// Vendor and product IDs passed to findHidDevice; FindHIDdevice pairs VID with PID_2.
        /// </summary>
        const uint VID = 1003;
        const uint PID_1 = 8209;
        const uint PID_2 = 8211;


        // ----------------------
        // Declare original Atmel DLL functions
        // ----------------------
        [DllImport("AtUsbHid.dll", EntryPoint = "findHidDevice")]
        static extern bool findHidDevice(uint VendorId, uint ProductId);

        [DllImport("AtUsbHid.dll", EntryPoint = "closeDevice")]
        static extern void closeDevice();

        [DllImport("AtUsbHid.dll", EntryPoint = "getOutputReportLength")]
        static extern int getOutputReportLength();

        [DllImport("AtUsbHid.dll", EntryPoint = "getInputReportLength")]
        static extern int getInputReportLength();

        [DllImport("AtUsbHid.dll", EntryPoint = "getFeatureReportLength")]
        static extern int getFeatureReportLength();

        /// <summary>
        /// Returns the native call's success flag; in FileUpload the write results are ignored,
        /// while the read results drive the polling loops.
        /// </summary>
        [DllImport("AtUsbHid.dll", EntryPoint = "writeData")]
        static extern bool writeData(byte[] data);

        /// <summary>
        /// Fills the passed array when a report is available; FileUpload passes 65-byte buffers and
        /// keeps retrying while this returns false.
        /// </summary>
        [DllImport("AtUsbHid.dll", EntryPoint = "readData")]
        static extern bool readData(byte[] data);

        [DllImport("AtUsbHid.dll", EntryPoint = "setFeature")]
        static extern bool setFeature(byte[] data);

       

        // END - DLL declaration


       // ----------------------
        //Custom functions wrapper
       // ----------------------
        public static void CloseDevice()
        {
            // Any managed exception from the native close, such as a failure to load the library,
            // is swallowed, so error paths can call CloseDevice without their own try block.
            try
            {
                AtmelHIDwrapper.closeDevice();
                return;
            }
            catch (Exception)
            {
                return;
            }

        }

        public static bool FindHIDdevice()
        {
            return AtmelHIDwrapper.findHidDevice(VID, PID_2);
        }

        public static int GetOutputReportLength()
        {
            return AtmelHIDwrapper.getOutputReportLength();
        }

        public static int GetInputReportLength()
        {
            return AtmelHIDwrapper.getInputReportLength();
        }

        public static bool SetFeature(byte[] Data)
        {
            return AtmelHIDwrapper.setFeature(Data);
        }

        public static int GetFeatureReportLength()
        {
            return AtmelHIDwrapper.getFeatureReportLength();
        }

        public static bool WriteData(byte[] Data)
        {
            return AtmelHIDwrapper.writeData(Data);

        }

        public static bool ReadData(byte[] Data)
        {
            return AtmelHIDwrapper.readData(Data);
        }

        
    }
}
