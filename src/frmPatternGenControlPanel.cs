/*
 * Runs the main window, which lets a user query a unit, read and edit one channel's settings, and
 * upload firmware or 6440 files, all through FileUpload's static methods. Connect should come
 * first: it stores the product code and firmware digits in deviceSettings and _DeviceProductCode.
 * These decide which settings fields are exchanged and which firmware files pass validation.
 * unitSettings holds the six channels, ChannelNumber picks the one that the controls show, read
 * and send, and ShowChannelSettings and the Store helpers copy values between the controls and
 * that model.
 */
using System;
using System.Windows.Forms;

namespace HD455
{
    public partial class frmPatternGenControlPanel : Form
    {
        #region Variables

        /// <summary>
        /// Model that FileUpload.GetSettings writes into; it starts with six zeroed channels.
        /// </summary>
        UnitSettings unitSettings = new UnitSettings();
        int ChannelNumber = 0;
        /// <summary>
        /// Filled by IsConnected: [0] product code, [1] major version, [2] and [3] minor digits;
        /// all zero until Connect succeeds.
        /// </summary>
        byte[] deviceSettings = new byte[64];
        /// <summary>
        /// Zero until Connect; while it is 0, settings exchanges skip every product-specific field.
        /// </summary>
        private byte _DeviceProductCode = 0; //added for early detection of correct firmware being uploaded
        private bool _FileTransferInProgress = false;
        bool PIC_Receiving_Data = false;
        delegate void enableControlCallback(Control c, bool e);
        #endregion Variables

        public frmPatternGenControlPanel()
        {
            InitializeComponent();
            // Combos are filled with enum names in value order, and every enum here starts at 0
            // with no gaps, so a SelectedIndex equals the byte value sent to or read from the
            // unit.
            cmbDisplayMode1.Items.AddRange(Enum.GetNames(typeof(GEN_MODES_6440)));
            cmbDisplayMode2.Items.AddRange(Enum.GetNames(typeof(GEN_MODES_6440)));
            cmbReadMode.Items.AddRange(Enum.GetNames(typeof(READ_MODE)));
            cmbDateMode.Items.AddRange(Enum.GetNames(typeof(DATE_MODE)));
            cmbSMPTEdateEncoding.Items.AddRange(Enum.GetNames(typeof(SMPTE_DATE_ENCODING)));
            cmbDVITCReadControl.Items.AddRange(Enum.GetNames(typeof(DVITC_READ_CONTROL)));
            cmbDVITCGenControl.Items.AddRange(Enum.GetNames(typeof(DVITC_GEN_CONTROL)));
            cmbRP188GenControl.Items.AddRange(Enum.GetNames(typeof(RP188_GEN_CONTROL)));
            // Shows channel 0's zero defaults, so every combo has a selection from the start.
            ShowChannelSettings();
        }

        #region Event Handlers
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (FileUpload.IsConnected(ref deviceSettings))
            {
                _DeviceProductCode = deviceSettings[0];
                // The two minor digits are joined as text: bytes 1, 2 and 5 show as "1.25".
                lblProduct.Text = FileUpload.GetProductNameFromProductCode(_DeviceProductCode) + ", firmware " + deviceSettings[1] + "." + deviceSettings[2] + deviceSettings[3];
            }
            else
            {
                lblProduct.Text = "No unit connected";
            }
        }

        private void nudChannel_ValueChanged(object sender, EventArgs e)
        {
            // The value indexes a six-element array, so the selector must stay within 0 to 5.
            ChannelNumber = (int)nudChannel.Value;
            ShowChannelSettings();
        }

        private void btnReadSettings_Click(object sender, EventArgs e)
        {
            // Reads only the selected channel; on failure the model and controls are left as they
            // were.
            if (!FileUpload.GetSettings(_DeviceProductCode, (byte)ChannelNumber, unitSettings))
            {
                lblStatus.Text = "The settings could not be read";
                return;
            }
            if (ChannelNumber == 0)
            {
                // Channel 0's reply carries the channel count, so reading it sets the selector's
                // range: 3 channels allow 0 to 2.
                nudChannel.Maximum = unitSettings.NumberOfChannels - 1;
            }
            ShowChannelSettings();
            lblStatus.Text = "Settings read";
        }

