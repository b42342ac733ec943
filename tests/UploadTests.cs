/*
 * Drives firmware and 6440 uploads through the main window, using the helpers from the other two
 * test classes. The firmware test uploads a file newer than the unit, reconnects to see the new
 * version, and then expects the same file to be refused. The 6440 test expects an upload while
 * connected to succeed and one after unplugging to fail.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HD455.Tests
{
    public class UploadTests
    {
        [Fact]
        public void FirmwareNewerThanTheUnitIsTakenOnAndTheSameFileIsThenRefused()
        {
            byte[] data = new byte[3 * FileUpload.DATAFLASH_PAGE_SIZE];
            // The fixed seed gives the same data bytes on every run.
            new Random(5).NextBytes(data);
            string file = FileUploadTests.WriteFirmwareFile(1, 0x26, FileUpload.PRODUCT_HD_455, data);
            using (frmPatternGenControlPanel window = MainWindowTests.ShowWindow(FileUpload.PRODUCT_HD_455, "1.2.5"))
            {
                MainWindowTests.Click(window, "btnConnect");
                window.UploadFirmwareFile(file);
                Assert.Equal("Firmware uploaded", MainWindowTests.Find<Label>(window, "lblStatus").Text);
                ProgressBar progress = MainWindowTests.Find<ProgressBar>(window, "progressBar");
                Assert.Equal(100, progress.Value);

                // After reconnecting, the unit reports the uploaded file's version, 1.26.
                MainWindowTests.Click(window, "btnConnect");
                Assert.Equal("HD-455 v1, firmware 1.26", MainWindowTests.Find<Label>(window, "lblProduct").Text);

                // The bar is reset so the check below shows the refused upload did not move it.
                progress.Value = 0;
                window.UploadFirmwareFile(file);
                Assert.Equal("The file's version is not newer than the unit's", MainWindowTests.Find<Label>(window, "lblStatus").Text);
                Assert.Equal(0, progress.Value);
            }
            File.Delete(file);
        }

        [Fact]
        public void A6440FileIsUploadedOnlyWhenAUnitIsConnected()
        {
            string file = Path.GetTempFileName();
            // Ten 64-byte blocks of zeros.
            File.WriteAllBytes(file, new byte[10 * 64]);
            using (frmPatternGenControlPanel window = MainWindowTests.ShowWindow(FileUpload.PRODUCT_HD_455, "1.2.5"))
            {
                MainWindowTests.Click(window, "btnConnect");
                window.Upload6440File(file);
                Assert.Equal("6440 file uploaded", MainWindowTests.Find<Label>(window, "lblStatus").Text);

                // The window is not reconnected; the upload itself has to find that no unit is
                // present.
                Environment.SetEnvironmentVariable("ATUSBHID_UNPLUGGED", "1");
                window.Upload6440File(file);
                Assert.Equal("No unit connected", MainWindowTests.Find<Label>(window, "lblStatus").Text);
            }
            File.Delete(file);
        }
    }
}
