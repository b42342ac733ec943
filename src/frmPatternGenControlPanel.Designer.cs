namespace HD455
{
    partial class frmPatternGenControlPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblChannel = new System.Windows.Forms.Label();
            this.nudChannel = new System.Windows.Forms.NumericUpDown();
            this.btnReadSettings = new System.Windows.Forms.Button();
            this.btnSendSettings = new System.Windows.Forms.Button();
            this.grpWindow1 = new System.Windows.Forms.GroupBox();
            this.lblDisplayMode1 = new System.Windows.Forms.Label();
            this.cmbDisplayMode1 = new System.Windows.Forms.ComboBox();
            this.lblHorizSize1 = new System.Windows.Forms.Label();
            this.nudHorizSize1 = new System.Windows.Forms.NumericUpDown();
            this.lblVertSize1 = new System.Windows.Forms.Label();
            this.nudVertSize1 = new System.Windows.Forms.NumericUpDown();
            this.lblHorizPosition1 = new System.Windows.Forms.Label();
            this.nudHorizPosition1 = new System.Windows.Forms.NumericUpDown();
            this.lblVertPosition1 = new System.Windows.Forms.Label();
            this.nudVertPosition1 = new System.Windows.Forms.NumericUpDown();
            this.lblForegroundColor1 = new System.Windows.Forms.Label();
            this.nudForegroundColor1 = new System.Windows.Forms.NumericUpDown();
            this.lblTransparency1 = new System.Windows.Forms.Label();
            this.nudTransparency1 = new System.Windows.Forms.NumericUpDown();
            this.lblCharacterBrightness1 = new System.Windows.Forms.Label();
            this.nudCharacterBrightness1 = new System.Windows.Forms.NumericUpDown();
            this.lblBackgroundBrightness1 = new System.Windows.Forms.Label();
            this.nudBackgroundBrightness1 = new System.Windows.Forms.NumericUpDown();
            this.lblText1 = new System.Windows.Forms.Label();
            this.txtText1 = new System.Windows.Forms.TextBox();
            this.grpWindow2 = new System.Windows.Forms.GroupBox();
            this.lblDisplayMode2 = new System.Windows.Forms.Label();
            this.cmbDisplayMode2 = new System.Windows.Forms.ComboBox();
            this.lblHorizSize2 = new System.Windows.Forms.Label();
            this.nudHorizSize2 = new System.Windows.Forms.NumericUpDown();
            this.lblVertSize2 = new System.Windows.Forms.Label();
            this.nudVertSize2 = new System.Windows.Forms.NumericUpDown();
            this.lblHorizPosition2 = new System.Windows.Forms.Label();
            this.nudHorizPosition2 = new System.Windows.Forms.NumericUpDown();
            this.lblVertPosition2 = new System.Windows.Forms.Label();
            this.nudVertPosition2 = new System.Windows.Forms.NumericUpDown();
            this.lblForegroundColor2 = new System.Windows.Forms.Label();
            this.nudForegroundColor2 = new System.Windows.Forms.NumericUpDown();
            this.lblTransparency2 = new System.Windows.Forms.Label();
            this.nudTransparency2 = new System.Windows.Forms.NumericUpDown();
            this.lblCharacterBrightness2 = new System.Windows.Forms.Label();
            this.nudCharacterBrightness2 = new System.Windows.Forms.NumericUpDown();
            this.lblBackgroundBrightness2 = new System.Windows.Forms.Label();
            this.nudBackgroundBrightness2 = new System.Windows.Forms.NumericUpDown();
            this.grpChannel = new System.Windows.Forms.GroupBox();
            this.lblReadMode = new System.Windows.Forms.Label();
            this.cmbReadMode = new System.Windows.Forms.ComboBox();
            this.lblDateMode = new System.Windows.Forms.Label();
            this.cmbDateMode = new System.Windows.Forms.ComboBox();
            this.lblSMPTEdateEncoding = new System.Windows.Forms.Label();
            this.cmbSMPTEdateEncoding = new System.Windows.Forms.ComboBox();
            this.lblDVITCReadControl = new System.Windows.Forms.Label();
            this.cmbDVITCReadControl = new System.Windows.Forms.ComboBox();
            this.lblDVITCGenControl = new System.Windows.Forms.Label();
            this.cmbDVITCGenControl = new System.Windows.Forms.ComboBox();
            this.lblRP188GenControl = new System.Windows.Forms.Label();
            this.cmbRP188GenControl = new System.Windows.Forms.ComboBox();
            this.lblTimezone = new System.Windows.Forms.Label();
            this.nudTimezone = new System.Windows.Forms.NumericUpDown();
            this.lblFlags = new System.Windows.Forms.Label();
            this.nudFlags = new System.Windows.Forms.NumericUpDown();
            this.btnUploadFirmware = new System.Windows.Forms.Button();
            this.btnUpload6440 = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.grpWindow1.SuspendLayout();
            this.grpWindow2.SuspendLayout();
            this.grpChannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(12, 12);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(110, 23);
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(130, 17);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Text = "Not connected";
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Location = new System.Drawing.Point(12, 46);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Text = "Channel";
            // 
            // nudChannel
            // 
            this.nudChannel.Location = new System.Drawing.Point(70, 43);
            this.nudChannel.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudChannel.Name = "nudChannel";
            this.nudChannel.Size = new System.Drawing.Size(50, 20);
            this.nudChannel.ValueChanged += new System.EventHandler(this.nudChannel_ValueChanged);
            // 
            // btnReadSettings
            // 
            this.btnReadSettings.Location = new System.Drawing.Point(130, 41);
            this.btnReadSettings.Name = "btnReadSettings";
            this.btnReadSettings.Size = new System.Drawing.Size(110, 23);
            this.btnReadSettings.Text = "Read settings";
            this.btnReadSettings.Click += new System.EventHandler(this.btnReadSettings_Click);
            // 
            // btnSendSettings
            // 
            this.btnSendSettings.Location = new System.Drawing.Point(246, 41);
            this.btnSendSettings.Name = "btnSendSettings";
            this.btnSendSettings.Size = new System.Drawing.Size(110, 23);
            this.btnSendSettings.Text = "Send settings";
            this.btnSendSettings.Click += new System.EventHandler(this.btnSendSettings_Click);
            // 
            // grpWindow1
            // 
            this.grpWindow1.Controls.Add(this.lblDisplayMode1);
            this.grpWindow1.Controls.Add(this.cmbDisplayMode1);
            this.grpWindow1.Controls.Add(this.lblHorizSize1);
            this.grpWindow1.Controls.Add(this.nudHorizSize1);
            this.grpWindow1.Controls.Add(this.lblVertSize1);
            this.grpWindow1.Controls.Add(this.nudVertSize1);
            this.grpWindow1.Controls.Add(this.lblHorizPosition1);
            this.grpWindow1.Controls.Add(this.nudHorizPosition1);
            this.grpWindow1.Controls.Add(this.lblVertPosition1);
            this.grpWindow1.Controls.Add(this.nudVertPosition1);
            this.grpWindow1.Controls.Add(this.lblForegroundColor1);
            this.grpWindow1.Controls.Add(this.nudForegroundColor1);
            this.grpWindow1.Controls.Add(this.lblTransparency1);
            this.grpWindow1.Controls.Add(this.nudTransparency1);
            this.grpWindow1.Controls.Add(this.lblCharacterBrightness1);
            this.grpWindow1.Controls.Add(this.nudCharacterBrightness1);
            this.grpWindow1.Controls.Add(this.lblBackgroundBrightness1);
            this.grpWindow1.Controls.Add(this.nudBackgroundBrightness1);
            this.grpWindow1.Controls.Add(this.lblText1);
            this.grpWindow1.Controls.Add(this.txtText1);
            this.grpWindow1.Location = new System.Drawing.Point(12, 75);
            this.grpWindow1.Name = "grpWindow1";
            this.grpWindow1.Size = new System.Drawing.Size(250, 295);
            this.grpWindow1.Text = "Window 1";
            // 
            // lblDisplayMode1
            // 
            this.lblDisplayMode1.AutoSize = true;
            this.lblDisplayMode1.Location = new System.Drawing.Point(6, 22);
            this.lblDisplayMode1.Name = "lblDisplayMode1";
            this.lblDisplayMode1.Text = "Display mode";
            // 
            // cmbDisplayMode1
            // 
            this.cmbDisplayMode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayMode1.Location = new System.Drawing.Point(140, 19);
            this.cmbDisplayMode1.Name = "cmbDisplayMode1";
            this.cmbDisplayMode1.Size = new System.Drawing.Size(100, 21);
            // 
            // lblHorizSize1
            // 
            this.lblHorizSize1.AutoSize = true;
            this.lblHorizSize1.Location = new System.Drawing.Point(6, 49);
            this.lblHorizSize1.Name = "lblHorizSize1";
            this.lblHorizSize1.Text = "Horizontal size";
            // 
            // nudHorizSize1
            // 
            this.nudHorizSize1.Location = new System.Drawing.Point(140, 46);
            this.nudHorizSize1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudHorizSize1.Name = "nudHorizSize1";
            this.nudHorizSize1.Size = new System.Drawing.Size(100, 20);
            // 
            // lblVertSize1
            // 
            this.lblVertSize1.AutoSize = true;
            this.lblVertSize1.Location = new System.Drawing.Point(6, 76);
            this.lblVertSize1.Name = "lblVertSize1";
            this.lblVertSize1.Text = "Vertical size";
            // 
            // nudVertSize1
            // 
            this.nudVertSize1.Location = new System.Drawing.Point(140, 73);
            this.nudVertSize1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudVertSize1.Name = "nudVertSize1";
            this.nudVertSize1.Size = new System.Drawing.Size(100, 20);
            // 
            // lblHorizPosition1
            // 
            this.lblHorizPosition1.AutoSize = true;
            this.lblHorizPosition1.Location = new System.Drawing.Point(6, 103);
            this.lblHorizPosition1.Name = "lblHorizPosition1";
            this.lblHorizPosition1.Text = "Horizontal position";
            // 
            // nudHorizPosition1
            // 
            this.nudHorizPosition1.Location = new System.Drawing.Point(140, 100);
            this.nudHorizPosition1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudHorizPosition1.Name = "nudHorizPosition1";
            this.nudHorizPosition1.Size = new System.Drawing.Size(100, 20);
            // 
            // lblVertPosition1
            // 
            this.lblVertPosition1.AutoSize = true;
            this.lblVertPosition1.Location = new System.Drawing.Point(6, 130);
            this.lblVertPosition1.Name = "lblVertPosition1";
            this.lblVertPosition1.Text = "Vertical position";
            // 
            // nudVertPosition1
            // 
            this.nudVertPosition1.Location = new System.Drawing.Point(140, 127);
            this.nudVertPosition1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudVertPosition1.Name = "nudVertPosition1";
            this.nudVertPosition1.Size = new System.Drawing.Size(100, 20);
            // 
            // lblForegroundColor1
            // 
            this.lblForegroundColor1.AutoSize = true;
            this.lblForegroundColor1.Location = new System.Drawing.Point(6, 157);
            this.lblForegroundColor1.Name = "lblForegroundColor1";
            this.lblForegroundColor1.Text = "Foreground color";
            // 
            // nudForegroundColor1
            // 
            this.nudForegroundColor1.Location = new System.Drawing.Point(140, 154);
            this.nudForegroundColor1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudForegroundColor1.Name = "nudForegroundColor1";
            this.nudForegroundColor1.Size = new System.Drawing.Size(100, 20);
            // 
            // lblTransparency1
            // 
            this.lblTransparency1.AutoSize = true;
            this.lblTransparency1.Location = new System.Drawing.Point(6, 184);
            this.lblTransparency1.Name = "lblTransparency1";
            this.lblTransparency1.Text = "Transparency";
            // 
            // nudTransparency1
            // 
            this.nudTransparency1.Location = new System.Drawing.Point(140, 181);
            this.nudTransparency1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudTransparency1.Name = "nudTransparency1";
            this.nudTransparency1.Size = new System.Drawing.Size(100, 20);
            // 
            // lblCharacterBrightness1
            // 
            this.lblCharacterBrightness1.AutoSize = true;
            this.lblCharacterBrightness1.Location = new System.Drawing.Point(6, 211);
            this.lblCharacterBrightness1.Name = "lblCharacterBrightness1";
            this.lblCharacterBrightness1.Text = "Character brightness";
            // 
            // nudCharacterBrightness1
            // 
            this.nudCharacterBrightness1.Location = new System.Drawing.Point(140, 208);
            this.nudCharacterBrightness1.Maximum = new decimal(new int[] { 55, 0, 0, 0 });
            this.nudCharacterBrightness1.Name = "nudCharacterBrightness1";
            this.nudCharacterBrightness1.Size = new System.Drawing.Size(100, 20);
            // 
            // lblBackgroundBrightness1
            // 
            this.lblBackgroundBrightness1.AutoSize = true;
            this.lblBackgroundBrightness1.Location = new System.Drawing.Point(6, 238);
            this.lblBackgroundBrightness1.Name = "lblBackgroundBrightness1";
            this.lblBackgroundBrightness1.Text = "Background brightness";
            // 
            // nudBackgroundBrightness1
            // 
            this.nudBackgroundBrightness1.Location = new System.Drawing.Point(140, 235);
            this.nudBackgroundBrightness1.Maximum = new decimal(new int[] { 55, 0, 0, 0 });
            this.nudBackgroundBrightness1.Name = "nudBackgroundBrightness1";
            this.nudBackgroundBrightness1.Size = new System.Drawing.Size(100, 20);
            // 
            // lblText1
            // 
            this.lblText1.AutoSize = true;
            this.lblText1.Location = new System.Drawing.Point(6, 265);
            this.lblText1.Name = "lblText1";
            this.lblText1.Text = "Text";
            // 
            // txtText1
            // 
            this.txtText1.Location = new System.Drawing.Point(140, 262);
            this.txtText1.MaxLength = 30;
            this.txtText1.Name = "txtText1";
            this.txtText1.Size = new System.Drawing.Size(100, 20);
            // 
            // grpWindow2
            // 
            this.grpWindow2.Controls.Add(this.lblDisplayMode2);
            this.grpWindow2.Controls.Add(this.cmbDisplayMode2);
            this.grpWindow2.Controls.Add(this.lblHorizSize2);
            this.grpWindow2.Controls.Add(this.nudHorizSize2);
            this.grpWindow2.Controls.Add(this.lblVertSize2);
            this.grpWindow2.Controls.Add(this.nudVertSize2);
            this.grpWindow2.Controls.Add(this.lblHorizPosition2);
            this.grpWindow2.Controls.Add(this.nudHorizPosition2);
            this.grpWindow2.Controls.Add(this.lblVertPosition2);
            this.grpWindow2.Controls.Add(this.nudVertPosition2);
            this.grpWindow2.Controls.Add(this.lblForegroundColor2);
            this.grpWindow2.Controls.Add(this.nudForegroundColor2);
            this.grpWindow2.Controls.Add(this.lblTransparency2);
            this.grpWindow2.Controls.Add(this.nudTransparency2);
            this.grpWindow2.Controls.Add(this.lblCharacterBrightness2);
            this.grpWindow2.Controls.Add(this.nudCharacterBrightness2);
            this.grpWindow2.Controls.Add(this.lblBackgroundBrightness2);
            this.grpWindow2.Controls.Add(this.nudBackgroundBrightness2);
            this.grpWindow2.Location = new System.Drawing.Point(270, 75);
            this.grpWindow2.Name = "grpWindow2";
            this.grpWindow2.Size = new System.Drawing.Size(250, 295);
            this.grpWindow2.Text = "Window 2";
            // 
            // lblDisplayMode2
            // 
            this.lblDisplayMode2.AutoSize = true;
            this.lblDisplayMode2.Location = new System.Drawing.Point(6, 22);
            this.lblDisplayMode2.Name = "lblDisplayMode2";
            this.lblDisplayMode2.Text = "Display mode";
            // 
            // cmbDisplayMode2
            // 
            this.cmbDisplayMode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayMode2.Location = new System.Drawing.Point(140, 19);
            this.cmbDisplayMode2.Name = "cmbDisplayMode2";
            this.cmbDisplayMode2.Size = new System.Drawing.Size(100, 21);
            // 
            // lblHorizSize2
            // 
            this.lblHorizSize2.AutoSize = true;
            this.lblHorizSize2.Location = new System.Drawing.Point(6, 49);
            this.lblHorizSize2.Name = "lblHorizSize2";
            this.lblHorizSize2.Text = "Horizontal size";
            // 
            // nudHorizSize2
            // 
            this.nudHorizSize2.Location = new System.Drawing.Point(140, 46);
            this.nudHorizSize2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudHorizSize2.Name = "nudHorizSize2";
            this.nudHorizSize2.Size = new System.Drawing.Size(100, 20);
            // 
            // lblVertSize2
            // 
            this.lblVertSize2.AutoSize = true;
            this.lblVertSize2.Location = new System.Drawing.Point(6, 76);
            this.lblVertSize2.Name = "lblVertSize2";
            this.lblVertSize2.Text = "Vertical size";
            // 
            // nudVertSize2
            // 
            this.nudVertSize2.Location = new System.Drawing.Point(140, 73);
            this.nudVertSize2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudVertSize2.Name = "nudVertSize2";
            this.nudVertSize2.Size = new System.Drawing.Size(100, 20);
            // 
            // lblHorizPosition2
            // 
            this.lblHorizPosition2.AutoSize = true;
            this.lblHorizPosition2.Location = new System.Drawing.Point(6, 103);
            this.lblHorizPosition2.Name = "lblHorizPosition2";
            this.lblHorizPosition2.Text = "Horizontal position";
            // 
            // nudHorizPosition2
            // 
            this.nudHorizPosition2.Location = new System.Drawing.Point(140, 100);
            this.nudHorizPosition2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudHorizPosition2.Name = "nudHorizPosition2";
            this.nudHorizPosition2.Size = new System.Drawing.Size(100, 20);
            // 
            // lblVertPosition2
            // 
            this.lblVertPosition2.AutoSize = true;
            this.lblVertPosition2.Location = new System.Drawing.Point(6, 130);
            this.lblVertPosition2.Name = "lblVertPosition2";
            this.lblVertPosition2.Text = "Vertical position";
            // 
            // nudVertPosition2
            // 
            this.nudVertPosition2.Location = new System.Drawing.Point(140, 127);
            this.nudVertPosition2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudVertPosition2.Name = "nudVertPosition2";
            this.nudVertPosition2.Size = new System.Drawing.Size(100, 20);
            // 
            // lblForegroundColor2
            // 
            this.lblForegroundColor2.AutoSize = true;
            this.lblForegroundColor2.Location = new System.Drawing.Point(6, 157);
            this.lblForegroundColor2.Name = "lblForegroundColor2";
            this.lblForegroundColor2.Text = "Foreground color";
            // 
            // nudForegroundColor2
            // 
            this.nudForegroundColor2.Location = new System.Drawing.Point(140, 154);
            this.nudForegroundColor2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudForegroundColor2.Name = "nudForegroundColor2";
            this.nudForegroundColor2.Size = new System.Drawing.Size(100, 20);
            // 
            // lblTransparency2
            // 
            this.lblTransparency2.AutoSize = true;
            this.lblTransparency2.Location = new System.Drawing.Point(6, 184);
            this.lblTransparency2.Name = "lblTransparency2";
            this.lblTransparency2.Text = "Transparency";
            // 
            // nudTransparency2
            // 
            this.nudTransparency2.Location = new System.Drawing.Point(140, 181);
            this.nudTransparency2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudTransparency2.Name = "nudTransparency2";
            this.nudTransparency2.Size = new System.Drawing.Size(100, 20);
            // 
            // lblCharacterBrightness2
            // 
            this.lblCharacterBrightness2.AutoSize = true;
            this.lblCharacterBrightness2.Location = new System.Drawing.Point(6, 211);
            this.lblCharacterBrightness2.Name = "lblCharacterBrightness2";
            this.lblCharacterBrightness2.Text = "Character brightness";
            // 
            // nudCharacterBrightness2
            // 
            this.nudCharacterBrightness2.Location = new System.Drawing.Point(140, 208);
            this.nudCharacterBrightness2.Maximum = new decimal(new int[] { 55, 0, 0, 0 });
            this.nudCharacterBrightness2.Name = "nudCharacterBrightness2";
            this.nudCharacterBrightness2.Size = new System.Drawing.Size(100, 20);
            // 
            // lblBackgroundBrightness2
            // 
            this.lblBackgroundBrightness2.AutoSize = true;
            this.lblBackgroundBrightness2.Location = new System.Drawing.Point(6, 238);
            this.lblBackgroundBrightness2.Name = "lblBackgroundBrightness2";
            this.lblBackgroundBrightness2.Text = "Background brightness";
            // 
            // nudBackgroundBrightness2
            // 
            this.nudBackgroundBrightness2.Location = new System.Drawing.Point(140, 235);
            this.nudBackgroundBrightness2.Maximum = new decimal(new int[] { 55, 0, 0, 0 });
            this.nudBackgroundBrightness2.Name = "nudBackgroundBrightness2";
            this.nudBackgroundBrightness2.Size = new System.Drawing.Size(100, 20);
            // 
            // grpChannel
            // 
            this.grpChannel.Controls.Add(this.lblReadMode);
            this.grpChannel.Controls.Add(this.cmbReadMode);
            this.grpChannel.Controls.Add(this.lblDateMode);
            this.grpChannel.Controls.Add(this.cmbDateMode);
            this.grpChannel.Controls.Add(this.lblSMPTEdateEncoding);
            this.grpChannel.Controls.Add(this.cmbSMPTEdateEncoding);
            this.grpChannel.Controls.Add(this.lblDVITCReadControl);
            this.grpChannel.Controls.Add(this.cmbDVITCReadControl);
            this.grpChannel.Controls.Add(this.lblDVITCGenControl);
            this.grpChannel.Controls.Add(this.cmbDVITCGenControl);
            this.grpChannel.Controls.Add(this.lblRP188GenControl);
            this.grpChannel.Controls.Add(this.cmbRP188GenControl);
            this.grpChannel.Controls.Add(this.lblTimezone);
            this.grpChannel.Controls.Add(this.nudTimezone);
            this.grpChannel.Controls.Add(this.lblFlags);
            this.grpChannel.Controls.Add(this.nudFlags);
            this.grpChannel.Location = new System.Drawing.Point(528, 75);
            this.grpChannel.Name = "grpChannel";
            this.grpChannel.Size = new System.Drawing.Size(250, 295);
            this.grpChannel.Text = "Channel";
            // 
            // lblReadMode
            // 
            this.lblReadMode.AutoSize = true;
            this.lblReadMode.Location = new System.Drawing.Point(6, 22);
            this.lblReadMode.Name = "lblReadMode";
            this.lblReadMode.Text = "Read mode";
            // 
            // cmbReadMode
            // 
            this.cmbReadMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReadMode.Location = new System.Drawing.Point(140, 19);
            this.cmbReadMode.Name = "cmbReadMode";
            this.cmbReadMode.Size = new System.Drawing.Size(100, 21);
            // 
            // lblDateMode
            // 
            this.lblDateMode.AutoSize = true;
            this.lblDateMode.Location = new System.Drawing.Point(6, 49);
            this.lblDateMode.Name = "lblDateMode";
            this.lblDateMode.Text = "Date mode";
            // 
            // cmbDateMode
            // 
            this.cmbDateMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateMode.Location = new System.Drawing.Point(140, 46);
            this.cmbDateMode.Name = "cmbDateMode";
            this.cmbDateMode.Size = new System.Drawing.Size(100, 21);
            // 
            // lblSMPTEdateEncoding
            // 
            this.lblSMPTEdateEncoding.AutoSize = true;
            this.lblSMPTEdateEncoding.Location = new System.Drawing.Point(6, 76);
            this.lblSMPTEdateEncoding.Name = "lblSMPTEdateEncoding";
            this.lblSMPTEdateEncoding.Text = "SMPTE date encoding";
            // 
            // cmbSMPTEdateEncoding
            // 
            this.cmbSMPTEdateEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSMPTEdateEncoding.Location = new System.Drawing.Point(140, 73);
            this.cmbSMPTEdateEncoding.Name = "cmbSMPTEdateEncoding";
            this.cmbSMPTEdateEncoding.Size = new System.Drawing.Size(100, 21);
            // 
            // lblDVITCReadControl
            // 
            this.lblDVITCReadControl.AutoSize = true;
            this.lblDVITCReadControl.Location = new System.Drawing.Point(6, 103);
            this.lblDVITCReadControl.Name = "lblDVITCReadControl";
            this.lblDVITCReadControl.Text = "DVITC read control";
            // 
            // cmbDVITCReadControl
            // 
            this.cmbDVITCReadControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDVITCReadControl.Location = new System.Drawing.Point(140, 100);
            this.cmbDVITCReadControl.Name = "cmbDVITCReadControl";
            this.cmbDVITCReadControl.Size = new System.Drawing.Size(100, 21);
            // 
            // lblDVITCGenControl
            // 
            this.lblDVITCGenControl.AutoSize = true;
            this.lblDVITCGenControl.Location = new System.Drawing.Point(6, 130);
            this.lblDVITCGenControl.Name = "lblDVITCGenControl";
            this.lblDVITCGenControl.Text = "DVITC generate control";
            // 
            // cmbDVITCGenControl
            // 
            this.cmbDVITCGenControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDVITCGenControl.Location = new System.Drawing.Point(140, 127);
            this.cmbDVITCGenControl.Name = "cmbDVITCGenControl";
            this.cmbDVITCGenControl.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRP188GenControl
            // 
            this.lblRP188GenControl.AutoSize = true;
            this.lblRP188GenControl.Location = new System.Drawing.Point(6, 157);
            this.lblRP188GenControl.Name = "lblRP188GenControl";
            this.lblRP188GenControl.Text = "RP188 generate control";
            // 
            // cmbRP188GenControl
            // 
            this.cmbRP188GenControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRP188GenControl.Location = new System.Drawing.Point(140, 154);
            this.cmbRP188GenControl.Name = "cmbRP188GenControl";
            this.cmbRP188GenControl.Size = new System.Drawing.Size(100, 21);
            // 
            // lblTimezone
            // 
            this.lblTimezone.AutoSize = true;
            this.lblTimezone.Location = new System.Drawing.Point(6, 184);
            this.lblTimezone.Name = "lblTimezone";
            this.lblTimezone.Text = "Timezone";
            // 
            // nudTimezone
            // 
            this.nudTimezone.Location = new System.Drawing.Point(140, 181);
            this.nudTimezone.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudTimezone.Name = "nudTimezone";
            this.nudTimezone.Size = new System.Drawing.Size(100, 20);
            // 
            // lblFlags
            // 
            this.lblFlags.AutoSize = true;
            this.lblFlags.Location = new System.Drawing.Point(6, 211);
            this.lblFlags.Name = "lblFlags";
            this.lblFlags.Text = "Flags";
            // 
            // nudFlags
            // 
            this.nudFlags.Location = new System.Drawing.Point(140, 208);
            this.nudFlags.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudFlags.Name = "nudFlags";
            this.nudFlags.Size = new System.Drawing.Size(100, 20);
            // 
            // btnUploadFirmware
            // 
            this.btnUploadFirmware.Location = new System.Drawing.Point(12, 380);
            this.btnUploadFirmware.Name = "btnUploadFirmware";
            this.btnUploadFirmware.Size = new System.Drawing.Size(140, 23);
            this.btnUploadFirmware.Text = "Upload firmware...";
            this.btnUploadFirmware.Click += new System.EventHandler(this.btnUploadFirmware_Click);
            // 
            // btnUpload6440
            // 
            this.btnUpload6440.Location = new System.Drawing.Point(158, 380);
            this.btnUpload6440.Name = "btnUpload6440";
            this.btnUpload6440.Size = new System.Drawing.Size(140, 23);
            this.btnUpload6440.Text = "Upload 6440 file...";
            this.btnUpload6440.Click += new System.EventHandler(this.btnUpload6440_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(304, 380);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(484, 23);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 413);
            this.lblStatus.Name = "lblStatus";
            // 
            // frmPatternGenControlPanel
            // 
            this.ClientSize = new System.Drawing.Size(800, 440);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblChannel);
            this.Controls.Add(this.nudChannel);
            this.Controls.Add(this.btnReadSettings);
            this.Controls.Add(this.btnSendSettings);
            this.Controls.Add(this.grpWindow1);
            this.Controls.Add(this.grpWindow2);
            this.Controls.Add(this.grpChannel);
            this.Controls.Add(this.btnUploadFirmware);
            this.Controls.Add(this.btnUpload6440);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblStatus);
            this.Name = "frmPatternGenControlPanel";
            this.Text = "Pattern Generator Control Panel";
            this.grpWindow1.ResumeLayout(false);
            this.grpWindow1.PerformLayout();
            this.grpWindow2.ResumeLayout(false);
            this.grpWindow2.PerformLayout();
            this.grpChannel.ResumeLayout(false);
            this.grpChannel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblChannel;
        private System.Windows.Forms.NumericUpDown nudChannel;
        private System.Windows.Forms.Button btnReadSettings;
        private System.Windows.Forms.Button btnSendSettings;
        private System.Windows.Forms.GroupBox grpWindow1;
        private System.Windows.Forms.Label lblDisplayMode1;
        private System.Windows.Forms.ComboBox cmbDisplayMode1;
        private System.Windows.Forms.Label lblHorizSize1;
        private System.Windows.Forms.NumericUpDown nudHorizSize1;
        private System.Windows.Forms.Label lblVertSize1;
        private System.Windows.Forms.NumericUpDown nudVertSize1;
        private System.Windows.Forms.Label lblHorizPosition1;
        private System.Windows.Forms.NumericUpDown nudHorizPosition1;
        private System.Windows.Forms.Label lblVertPosition1;
        private System.Windows.Forms.NumericUpDown nudVertPosition1;
        private System.Windows.Forms.Label lblForegroundColor1;
        private System.Windows.Forms.NumericUpDown nudForegroundColor1;
        private System.Windows.Forms.Label lblTransparency1;
        private System.Windows.Forms.NumericUpDown nudTransparency1;
        private System.Windows.Forms.Label lblCharacterBrightness1;
        private System.Windows.Forms.NumericUpDown nudCharacterBrightness1;
        private System.Windows.Forms.Label lblBackgroundBrightness1;
        private System.Windows.Forms.NumericUpDown nudBackgroundBrightness1;
        private System.Windows.Forms.Label lblText1;
        private System.Windows.Forms.TextBox txtText1;
        private System.Windows.Forms.GroupBox grpWindow2;
        private System.Windows.Forms.Label lblDisplayMode2;
        private System.Windows.Forms.ComboBox cmbDisplayMode2;
        private System.Windows.Forms.Label lblHorizSize2;
        private System.Windows.Forms.NumericUpDown nudHorizSize2;
        private System.Windows.Forms.Label lblVertSize2;
        private System.Windows.Forms.NumericUpDown nudVertSize2;
        private System.Windows.Forms.Label lblHorizPosition2;
        private System.Windows.Forms.NumericUpDown nudHorizPosition2;
        private System.Windows.Forms.Label lblVertPosition2;
        private System.Windows.Forms.NumericUpDown nudVertPosition2;
        private System.Windows.Forms.Label lblForegroundColor2;
        private System.Windows.Forms.NumericUpDown nudForegroundColor2;
        private System.Windows.Forms.Label lblTransparency2;
        private System.Windows.Forms.NumericUpDown nudTransparency2;
        private System.Windows.Forms.Label lblCharacterBrightness2;
        private System.Windows.Forms.NumericUpDown nudCharacterBrightness2;
        private System.Windows.Forms.Label lblBackgroundBrightness2;
        private System.Windows.Forms.NumericUpDown nudBackgroundBrightness2;
        private System.Windows.Forms.GroupBox grpChannel;
        private System.Windows.Forms.Label lblReadMode;
        private System.Windows.Forms.ComboBox cmbReadMode;
        private System.Windows.Forms.Label lblDateMode;
        private System.Windows.Forms.ComboBox cmbDateMode;
        private System.Windows.Forms.Label lblSMPTEdateEncoding;
        private System.Windows.Forms.ComboBox cmbSMPTEdateEncoding;
        private System.Windows.Forms.Label lblDVITCReadControl;
        private System.Windows.Forms.ComboBox cmbDVITCReadControl;
        private System.Windows.Forms.Label lblDVITCGenControl;
        private System.Windows.Forms.ComboBox cmbDVITCGenControl;
        private System.Windows.Forms.Label lblRP188GenControl;
        private System.Windows.Forms.ComboBox cmbRP188GenControl;
        private System.Windows.Forms.Label lblTimezone;
        private System.Windows.Forms.NumericUpDown nudTimezone;
        private System.Windows.Forms.Label lblFlags;
        private System.Windows.Forms.NumericUpDown nudFlags;
        private System.Windows.Forms.Button btnUploadFirmware;
        private System.Windows.Forms.Button btnUpload6440;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