        private void btnSendSettings_Click(object sender, EventArgs e)
        {
            // Copies every control into the selected channel's model first, so switching back to
            // this channel later shows what was sent.
            ChannelSettings channel = unitSettings.channelSettings[ChannelNumber];
            StoreWindowSetting(channel.windowSettings[0], cmbDisplayMode1, nudHorizSize1, nudVertSize1, nudHorizPosition1, nudVertPosition1, nudForegroundColor1, nudTransparency1, nudCharacterBrightness1, nudBackgroundBrightness1);
            StoreWindowSetting(channel.windowSettings[1], cmbDisplayMode2, nudHorizSize2, nudVertSize2, nudHorizPosition2, nudVertPosition2, nudForegroundColor2, nudTransparency2, nudCharacterBrightness2, nudBackgroundBrightness2);
            // Only the first window has text; PackSettingsData ignores the second window's Text.
            channel.windowSettings[0].Text = txtText1.Text;
            channel.ReadMode = (byte)cmbReadMode.SelectedIndex;
            channel.DateMode = (byte)cmbDateMode.SelectedIndex;
            channel.SMPTEdateEncoding = (byte)cmbSMPTEdateEncoding.SelectedIndex;
            channel.DVITCReadControl = (byte)cmbDVITCReadControl.SelectedIndex;
            channel.DVITCGenControl = (byte)cmbDVITCGenControl.SelectedIndex;
            channel.RP188GenControl = (byte)cmbRP188GenControl.SelectedIndex;
            channel.Timezone = (byte)nudTimezone.Value;
            channel.Flags = (byte)nudFlags.Value;
            // SendSettings returns 0 only when no device is found, so this status reflects nothing
            // more than that.
            if (FileUpload.SendSettings(ref unitSettings.channelSettings[ChannelNumber], (byte)ChannelNumber, _DeviceProductCode) == 1)
            {
                lblStatus.Text = "Settings sent";
            }
            else
            {
                lblStatus.Text = "No unit connected";
            }
        }

