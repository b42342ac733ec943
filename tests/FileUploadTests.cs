/*
 * Writes firmware files to temporary paths and checks that FileUpload.ValidateFile accepts a
 * matching file, and returns a separate error code for a wrong product code, a too-high required
 * version or changed data. UploadTests reuses WriteFirmwareFile.
 */
using System.IO;
using Xunit;

namespace HD455.Tests
{
    public class FileUploadTests
    {
        /// <summary>
        /// Writes a firmware file: the 16-byte header (major, minor, product code, month, day, year,
        /// CRC high, CRC low, zeros), then the data.
        /// </summary>
        internal static string WriteFirmwareFile(byte major, byte minor, byte productCode, byte[] data)
        {
            // The CRC is computed over the data bytes only, starting from 0, so the header bytes
            // do not affect it.
            ushort dataCrc = crc.getMessageCrc(data, (uint)data.Length, 0);
            byte[] file = new byte[16 + data.Length];
            file[0] = major;
            file[1] = minor;
            file[2] = productCode;
            file[3] = 12;
            file[4] = 13;
            file[5] = 26;
            // The CRC is stored high byte first: a CRC of 0x1234 puts 0x12 in byte 6 and 0x34 in
            // byte 7.
            file[6] = (byte)(dataCrc / 256);
            file[7] = (byte)(dataCrc % 256);
            // Bytes 8 to 15 keep the zeros from array creation, and the data starts at offset 16.
            data.CopyTo(file, 16);
            string fileName = Path.GetTempFileName();
            File.WriteAllBytes(fileName, file);
            return fileName;
        }

        [Fact]
        public void ValidateFileChecksCrcThenProductThenVersion()
        {
            byte[] data = new byte[2 * FileUpload.DATAFLASH_PAGE_SIZE];
            for (int i = 0; i < data.Length; i++) data[i] = (byte)(i * 7);
            byte[] fileArray = null;

            string good = WriteFirmwareFile(1, 0x26, FileUpload.PRODUCT_HD_455, data);
            Assert.Equal(FileUpload.WAS_SUCCESSFUL, FileUpload.ValidateFile(good, ref fileArray, FileUpload.PRODUCT_HD_455, 1, 2, 5));
            Assert.Equal(FileUpload.ERROR_INVALID_PRODUCT_CODE, FileUpload.ValidateFile(good, ref fileArray, FileUpload.PRODUCT_HD_266, 1, 2, 5));
            // With minor byte 0x26, the file passes a required version of 1.2.5 but fails 1.2.6.
            Assert.Equal(FileUpload.ERROR_FILE_INVALID_VERSION, FileUpload.ValidateFile(good, ref fileArray, FileUpload.PRODUCT_HD_455, 1, 2, 6));

            byte[] changed = File.ReadAllBytes(good);
            // Byte 100 is data offset 84, so flipping its low bit leaves the header unchanged but
            // no longer matches the stored CRC.
            changed[100] ^= 1;
            File.WriteAllBytes(good, changed);
            Assert.Equal(FileUpload.ERROR_CRC_SOURCE_FILE, FileUpload.ValidateFile(good, ref fileArray, FileUpload.PRODUCT_HD_455, 1, 2, 5));
            File.Delete(good);
        }
    }
}
