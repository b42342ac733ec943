/*
 * Carries out the exchanges with the unit over HID: a product-info query, firmware and 6440 file
 * uploads, and reading or writing one channel's settings. Each device operation opens the device
 * through AtmelHIDwrapper and builds packets that start with the same four fixed bytes and a
 * command number at byte 4. Where a reply is expected, it polls ReadData, and it then closes the
 * device. Firmware files carry a 16-byte header ahead of data sent in 264-byte pages, and progress
 * goes out through the static FileUploadStatusChanged event. _FileProductCode is set while a
 * header is sent and compared with the device's reply.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace HD455
{
    class FileUpload
    {
        #region File Upload
    
        #region Delegates
        /// <summary>
        /// Raised synchronously on the thread doing the upload; the form subscribes only while a
        /// transfer runs.
        /// </summary>
        public static event FileUploadStatusHandler FileUploadStatusChanged;
        /// <summary>
        /// Set by SendHeaderPacket from header byte 2 and compared there with byte 4 of the
        /// device's reply.
        /// </summary>
        private static byte _FileProductCode = 0; //FileArray[2];
        /// <summary>
        /// Used only by the receive-thread helpers below; null means no thread object exists.
        /// </summary>
        static private Thread rdThread=null;

        #endregion Delegates

        #region Constants
        
        /// <summary>
        /// Product codes found at header byte 2 of firmware files and at byte 0 of the product info
        /// the device returns; StoreSettings and PackSettingsData choose per-product fields by
        /// these values.
        /// </summary>
        public const byte PRODUCT_HD_455 = 2;
        public const byte PRODUCT_HD_266 = 3;
        public const byte PRODUCT_HD_275 = 4;
        public const byte PRODUCT_HD_455_HW_VER_1_1 = 5;
        public const byte PRODUCT_HD_266_HW_VER_1_1 = 6;
        public const byte PRODUCT_HD_275_HW_VER_1_1 = 7;

        /// <summary>
        /// Firmware data is split into pages of this many bytes, and SendFileData appends a 2-byte
        /// page number and a 2-byte CRC to each page.
        /// </summary>
        public const int DATAFLASH_PAGE_SIZE = 264;

        /// <summary>
        /// Offsets into the 16-byte firmware file header; data begins at INDEX_START_OF_FILE, and
        /// the CRC is stored high byte at 6 and low byte at 7.
        /// </summary>
        public const int INDEX_VERSION_MAJOR = 0;
        public const int INDEX_VERSION_MINOR = 1;
        public const int INDEX_PRODUCT_CODE = 2;
        public const int INDEX_RELEASE_MONTH = 3;
        public const int INDEX_RELEASE_DAY = 4;
        public const int INDEX_RELEASE_YEAR = 5;
        public const int INDEX_CRC1 = 6;
        public const int INDEX_CRC2 = 7;
        public const int INDEX_START_OF_FILE = 16;

        /// <summary>
        /// Command numbers written at byte 4 of the packets that begin with the four fixed leading
        /// bytes.
        /// </summary>
        public const int COMMAND_QUERY_PRODUCT_INFO = 0;
        public const int COMMAND_UPLOAD_FILE = 1;
        public const int COMMAND_UPDATE_SETTINGS = 2;
        public const int COMMAND_TRANSFER_SERIAL_DATA = 3;
        public const int COMMAND_UPLOAD_6440_FILE = 4;
        /// <summary>
        /// Framing bytes of a settings block: a valid reply has 0xFF at byte 0 and 0xF2 at byte 63;
        /// QUERY_SETTINGS_DATA requests a block, and UC_RESYNC_SLAVES is sent after a settings
        /// write.
        /// </summary>
        public const byte SETTINGS_DATA_START_CHAR = 0xFF;
        public const byte SETTINGS_DATA_END_CHAR = 0xF2;
        public const byte QUERY_SETTINGS_DATA = 0xF1;
        public const byte UC_RESYNC_SLAVES = 0xF3;
        public const byte QUERY_LENGTH = 1;
        public const int SETTINGS_LENGTH = 62;
        public const int SETTINGS_RECEIVE_TRANSFER_PACKETS = 1;
        public const int BYTES_PER_TRANSFER_PACKET = 64;
        public const int TOTAL_SETTINGS_TRANSFER_LENGTH = 64;
        /// <summary>
        /// Result codes of the upload and validation methods; WAS_SUCCESSFUL is 0, and the errors
        /// occupy 250 to 255.
        /// </summary>
        public const int ERROR_FILE_INVALID_VERSION = 250;
        public const int ERROR_FILE_UPLOAD_NO_RESPONSE = 251;
        public const int ERROR_CRC_FILE_UPLOAD = 252;
        public const int ERROR_CRC_SOURCE_FILE = 253;
        public const int ERROR_INVALID_PRODUCT_CODE = 254;
        public const int ERROR_NO_CONNECTION = 255;
        public const int WAS_SUCCESSFUL = 0;
        /// <summary>
        /// Byte 4 of a received buffer holds the product code, and the 6-byte product info that
        /// IsConnected copies starts there too.
        /// </summary>
        public const int INDEX_RESPONSE_PRODUCT_CODE = 4;
        public const int INDEX_RESPONSE_PRODUCT_INFO = INDEX_RESPONSE_PRODUCT_CODE;
        public const int INDEX_RESPONSE_STATUS = 5;
        public const int RESPONSE_STATUS_UPLOAD_BAD_CRC = 0;
        public const int RESPONSE_STATUS_UPLOAD_SUCCESS = 1;
        public const int SETTINGS_FILE_SIZE = 49;

        /// <summary>
        /// Byte positions within a 64-byte settings block, shared by StoreSettings for decoding and
        /// PackSettingsData for encoding.
        /// </summary>
        private const int NUMBER_OF_SLAVES_INDEX = 1;
        private const int KEYER1_DISPLAYMODE_INDEX = 2;
        private const int KEYER1_HORZ_SIZE_INDEX = 3;
        private const int KEYER1_VERT_POS_INDEX = 4;
        private const int KEYER1_HORZ_POS_INDEX = 5;
        private const int KEYER1_VERT_SIZE_INDEX = 6;
        private const int KEYER1_FORE_BRIGHTNESS_INDEX = 7;
        private const int KEYER1_BACK_BRIGHTNESS_INDEX = 8;
        private const int KEYER1_FORE_COLOR_INDEX = 9;
        private const int KEYER1_TRANSPARENCY_INDEX = 10;              
        private const int KEYER2_DISPLAYMODE_INDEX = 11;
        private const int KEYER2_HORZ_SIZE_INDEX = 12;
        private const int KEYER2_VERT_POS_INDEX = 13;
        private const int KEYER2_HORZ_POS_INDEX = 14;
        private const int KEYER2_VERT_SIZE_INDEX = 15;
        private const int KEYER2_FORE_BRIGHTNESS_INDEX = 16;
        private const int KEYER2_BACK_BRIGHTNESS_INDEX = 17;
        private const int KEYER2_FORE_COLOR_INDEX = 18;
        private const int KEYER2_TRANSPARENCY_INDEX = 19;       
        /// <summary>
        /// Text occupies bytes 20 to 51 with its length at 52, but only the first 30 bytes carry
        /// characters in either direction.
        /// </summary>
        private const int KEYER1_TEXT_INDEX = 20;	
	    private const int KEYER1_TEXT_LENGTH_INDEX = 52;
        private const int SMPTE_DATE_ENCODING_INDEX = 53;
        private const int DV_READ_CONTROL_INDEX = 54; 
        private const int TIMEZONE_INDEX = 55;
        private const int READ_MODE_INDEX = 56;
        private const int FLAGS_INDEX = 57;
        private const int DTMODE_INDEX = 58;
        /// <summary>
        /// These reuse positions 53 and 55, which also hold SMPTE date encoding and timezone, so
        /// the product code decides the meaning: codes 2 and 5 treat them as generator controls,
        /// codes 3 and 6 as date encoding and timezone.
        /// </summary>
        private const int DV_GEN_CONTROL_INDEX = 53;
        private const int RP188_GEN_CONTROL_INDEX = 55;
        #endregion Constants         

        #region Upload Functions

        // Upload firmware file
        public static int UploadFile(ref byte[] fArray)
        {           
            // CloseDevice runs on both paths, including when no device is found; fArray must be
            // the whole file, including its 16-byte header.
            if (!AtmelHIDwrapper.FindHIDdevice())
            {
                AtmelHIDwrapper.CloseDevice();
                return ERROR_NO_CONNECTION;
            }
            // Yields WAS_SUCCESSFUL, ERROR_INVALID_PRODUCT_CODE or ERROR_NO_CONNECTION, the only
            // codes UploadFileProc produces.
            int status = UploadFileProc(ref fArray);
            AtmelHIDwrapper.CloseDevice();
            return status;
        }

        // Check if device is connected
        public static bool IsConnected(ref byte[] productInfo)
        {
            // Returns false only when no device is found; once a device is found, the result is
            // true whether or not a reply arrives.
            if (!AtmelHIDwrapper.FindHIDdevice()) return false;
            byte[] ToSend = new byte[64];
        
            // The four fixed leading bytes of every request in this class, followed here by the
            // product-info query as the command.
            ToSend[0] = 0x99;
            ToSend[1] = 0xAA;
            ToSend[2] = 0x66;
            ToSend[3] = 0x55;
            ToSend[4] = COMMAND_QUERY_PRODUCT_INFO;
            // Clears bytes 5 to 62; byte 63 is already zero because a new array starts zeroed.
            for (int i = 5; i < 63; i++)
            {
                ToSend[i] = 0x0;
            }

            int j = 0;
            byte[] recBuffer = new byte[65];

            AtmelHIDwrapper.WriteData(ToSend);

            // Polls up to 5000 times with a 1 ms sleep, so it waits at least about 5 seconds
            // without a reply; DoEvents keeps the window responsive while the UI thread waits.
            while (j < 5000)
            {
                if (AtmelHIDwrapper.ReadData(recBuffer))
                {
                    break;
                }
                System.Threading.Thread.Sleep(1);
                j++;
                System.Windows.Forms.Application.DoEvents();
            }
            // Copies 6 bytes from reply byte 4 into productInfo, which must hold at least 6; the
            // form reads them as product code, major version and two minor digits. After a timeout
            // the bytes are whatever recBuffer holds.
            Array.Copy(recBuffer, INDEX_RESPONSE_PRODUCT_INFO, productInfo, 0, 6);
             
             AtmelHIDwrapper.CloseDevice();
             return true;
        }
        /// <summary>
        /// Uploads the composite file
        /// </summary>
        /// <param name="fArray">The f array.</param>
        /// <returns></returns>
        static private int UploadFileProc(ref byte[] fArray)
        {
            // fArray must be at least 16 bytes or this copy throws; ValidateFile's CRC check
            // returns an error for shorter files before an upload is attempted.
            byte[] HeaderArray = new byte[INDEX_START_OF_FILE];
            Array.Copy(fArray, 0, HeaderArray, 0, INDEX_START_OF_FILE);

            // The data part is everything after the header, including any tail shorter than a
            // page.
            byte[] DataArray = new byte[fArray.Length - INDEX_START_OF_FILE];
            Array.Copy(fArray, INDEX_START_OF_FILE, DataArray, 0, DataArray.Length);

            // Send Header packet
            int result = SendHeaderPacket(ref HeaderArray, ref DataArray);

            // Pages are sent only after the header exchange returns WAS_SUCCESSFUL, which requires
            // a reply carrying the same product code as the file.
            if (result == WAS_SUCCESSFUL)
            {
                result = SendFileData(ref DataArray);
            }
            else
            {
                return result;
            }

            return result;
        }
        /// <summary>
        /// Sends the header packet.
        /// </summary>
        /// <param name="hData">The header data.</param>
        /// <param name="fData">The file data.</param>
        /// <returns></returns>
        static int SendHeaderPacket(ref byte[] hData, ref byte[] fData)
        {
            byte[] ToSend = new byte[64];

            ToSend[0] = 0x99;
            ToSend[1] = 0xAA;
            ToSend[2] = 0x66;
            ToSend[3] = 0x55;
            ToSend[4] = COMMAND_UPLOAD_FILE;
            ToSend[5] = hData[INDEX_VERSION_MAJOR];
            ToSend[6] = hData[INDEX_VERSION_MINOR];
            // Kept so the reply's product code can be compared with the file's below.
            _FileProductCode = hData[INDEX_PRODUCT_CODE];
            ToSend[7] = hData[INDEX_PRODUCT_CODE];
            ToSend[8] = hData[INDEX_RELEASE_MONTH];
            ToSend[9] = hData[INDEX_RELEASE_DAY];
            ToSend[10] = hData[INDEX_RELEASE_YEAR];
            // Counts whole pages and sends the count high byte first: 2640 data bytes give 10
            // pages, so byte 11 is 0 and byte 12 is 10.
            ushort FileSize = (ushort)(fData.Length / DATAFLASH_PAGE_SIZE);
            ToSend[11] = (byte)(FileSize / 256);
            ToSend[12] = (byte)(FileSize % 256);
            // The CRC covers every data byte, including any tail past the last whole page, and is
            // sent high byte first at 13 and 14.
            ushort FileCrc = crc.getMessageCrc(fData, (uint)fData.Length, 0);
            ToSend[13] = (byte)(FileCrc / 256);
            ToSend[14] = (byte)(FileCrc % 256);
            for (int i = 15; i < 63; i++)
            {
                ToSend[i] = 0x0;
            }

            int j = 0;
            byte[] recBuffer = new byte[65];
            
             AtmelHIDwrapper.WriteData(ToSend);
  
            // Up to 5 reads 200 ms apart, about one second in all; the first report that arrives
            // decides the result.
            while (j < 5)
            {
                if (AtmelHIDwrapper.ReadData(recBuffer))
                {
                    // A reply whose byte 4 differs from the file's product code ends the exchange
                    // with ERROR_INVALID_PRODUCT_CODE, with no further reads.
                    if (_FileProductCode == recBuffer[INDEX_RESPONSE_PRODUCT_CODE])
                    {
                        return WAS_SUCCESSFUL;
                    }
                    else
                    {
                        return ERROR_INVALID_PRODUCT_CODE;
                    }
                }
                System.Threading.Thread.Sleep(200);
                j++;
                
            }
 
            // No report arrived in any of the five tries.
            return ERROR_NO_CONNECTION;
        }

        /// <summary>
        /// Sends the file data.
        /// </summary>
        /// <param name="fData">The file data.</param>
        /// <returns></returns>
        static private int SendFileData(ref byte[] fData)
        {
            ushort i;
            byte k;
            // The same whole-page count that SendHeaderPacket announced; a 600-byte data part
            // gives 2 pages, and its last 72 bytes are not sent.
            ushort FileSize = (ushort)(fData.Length / DATAFLASH_PAGE_SIZE);
            byte[] toSend = new byte[64];
            // The buffer holds 328 bytes, but only the first 320 go out as five 64-byte reports;
            // everything past index 267 stays zero from the single clear below.
            byte[] dataToSend = new byte[DATAFLASH_PAGE_SIZE + 64];

            // One args object is reused for every event of this upload, so a handler that keeps
            // the reference sees later values.
            FileUploadStatusArgs fs = new FileUploadStatusArgs();
            ushort pageCrc = 0;

            Array.Clear(dataToSend, 0, DATAFLASH_PAGE_SIZE + 64);
            for (i = 0; i < FileSize; i++)
            {
                {
                    Array.Copy(fData, i * DATAFLASH_PAGE_SIZE, dataToSend, 0, DATAFLASH_PAGE_SIZE);
                    // Page number high byte first, then a CRC over the page and its number (266
                    // bytes), also high byte first; for page 300 the number bytes are 1 and 44.
                    dataToSend[DATAFLASH_PAGE_SIZE] = (byte)(i / 256);
                    dataToSend[DATAFLASH_PAGE_SIZE + 1] = (byte)(i % 256);
                    pageCrc = crc.getMessageCrc(dataToSend, DATAFLASH_PAGE_SIZE + 2, 0);
                    dataToSend[DATAFLASH_PAGE_SIZE + 2] = (byte)(pageCrc / 256);
                    dataToSend[DATAFLASH_PAGE_SIZE + 3] = (byte)(pageCrc % 256);
                    // Sends bytes 0 to 319 as five reports; the page and its 4 trailer bytes end
                    // at 267, inside the fifth report.
                    for (k = 0; k < 5; k++)
                    {
                        Array.Copy(dataToSend, k * 64, toSend, 0, 64);
                         AtmelHIDwrapper.WriteData(toSend);
                    }

                    // Share of pages sent so far: after index 4 of 10 pages this is 50, and after
                    // the last page it is 100.
                    fs.PercentageDone = (int)(((float)(i + 1) / (float)FileSize) * 100);
                    fs.Status = "Uploading hardware file: " + fs.PercentageDone.ToString() + "%";
                    // The upload runs on the UI thread, so DoEvents lets the label and progress
                    // bar repaint; it also processes clicks, which the form blocks by disabling
                    // its buttons.
                    Application.DoEvents();
                    OnFileUploadStatusChanged(fs);
 
                }
      
            }
            // One last event keeps the final percentage, and the 1 second pause happens before
            // UploadFile closes the device.
            fs.Status = "Initializing ...";
            Application.DoEvents();
            OnFileUploadStatusChanged(fs);
            System.Threading.Thread.Sleep(1000);
            Application.DoEvents();
            // WriteData results are not consulted, so this result only means every page was passed
            // to WriteData.
            return WAS_SUCCESSFUL;
        }

        /// <summary>
        /// Starts the background reader: an existing thread object is started when it is not
        /// running, otherwise a new background thread is made so it cannot keep the process alive.
        /// </summary>
        private static void CreateReceiveThread()
        {
            if (rdThread != null)
            {
                if (!(rdThread.ThreadState.Equals(System.Threading.ThreadState.Running)))
                {
                    rdThread.Start();
                }
            }
            else
            {
                rdThread = new Thread(ReadThread);
                rdThread.IsBackground = true;
                rdThread.Start();
            }
        }

        static private void DestroyReceiveThread()
        {
            if (rdThread != null)
            {
                // Abort ends the endless ReadThread loop; the field is cleared either way, so the
                // next create builds a new thread.
                rdThread.Abort();
            }
            rdThread = null;
        }

        static private void ReadThread()
        {
            // Reads reports into a private buffer and discards them, 1 ms apart, with no exit of
            // its own.
            byte[] recBuffer = new byte[65];
            while (true)
            {
                 AtmelHIDwrapper.ReadData(recBuffer);
                System.Threading.Thread.Sleep(1);
            }
        }
 
        #endregion Upload Functions

        #region Validation Functions
        /// <summary>
        /// Checks the CRC.
        /// </summary>
        /// <param name="fArray">The f array.</param>
        /// <returns></returns>
        public static bool CheckCRC(byte[] fArray)
        {
            // A file shorter than the header has no CRC to compare, so it fails.
            if (fArray.Length < INDEX_START_OF_FILE) return false;
            byte[] DataArray = new byte[fArray.Length - INDEX_START_OF_FILE];
            Array.Copy(fArray, INDEX_START_OF_FILE, DataArray, 0, DataArray.Length);

            // CRC over the bytes after the header, split into high and low bytes and compared with
            // header bytes 6 and 7: a CRC of 4660 must appear as 18 and 52.
            ushort FileCrc = crc.getMessageCrc(DataArray, (uint)DataArray.Length, 0);
            byte FileCrc1 = (byte)(FileCrc / 256);
            byte FileCrc2 = (byte)(FileCrc % 256);
            if (fArray[INDEX_CRC1] == FileCrc1 && fArray[INDEX_CRC2] == FileCrc2) return true;
            return false;
        }

        /// <summary>
        /// Opens the file and fill array.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="fArray">The f array.</param>
        public static void OpenFileAndFillArray(string file, ref byte[] fArray)
        {
            int j = 0;
            int BytesToRead = 0;
            int FileLen = 0;
  
            FileStream fs = File.OpenRead(file);
            FileLen = (int)fs.Length;
            fArray = new byte[(FileLen)];
            BytesToRead = FileLen;
            // Replaces the caller's array with one of the file's exact length; Read may return
            // fewer bytes than asked, so the loop advances the offset and shrinks the remaining
            // count until all bytes are in.
            while (j < FileLen)
            {
                int n = fs.Read(fArray, j, BytesToRead);
                BytesToRead -= n;
                j += n;
            }
            fs.Close();
        }

        /// <summary>
        /// Compares header byte 2 with the product code the device reported; fArray must hold at
        /// least 3 bytes.
        /// </summary>
        public static bool CheckProductCode(byte[] fArray, byte deviceProductCode)
        {
            byte fileProductCode = fArray[INDEX_PRODUCT_CODE];
            if (fileProductCode == deviceProductCode) return true;
            return false;
        }

        public static bool CheckMajorMinor(byte[] fArray, byte deviceMajor, byte deviceMinor1, byte deviceMinor2)
        {
            byte fileMajorVersion = fArray[INDEX_VERSION_MAJOR];
            byte fileMinorVersion = fArray[INDEX_VERSION_MINOR];
            // Packs the two device minor digits as high and low nibble: digits 2 and 5 give 0x25,
            // which is 37, compared with the file's minor byte.
            byte deviceMinorVersion = (byte)((deviceMinor1 << 4) | deviceMinor2);
            // The file must be strictly newer, with either a higher major or the same major and a
            // higher minor; an equal version fails.
            if ((fileMajorVersion > deviceMajor) || ((fileMajorVersion == deviceMajor) && (fileMinorVersion > deviceMinorVersion))) return true;
            return false;
            
        }

        public static int ValidateFile(string file, ref byte[] fileArray, byte deviceProductCode, byte deviceMajor, byte deviceMinor1, byte deviceMinor2)
        {
      
            // The checks run in this order, and the first failure is returned; fileArray is filled
            // before any check, so it holds the file even when validation fails.
            OpenFileAndFillArray(file, ref fileArray);

            if (!CheckCRC(fileArray))
            {
                return ERROR_CRC_SOURCE_FILE;
            }

            if (!CheckProductCode(fileArray, deviceProductCode))
            {
                return ERROR_INVALID_PRODUCT_CODE;
            }

            if (!CheckMajorMinor(fileArray, deviceMajor, deviceMinor1, deviceMinor2))
            {
                return ERROR_FILE_INVALID_VERSION;
            }

            return WAS_SUCCESSFUL;
            
        }
        #endregion Validation Functions
      
        #region Helper Function
        /// <summary>
        /// Gets the page count from file size.
        /// </summary>
        /// <param name="fSize">Size of the f.</param>
        /// <returns></returns>
        static private ushort GetPageCountFromFileSize(int fSize)
        {
            // Integer division drops a partial page: 600 bytes give 2.
            return (ushort)(fSize / DATAFLASH_PAGE_SIZE);
        }

        #endregion Helper Function

        #region Public Functions
        public static string GetProductNameFromProductCode(int ProductCode)
        {
            // Codes 2 to 7 map to names; any other value, including the 0 the form holds before a
            // unit is queried, gives the fallback text.
            switch (ProductCode)
            {
                case PRODUCT_HD_455:
                    return "HD-455 v1";

                case PRODUCT_HD_266:
                    return "HD-266 v1";
                case PRODUCT_HD_275:
                    return "HD-275 v1";
                case PRODUCT_HD_455_HW_VER_1_1:
                    return "HD-455 hw v1.1";
                case PRODUCT_HD_266_HW_VER_1_1:
                    return "HD-266 hw v1.1";
                case PRODUCT_HD_275_HW_VER_1_1:
                    return "HD-275 hw v1.1";

            }
            return "Invalid Product Code";
        }

        /// <summary>
        /// Queries one channel's settings and decodes them into unitSettings; returns false when no
        /// device is found, no reply arrives in time, or the reply lacks its start or end marker.
        /// </summary>
        public static bool GetSettings(byte productCode, byte ChannelNumber, UnitSettings unitSettings)
        {
            int i = 0;

            // Receives SETTINGS_RECEIVE_TRANSFER_PACKETS reports of 64 bytes, which is one block.
            byte[] DataArray = new byte[TOTAL_SETTINGS_TRANSFER_LENGTH];
            if (!AtmelHIDwrapper.FindHIDdevice())
            {
                return false;
            }

            // Send query packet
            byte[] ToSend = new byte[64];
            byte[] recBuffer = new byte[65];

            ToSend[0] = 0x99;
            ToSend[1] = 0xAA;
            ToSend[2] = 0x66;
            ToSend[3] = 0x55;
            // A serial-data request to the given channel: byte 6 is the payload length (1) and
            // byte 7 is the single payload byte, the settings query.
            ToSend[4] = COMMAND_TRANSFER_SERIAL_DATA;
	        ToSend[5] = ChannelNumber;
            ToSend[6] = QUERY_LENGTH;

            ToSend[7] = QUERY_SETTINGS_DATA;
            for (int j = 8; j < 64; j++)
            {
                ToSend[j] = 0x0;
            }
            AtmelHIDwrapper.WriteData(ToSend);

            for (i = 0; i < SETTINGS_RECEIVE_TRANSFER_PACKETS; i++)
            {
                int j = 0;
                // Polls up to about 62 times at 200 ms, roughly 12 seconds, before giving up.
                while (!AtmelHIDwrapper.ReadData(recBuffer))
                {
                    if (j++ > 60)
                    {
                        AtmelHIDwrapper.CloseDevice();
                        return false;
                    }
                    System.Threading.Thread.Sleep(200);
                }
                // Copies bytes 0 to 63 of the reply; the 65th byte of the buffer is not used.
                Array.Copy(recBuffer, 0, DataArray, i * BYTES_PER_TRANSFER_PACKET, BYTES_PER_TRANSFER_PACKET);
            }
            AtmelHIDwrapper.CloseDevice();
             
            // A valid reply starts with SETTINGS_DATA_START_CHAR and ends with SETTINGS_DATA_END_CHAR
            // at byte 63.
            if (DataArray[0] == SETTINGS_DATA_START_CHAR && DataArray[(TOTAL_SETTINGS_TRANSFER_LENGTH - 1)] == SETTINGS_DATA_END_CHAR)
            {
                // StoreSettings indexes channelSettings with ChannelNumber, so the channel number
                // must be below 6.
                StoreSettings(productCode, ref DataArray, unitSettings, ChannelNumber);
            }
            else
            {
              return false;
            }

            return true;
        }
        
        /// <summary>
        /// Stores the settings.
        /// </summary>
        /// <param name="settings">The settings array.</param>
        /// <param name="unitSettings">The unit settings.</param>
        /// <param name="channelNumber">The channel number.</param>
        static void StoreSettings(byte productCode, ref byte[] settings, UnitSettings unitSettings, int channelNumber) 
        {
         
          // Writes into one of the six preallocated channels, so channelNumber must be below 6.
          ChannelSettings cSettings = unitSettings.channelSettings[channelNumber];
          if (channelNumber == 0)
          {
              // Only channel 0's reply sets the channel count: a slave count of 2 gives 3
              // channels, and a byte of 255 wraps to 0 through the byte cast.
              unitSettings.NumberOfChannels = (byte)(settings[NUMBER_OF_SLAVES_INDEX] + 1);
          } 


        //Keyer 1 (Main Window)
            cSettings.windowSettings[0].HorizSize = (byte)(settings[KEYER1_HORZ_SIZE_INDEX]  + 1);
            // Device bytes are offset from display values: sizes are stored one less, positions
            // one more, background brightness two more and character brightness three more, and
            // PackSettingsData reverses this; a stored horizontal size of 9 shows as 10.
            cSettings.windowSettings[0].VertSize = (byte)(settings[KEYER1_VERT_SIZE_INDEX] + 1) ;
            cSettings.windowSettings[0].Transparency = settings[KEYER1_TRANSPARENCY_INDEX] ;
            cSettings.windowSettings[0].VertPosition = (byte)(settings[KEYER1_VERT_POS_INDEX] - 1);
            cSettings.windowSettings[0].HorizPosition = (byte)(settings[KEYER1_HORZ_POS_INDEX] - 1);
            cSettings.windowSettings[0].ForegroundColor = settings[KEYER1_FORE_COLOR_INDEX];
            cSettings.windowSettings[0].BackgroundBrightness = (byte)(settings[KEYER1_BACK_BRIGHTNESS_INDEX] - 2);
            // Subtraction wraps in the byte cast, so a raw byte of 0 or 1 becomes 254 or 255 and
            // is clamped to 55.
            if (cSettings.windowSettings[0].BackgroundBrightness > 55) cSettings.windowSettings[0].BackgroundBrightness = 55;
            cSettings.windowSettings[0].CharacterBrightness = (byte)(settings[KEYER1_FORE_BRIGHTNESS_INDEX] - 3);
            // Any result above 55, whether from wrapping (raw 0 gives 253) or from a raw byte
            // above 58, is replaced by 1 rather than clamped.
            if (cSettings.windowSettings[0].CharacterBrightness > 55) cSettings.windowSettings[0].CharacterBrightness = 1;
            cSettings.windowSettings[0].DisplayMode = settings[KEYER1_DISPLAYMODE_INDEX];
        //keyer 2
            cSettings.windowSettings[1].HorizSize = (byte)(settings[KEYER2_HORZ_SIZE_INDEX] + 1);
            // The second window uses the same offsets and limits at its own indexes.
            cSettings.windowSettings[1].VertSize = (byte)(settings[KEYER2_VERT_SIZE_INDEX] + 1);
            cSettings.windowSettings[1].Transparency = settings[KEYER2_TRANSPARENCY_INDEX] ;
            cSettings.windowSettings[1].VertPosition = (byte)(settings[KEYER2_VERT_POS_INDEX] - 1);
            cSettings.windowSettings[1].HorizPosition = (byte)(settings[KEYER2_HORZ_POS_INDEX] - 1);
            cSettings.windowSettings[1].ForegroundColor = settings[KEYER2_FORE_COLOR_INDEX];
            cSettings.windowSettings[1].BackgroundBrightness = (byte)(settings[KEYER2_BACK_BRIGHTNESS_INDEX] - 2);
            if (cSettings.windowSettings[1].BackgroundBrightness > 55) cSettings.windowSettings[1].BackgroundBrightness =55;
            cSettings.windowSettings[1].CharacterBrightness = (byte)(settings[KEYER2_FORE_BRIGHTNESS_INDEX] - 3);
            if (cSettings.windowSettings[1].CharacterBrightness > 55) cSettings.windowSettings[1].CharacterBrightness = 1;
            cSettings.windowSettings[1].DisplayMode = settings[KEYER2_DISPLAYMODE_INDEX];

            // Builds the text from the 30 bytes at 20 to 49, each byte becoming the char of the
            // same code, then trims surrounding whitespace, which removes the space padding
            // PackSettingsData writes; the length byte at 52 is not read.
            cSettings.windowSettings[0].Text = "";
            for(int i = 0; i < 30; i++)
            {
                cSettings.windowSettings[0].Text = cSettings.windowSettings[0].Text + Convert.ToString(Convert.ToChar(settings[(KEYER1_TEXT_INDEX+i)]));
            }
            cSettings.windowSettings[0].Text = cSettings.windowSettings[0].Text.Trim();
            // ReadMode is taken for every product, but the fields below only for the six known
            // codes, so any other code leaves them unchanged.
            cSettings.ReadMode = settings[READ_MODE_INDEX];
            switch(productCode){
            case PRODUCT_HD_266:			
                cSettings.SMPTEdateEncoding = settings[SMPTE_DATE_ENCODING_INDEX] ;
                cSettings.DVITCReadControl = settings[DV_READ_CONTROL_INDEX];
                cSettings.Timezone = settings[TIMEZONE_INDEX];
                cSettings.Flags = settings[FLAGS_INDEX];
                cSettings.DateMode = settings[DTMODE_INDEX];
            break;
            case PRODUCT_HD_266_HW_VER_1_1:			
                cSettings.SMPTEdateEncoding = settings[SMPTE_DATE_ENCODING_INDEX] ;
                cSettings.DVITCReadControl = settings[DV_READ_CONTROL_INDEX];
                cSettings.Timezone = settings[TIMEZONE_INDEX];
                cSettings.Flags = settings[FLAGS_INDEX];
                cSettings.DateMode = settings[DTMODE_INDEX];
            break;
            case PRODUCT_HD_275:			
                cSettings.Flags = settings[FLAGS_INDEX];
            break;
            case PRODUCT_HD_275_HW_VER_1_1:			
                cSettings.Flags = settings[FLAGS_INDEX];
            break;		
            case PRODUCT_HD_455:			
                cSettings.DVITCGenControl = settings[DV_GEN_CONTROL_INDEX];
                cSettings.DVITCReadControl = settings[DV_READ_CONTROL_INDEX];
                cSettings.RP188GenControl = settings[RP188_GEN_CONTROL_INDEX];
                cSettings.Flags = settings[FLAGS_INDEX];
            break;		
            case PRODUCT_HD_455_HW_VER_1_1:			
                cSettings.DVITCGenControl = settings[DV_GEN_CONTROL_INDEX];
                cSettings.DVITCReadControl = settings[DV_READ_CONTROL_INDEX];
                cSettings.RP188GenControl = settings[RP188_GEN_CONTROL_INDEX];
                cSettings.Flags = settings[FLAGS_INDEX];
            break;	
            }
        }

        static private void PackSettingsData(ref ChannelSettings channelSettings, byte[] Data, byte productCode)
        {
	        // Fields not written below, such as bytes 59 to 62 and bytes a product does not use,
	        // keep whatever Data held; SendSettings passes a fresh zeroed array.
	        Data[0]= 0x00;
	        Data[1]= 0x00; //Always zero, place holder for number of channels
            Data[KEYER1_DISPLAYMODE_INDEX] = (byte)channelSettings.windowSettings[0].DisplayMode;
            // Reverses StoreSettings' offsets: a horizontal size of 10 is sent as 9, and a
            // character brightness of 5 as 8.
            Data[KEYER1_HORZ_SIZE_INDEX] = (byte)(channelSettings.windowSettings[0].HorizSize - 1);
            Data[KEYER1_VERT_POS_INDEX] = (byte)(channelSettings.windowSettings[0].VertPosition + 1);
            Data[KEYER1_HORZ_POS_INDEX] = (byte)(channelSettings.windowSettings[0].HorizPosition + 1);
            Data[KEYER1_VERT_SIZE_INDEX] = (byte)(channelSettings.windowSettings[0].VertSize - 1);
            Data[KEYER1_FORE_BRIGHTNESS_INDEX] = (byte)(channelSettings.windowSettings[0].CharacterBrightness + 3);
            Data[KEYER1_BACK_BRIGHTNESS_INDEX] = (byte)(channelSettings.windowSettings[0].BackgroundBrightness + 2);
            Data[KEYER1_FORE_COLOR_INDEX] = (byte)channelSettings.windowSettings[0].ForegroundColor;
       		Data[KEYER1_TRANSPARENCY_INDEX] = (byte)channelSettings.windowSettings[0].Transparency;
           
            Data[KEYER2_DISPLAYMODE_INDEX] = (byte)channelSettings.windowSettings[1].DisplayMode;
            Data[KEYER2_HORZ_SIZE_INDEX] = (byte)(channelSettings.windowSettings[1].HorizSize - 1);
            Data[KEYER2_VERT_POS_INDEX] = (byte)(channelSettings.windowSettings[1].VertPosition + 1);
            Data[KEYER2_HORZ_POS_INDEX] = (byte)(channelSettings.windowSettings[1].HorizPosition + 1);
            Data[KEYER2_VERT_SIZE_INDEX] = (byte)(channelSettings.windowSettings[1].VertSize - 1);
            Data[KEYER2_FORE_BRIGHTNESS_INDEX] = (byte)(channelSettings.windowSettings[1].CharacterBrightness + 3);
            Data[KEYER2_BACK_BRIGHTNESS_INDEX] = (byte)(channelSettings.windowSettings[1].BackgroundBrightness + 2);
            Data[KEYER2_FORE_COLOR_INDEX] = (byte)channelSettings.windowSettings[1].ForegroundColor;
            Data[KEYER2_TRANSPARENCY_INDEX] = (byte)channelSettings.windowSettings[1].Transparency;
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
	  
            // ASCIIEncoding replaces characters outside ASCII with '?', and the result is cut to
            // 30 bytes.
            byte[] toConvert = enc.GetBytes(channelSettings.windowSettings[0].Text);
            int l = toConvert.GetLength(0);
            if (l > 30) l = 30;
            // Pads all 32 bytes from 20 to 51 with spaces before copying, so shorter text is
            // space-filled; byte 52 holds the unpadded count.
            for (int i = KEYER1_TEXT_INDEX; i < KEYER1_TEXT_LENGTH_INDEX; i++)
            {
                Data[i] = 0x20;
            }

            Array.Copy(toConvert, 0, Data, KEYER1_TEXT_INDEX, l);
            Data[KEYER1_TEXT_LENGTH_INDEX] = (byte)l;
            // Flags and ReadMode are written for every product, other fields only for known codes;
            // codes 4 and 7 add nothing more.
            Data[FLAGS_INDEX] = channelSettings.Flags;
            Data[READ_MODE_INDEX] =  channelSettings.ReadMode;
            switch (productCode)
            {
                case PRODUCT_HD_266:
                    Data[SMPTE_DATE_ENCODING_INDEX] = (byte)channelSettings.SMPTEdateEncoding;
                    Data[DV_READ_CONTROL_INDEX] = (byte)channelSettings.DVITCReadControl;
                    Data[TIMEZONE_INDEX] = (byte)channelSettings.Timezone;
                    Data[DTMODE_INDEX] = (byte)channelSettings.DateMode;
                    break;
                case PRODUCT_HD_266_HW_VER_1_1:
                    Data[SMPTE_DATE_ENCODING_INDEX] = (byte)channelSettings.SMPTEdateEncoding;
                    Data[DV_READ_CONTROL_INDEX] = (byte)channelSettings.DVITCReadControl;
                    Data[TIMEZONE_INDEX] = (byte)channelSettings.Timezone;
                    Data[DTMODE_INDEX] = (byte)channelSettings.DateMode;
                    break;
                case PRODUCT_HD_275:
                    break;
                case PRODUCT_HD_275_HW_VER_1_1:
                    break;                     
                case PRODUCT_HD_455:
                    Data[DV_GEN_CONTROL_INDEX] = channelSettings.DVITCGenControl;
                    Data[DV_READ_CONTROL_INDEX] = (byte)channelSettings.DVITCReadControl;
                    Data[RP188_GEN_CONTROL_INDEX] = channelSettings.RP188GenControl;
                    break;
                case PRODUCT_HD_455_HW_VER_1_1:
                    Data[DV_GEN_CONTROL_INDEX] = channelSettings.DVITCGenControl;
                    Data[DV_READ_CONTROL_INDEX] = (byte)channelSettings.DVITCReadControl;
                    Data[RP188_GEN_CONTROL_INDEX] = channelSettings.RP188GenControl;
                    break;               
            }
	        // End marker at byte 63, the same marker GetSettings requires in replies.
	        Data[TOTAL_SETTINGS_TRANSFER_LENGTH - 1] = SETTINGS_DATA_END_CHAR;
        }


        public static int SendSettings(ref ChannelSettings channelSettings, byte channelNumber, byte productCode)
        {
            // The block is packed before the device is opened, so it is built even when no unit is
            // found.
            byte[] toSend = new byte[64];
            PackSettingsData(ref channelSettings, toSend, productCode);
            int j = 0;

            // Get hardware details
            if (!AtmelHIDwrapper.FindHIDdevice())
            {
                return 0;
            }

            // Send settings packets
            byte[] dataToSend = new byte[64];
            dataToSend[0] = 0x99;
            dataToSend[1] = 0xAA;
            dataToSend[2] = 0x66;
            dataToSend[3] = 0x55;
            dataToSend[4] = COMMAND_TRANSFER_SERIAL_DATA;
	        dataToSend[5] = channelNumber;
            // Byte 6 is the payload length: the first packet carries block bytes 0 to 56 (57
            // bytes) at 7 to 63, which fills it exactly.
            dataToSend[6] = FLAGS_INDEX;
            Array.Copy(toSend, 0, dataToSend, 7, FLAGS_INDEX);

             AtmelHIDwrapper.WriteData(dataToSend);
             // The second packet carries the remaining 7 bytes, 57 to 63 (flags, date mode, zero
             // bytes and the end marker), at 7 to 13; bytes 14 to 63 still hold first-packet data.
             dataToSend[6] = 0x07;
             Array.Copy(toSend, FLAGS_INDEX, dataToSend, 7, 7);
             AtmelHIDwrapper.WriteData(dataToSend);
            System.Threading.Thread.Sleep(100);

            for (j = 7; j < 64; j++)
            {
                dataToSend[j] = 0x0;
            }
            // The resync request is addressed to channel 0 with a one-byte payload, whichever
            // channel was written.
            dataToSend[5] = 0x00;
            dataToSend[6] = 0x01;
            dataToSend[7] = UC_RESYNC_SLAVES;
             AtmelHIDwrapper.WriteData(dataToSend);
             AtmelHIDwrapper.CloseDevice();
             // Returns 1 once a device was found and the three packets were passed to WriteData;
             // write results are not checked.
             return 1;
        }
        public static int Upload6440File(byte[] file)
        {
            
            // SendHeaderPacket6440 opens the device itself, and both branches close it; the whole
            // file is sent as blocks, with no header split off as in UploadFileProc.
            int status = SendHeaderPacket6440(ref file);

            if (status == WAS_SUCCESSFUL)
            {
                status = Send6440FileData(ref file);
                AtmelHIDwrapper.CloseDevice();
                return status;
            }
            else
            {
                AtmelHIDwrapper.CloseDevice();
                return status;
            }
        }

        static int SendHeaderPacket6440(ref byte[] fData)
        {
            if (!AtmelHIDwrapper.FindHIDdevice()) return ERROR_NO_CONNECTION;
            
            byte[] ToSend = new byte[64];
            ToSend[0] = 0x99;
            ToSend[1] = 0xAA;
            ToSend[2] = 0x66;
            ToSend[3] = 0x55;
            ToSend[4] = COMMAND_UPLOAD_6440_FILE;
            // Counts whole 64-byte blocks and sends the count as two bytes, divided by 64 and
            // remainder: 8192 bytes give 128 blocks, sent as 2 and 0.
            ushort FileSize = (ushort)(fData.Length / 64);
            ToSend[5]  = (byte) (FileSize / 64);
		    ToSend[6]  = (byte) (FileSize % 64);
		    for(int i=7; i < 64; i++)
		    {
                ToSend[i]	= 0x0;
		    }  
            int j = 0;
            byte[] recBuffer = new byte[65];

            AtmelHIDwrapper.WriteData(ToSend);         
            // Any report within five tries 200 ms apart counts as acceptance; its contents are not
            // inspected.
            while (j < 5)
            {
                if (AtmelHIDwrapper.ReadData(recBuffer))
                {
                    return WAS_SUCCESSFUL;
                }
                System.Threading.Thread.Sleep(200);
                j++;
            }

              return ERROR_NO_CONNECTION;
        }

        static private int Send6440FileData(ref byte[] fData)
        {
            ushort i;
            ushort FileSize = (ushort)(fData.Length / 64);
            // Each write is 65 bytes: 64 file bytes at 0 to 63 and a last byte that stays zero.
            byte[] dataToSend = new byte[65];

            FileUploadStatusArgs fs = new FileUploadStatusArgs();
            Array.Clear(dataToSend, 0, 64);
            for (i = 0; i < FileSize; i++)
            {            
                    // A trailing part shorter than 64 bytes is not sent, matching the whole-block
                    // count in the header.
                    Array.Copy(fData, i * 64, dataToSend, 0, 64);
                     AtmelHIDwrapper.WriteData(dataToSend);
                    // Progress as in SendFileData: after 64 of 128 blocks it reads 50.
                    fs.PercentageDone =(int)( ((float) (i+1) / (float)FileSize) * 100);
                    fs.Status = "Uploading firmware file: " + fs.PercentageDone.ToString() + "%";
                    Application.DoEvents();
                    OnFileUploadStatusChanged(fs);
            }
            fs.Status = "Initializing ...";
            Application.DoEvents();
            OnFileUploadStatusChanged(fs);
            System.Threading.Thread.Sleep(1000);
            Application.DoEvents();
            // WAS_SUCCESSFUL once the loop ends; WriteData results are not checked.
            return WAS_SUCCESSFUL;
        }
          
        private static void OnFileUploadStatusChanged(FileUploadStatusArgs fa)
        {
            // With no subscriber the event is null and nothing is raised; handlers run
            // synchronously before the upload continues.
            if (FileUploadStatusChanged != null)
            {
                FileUploadStatusChanged(fa);
            }
        }
        #endregion Public Functions

        #endregion File Upload
    }
    
    
    #region Delegates
    /// <summary>
    /// Handler signature for FileUploadStatusChanged, taking the args without a sender.
    /// </summary>
    public delegate void FileUploadStatusHandler(FileUploadStatusArgs e);
    #endregion Delegates

   
    #region Event Args

    /// <summary>
    /// Progress payload: a status line and a whole percentage, which the upload loops keep between
    /// 1 and 100 once they start.
    /// </summary>
    public class FileUploadStatusArgs : System.EventArgs
    {
        public string Status;
        public int PercentageDone= 0;

    }
    #endregion Event Args
}