        private void btnUploadFirmware_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                UploadFirmwareFile(openFileDialog.FileName);
            }
        }

        private void btnUpload6440_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Upload6440File(openFileDialog.FileName);
            }
        }

        private void FileUpload_FileUploadStatusChanged(FileUploadStatusArgs e)
        {
            // Called from inside the upload loops on the UI thread, so the controls can be set
            // directly.
            lblStatus.Text = e.Status;
            progressBar.Value = e.PercentageDone;
        }
        #endregion Event Handlers

        #region Uploads
        /// <summary>
        /// Checks the firmware file against the connected unit, then uploads it.
        /// </summary>
        internal void UploadFirmwareFile(string fileName)
        {
            byte[] fileArray = null;
            // Validation uses the product code and version digits from the last Connect;
            // WAS_SUCCESSFUL falls through to the upload.
            switch (FileUpload.ValidateFile(fileName, ref fileArray, _DeviceProductCode, deviceSettings[1], deviceSettings[2], deviceSettings[3]))
            {
                case FileUpload.ERROR_CRC_SOURCE_FILE:
                    lblStatus.Text = "The file's CRC is wrong";
                    return;
                case FileUpload.ERROR_INVALID_PRODUCT_CODE:
                    lblStatus.Text = "The file is for another product";
                    return;
                case FileUpload.ERROR_FILE_INVALID_VERSION:
                    lblStatus.Text = "The file's version is not newer than the unit's";
                    return;
            }
            // Subscribing and disabling the buttons bracket the blocking upload, so the two calls
            // must stay paired or the handler stays attached.
            SetFileTransferInProgress(true);
            int result = FileUpload.UploadFile(ref fileArray);
            SetFileTransferInProgress(false);
            if (result == FileUpload.WAS_SUCCESSFUL)
            {
                lblStatus.Text = "Firmware uploaded";
            }
            else if (result == FileUpload.ERROR_INVALID_PRODUCT_CODE)
            {
                lblStatus.Text = "The unit refused the file";
            }
            else
            {
                // UploadFile's only other result is ERROR_NO_CONNECTION.
                lblStatus.Text = "No unit connected";
            }
        }

        internal void Upload6440File(string fileName)
        {
            byte[] fileArray = null;
            // No validation here: the file is sent as read, and any reply to its header counts as
            // acceptance.
            FileUpload.OpenFileAndFillArray(fileName, ref fileArray);
            SetFileTransferInProgress(true);
            int result = FileUpload.Upload6440File(fileArray);
            SetFileTransferInProgress(false);
            if (result == FileUpload.WAS_SUCCESSFUL)
            {
                lblStatus.Text = "6440 file uploaded";
            }
            else
            {
                // Upload6440File returns either WAS_SUCCESSFUL or ERROR_NO_CONNECTION.
                lblStatus.Text = "No unit connected";
            }
        }

        /// <summary>
        /// While a file is sent, the window shows its progress and its buttons are disabled.
        /// </summary>
        private void SetFileTransferInProgress(bool inProgress)
        {
            _FileTransferInProgress = inProgress;
            if (inProgress)
            {
                // While subscribed, each progress event updates lblStatus and progressBar.
                FileUpload.FileUploadStatusChanged += FileUpload_FileUploadStatusChanged;
            }
            else
            {
                FileUpload.FileUploadStatusChanged -= FileUpload_FileUploadStatusChanged;
            }
            // The upload loops call Application.DoEvents, which processes clicks, so disabling
            // these buttons keeps a second device exchange from starting mid-transfer.
            foreach (Button button in new Button[] { btnConnect, btnReadSettings, btnSendSettings, btnUploadFirmware, btnUpload6440 })
            {
                button.Enabled = !inProgress;
            }
        }
        #endregion Uploads

        #region Settings Display
        /// <summary>
        /// Shows the selected channel's stored values in the controls.
        /// </summary>
        private void ShowChannelSettings()
        {
            // Reads from the model only; nothing is exchanged with the unit.
            ChannelSettings channel = unitSettings.channelSettings[ChannelNumber];
            ShowWindowSetting(channel.windowSettings[0], cmbDisplayMode1, nudHorizSize1, nudVertSize1, nudHorizPosition1, nudVertPosition1, nudForegroundColor1, nudTransparency1, nudCharacterBrightness1, nudBackgroundBrightness1);
            ShowWindowSetting(channel.windowSettings[1], cmbDisplayMode2, nudHorizSize2, nudVertSize2, nudHorizPosition2, nudVertPosition2, nudForegroundColor2, nudTransparency2, nudCharacterBrightness2, nudBackgroundBrightness2);
            txtText1.Text = channel.windowSettings[0].Text;
            // Each stored byte must be a valid index for its combo, since SelectedIndex rejects
            // values past the item count.
            cmbReadMode.SelectedIndex = channel.ReadMode;
            cmbDateMode.SelectedIndex = channel.DateMode;
            cmbSMPTEdateEncoding.SelectedIndex = channel.SMPTEdateEncoding;
            cmbDVITCReadControl.SelectedIndex = channel.DVITCReadControl;
            cmbDVITCGenControl.SelectedIndex = channel.DVITCGenControl;
            cmbRP188GenControl.SelectedIndex = channel.RP188GenControl;
            // NumericUpDown.Value rejects values outside the control's Minimum and Maximum, so the
            // stored bytes must fit those ranges.
            nudTimezone.Value = channel.Timezone;
            nudFlags.Value = channel.Flags;
        }

        private void ShowWindowSetting(WindowSetting window, ComboBox displayMode, NumericUpDown horizSize, NumericUpDown vertSize, NumericUpDown horizPosition, NumericUpDown vertPosition, NumericUpDown foregroundColor, NumericUpDown transparency, NumericUpDown characterBrightness, NumericUpDown backgroundBrightness)
        {
            // Values are already in display units; StoreSettings removed the device offsets.
            displayMode.SelectedIndex = window.DisplayMode;
            horizSize.Value = window.HorizSize;
            vertSize.Value = window.VertSize;
            horizPosition.Value = window.HorizPosition;
            vertPosition.Value = window.VertPosition;
            foregroundColor.Value = window.ForegroundColor;
            transparency.Value = window.Transparency;
            characterBrightness.Value = window.CharacterBrightness;
            backgroundBrightness.Value = window.BackgroundBrightness;
        }

        private void StoreWindowSetting(WindowSetting window, ComboBox displayMode, NumericUpDown horizSize, NumericUpDown vertSize, NumericUpDown horizPosition, NumericUpDown vertPosition, NumericUpDown foregroundColor, NumericUpDown transparency, NumericUpDown characterBrightness, NumericUpDown backgroundBrightness)
        {
            // Mirrors ShowWindowSetting field for field, writing into the model that
            // btnSendSettings_Click passes.
            window.DisplayMode = (byte)displayMode.SelectedIndex;
            window.HorizSize = (byte)horizSize.Value;
            window.VertSize = (byte)vertSize.Value;
            window.HorizPosition = (byte)horizPosition.Value;
            window.VertPosition = (byte)vertPosition.Value;
            window.ForegroundColor = (byte)foregroundColor.Value;
            window.Transparency = (byte)transparency.Value;
            window.CharacterBrightness = (byte)characterBrightness.Value;
            window.BackgroundBrightness = (byte)backgroundBrightness.Value;
        }
        #endregion Settings Display
 
        #region ENUMS
        /// <summary>
        /// Values mirror FileUpload's product code constants 2 to 7.
        /// </summary>
        enum PELROTEC_PRODUCT { PRODUCT_HD455 = 2,
                        PRODUCT_HD266 = 3,
                        PRODUCT_HD275 = 4,
                        PRODUCT_HD455_HW_VER_1_1 = 5,
                        PRODUCT_HD266_HW_VER_1_1 = 6,
                        PRODUCT_HD275_HW_VER_1_1 = 7
                      };

        enum SMPTE_DATE_ENCODING { YYMMDD,       //0, before 2000
                                   MMDDYY,       //1, before 2000
                                   DDMMYY,       //2, before 2000
                                   YYMMDD_Y2K,   //3, after 2000
                                   MMDDYY_Y2K,   //4, after 2000
                                   DDMMYY_Y2K,   //5, after 2000
                                   FRANCE_Y2K    //6, after 2000
                                 }

        enum GEN_FRAME_TYPE{ A, B};
        enum DVITC_READ_CONTROL
        {
            DIS = 0,
            ON = 1
        }

        enum DVITC_GEN_CONTROL { DIS, ON };
        enum RP188_GEN_CONTROL { DIS, A_ONLY, B_ONLY
                                                , A_AND_B_SAME
                                                , A_AND_B_INVERT};

        /// <summary>
        /// Member order is the value sent to the unit: inserting or reordering members changes the
        /// byte sent for every later display mode.
        /// </summary>
        enum GEN_MODES_6440 { CLEAR, COLOR_BARS, CROSS_HATCH, DOT_PATTERN, MIXER_TIMING, MONOSCOPE, RASTER_LINES, SMARTESTBAR, THREE_BY_TWO, CHECKFIELD, SMARTEST6, FIVE_STEP, FOURK_COLOR_BARS, FOURK_MULTI_BURSTS, FOURK_SMPTE_RP219, EBU_75_PERCENT, FOURK_BOWTIES, TEXT_ONLY, SWEEP, SCREEN, LISTBOX, BLUR_RAY, COLOR_BLOCK, HD_SPLIT, TIMING, FIVEK_BOWTIES_AND_CIRCLES, FIVEK_GRID, STRIPES, GENLOCK, GENLOCK_GAMMA, FOURK_37X2_67, LIGHTFIELD_INDICATOR };
        /// <summary>
        /// READ_MODE and DATE_MODE fill their combos the same way, so their member order is also
        /// the stored byte value.
        /// </summary>
        enum READ_MODE { VITC, LTC, RP188 };
        enum DATE_MODE { NONE, TEXT_OVERLAY, DVITC_READ, TEXT_OR_DVITC_READ, SVITC_READ };
        #endregion ENUMS
    }
}
