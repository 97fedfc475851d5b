using System;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace JaltaVik.FirmwareOTA
{
    partial class OTAWindow
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl _tabControl;

        // Login page
        private System.Windows.Forms.TabPage _pageLogin;
        private System.Windows.Forms.Label _lblClientKey;
        private System.Windows.Forms.TextBox _txtClientKey;
        private System.Windows.Forms.Label _lblUserName;
        private System.Windows.Forms.TextBox _txtUserName;
        private System.Windows.Forms.Button _btnSubmitVerificationCode;

        // Update page
        private System.Windows.Forms.TabPage _pageUpdate;
        private System.Windows.Forms.Label _lblPortName;
        private System.Windows.Forms.ComboBox _cboPortName;
        private System.Windows.Forms.Button _btnConnect;
        private System.Windows.Forms.Button _btnLogout;
        private System.Windows.Forms.Label _lblError;
        private System.Windows.Forms.Button _btnDisconnect;
        private System.Windows.Forms.Label _lblCurrentBaudRate;
        private System.Windows.Forms.TextBox _txtCurrentBaudRate;
        private System.Windows.Forms.GroupBox _grpUpdate;
        private System.Windows.Forms.ProgressBar _progressUpdate;
        private System.Windows.Forms.Button _btnStartUpdate;
        private System.Windows.Forms.Label _lblFirmwareType;
        private System.Windows.Forms.ComboBox _cboFirmwareType;
        private System.Windows.Forms.Label _lblFirmwareVersion;
        private System.Windows.Forms.ComboBox _cboFirmwareVersion;
        private System.Windows.Forms.Label _lblUpdateError;
        private System.Windows.Forms.NumericUpDown _numServoId;
        private System.Windows.Forms.Label _lblServoId;
        private System.Windows.Forms.Button _btnScanServos;

        // Servo 列表（ObjectListView）
        private BrightIdeasSoftware.ObjectListView _servoListView;
        private BrightIdeasSoftware.OLVColumn _colServoId;
        private BrightIdeasSoftware.OLVColumn _colVersion;
        private System.Windows.Forms.Label _lblServoList;
        private System.Windows.Forms.Label _lblDownloadableFirmwareVersion;

        private StatusStrip _statusStrip;
        private ToolStripStatusLabel _lblStatus;

        private System.Windows.Forms.Button _btnStopScanning;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _tabControl = new TabControl();
            _pageLogin = new TabPage();
            _btnLogout = new Button();
            _lblError = new Label();
            _btnSubmitVerificationCode = new Button();
            _txtUserName = new TextBox();
            _lblUserName = new Label();
            _txtClientKey = new TextBox();
            _lblClientKey = new Label();
            _pageUpdate = new TabPage();

            _servoListView = new BrightIdeasSoftware.ObjectListView();
            _colServoId = new BrightIdeasSoftware.OLVColumn();
            _colVersion = new BrightIdeasSoftware.OLVColumn();

            _btnScanServos = new Button();
            _grpUpdate = new GroupBox();
            _progressUpdate = new ProgressBar();
            _btnStartUpdate = new Button();
            _lblUpdateError = new Label();
            _btnDisconnect = new Button();
            _btnConnect = new Button();
            _cboFirmwareVersion = new ComboBox();
            _lblFirmwareVersion = new Label();
            _cboFirmwareType = new ComboBox();
            _lblFirmwareType = new Label();
            _numServoId = new NumericUpDown();
            _lblServoId = new Label();
            _txtCurrentBaudRate = new TextBox();
            _lblCurrentBaudRate = new Label();
            _cboPortName = new ComboBox();
            _lblPortName = new Label();
            _lblDownloadableFirmwareVersion = new Label();
            _lblServoList = new Label();
            _statusStrip = new StatusStrip();
            _lblStatus = new ToolStripStatusLabel();
            _btnStopScanning = new Button();
            _tabControl.SuspendLayout();
            _pageLogin.SuspendLayout();
            _pageUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_servoListView)).BeginInit();
            _grpUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_numServoId)).BeginInit();
            _statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // _tabControl
            // 
            _tabControl.Controls.Add(_pageLogin);
            _tabControl.Controls.Add(_pageUpdate);
            _tabControl.Location = new System.Drawing.Point(10, 10);
            _tabControl.Name = "_tabControl";
            _tabControl.SelectedIndex = 0;
            _tabControl.Size = new System.Drawing.Size(952, 644); // 主 Tab 高度
            _tabControl.TabIndex = 0;
            // 
            // _pageLogin
            // 
            _pageLogin.Controls.Add(_btnLogout);
            _pageLogin.Controls.Add(_lblError);
            _pageLogin.Controls.Add(_btnSubmitVerificationCode);
            _pageLogin.Controls.Add(_txtUserName);
            _pageLogin.Controls.Add(_lblUserName);
            _pageLogin.Controls.Add(_txtClientKey);
            _pageLogin.Controls.Add(_lblClientKey);
            _pageLogin.Location = new System.Drawing.Point(8, 39);
            _pageLogin.Name = "_pageLogin";
            _pageLogin.Padding = new Padding(3);
            _pageLogin.Size = new System.Drawing.Size(936, 597);
            _pageLogin.TabIndex = 0;
            _pageLogin.Text = "Login";
            _pageLogin.UseVisualStyleBackColor = true;
            // 
            // _btnLogout
            // 
            _btnLogout.Enabled = false; // 默认注销状态
            _btnLogout.Location = new System.Drawing.Point(336, 144);
            _btnLogout.Name = "_btnLogout";
            _btnLogout.Size = new System.Drawing.Size(120, 40);
            _btnLogout.TabIndex = 5;
            _btnLogout.Text = "Logout";
            _btnLogout.UseVisualStyleBackColor = true;
            _btnLogout.Click += _btnLogout_Click;
            // 
            // _lblError
            // 
            _lblError.AutoSize = true; // a 12-pixel label at 96 dpi shows no text under Mono
            _lblError.ForeColor = System.Drawing.Color.Red;
            _lblError.Location = new System.Drawing.Point(36, 218);
            _lblError.Name = "_lblError";
            _lblError.Size = new System.Drawing.Size(721, 24);
            _lblError.TabIndex = 4;
            // 
            // _btnSubmitVerificationCode
            // 
            _btnSubmitVerificationCode.Location = new System.Drawing.Point(200, 144);
            _btnSubmitVerificationCode.Name = "_btnSubmitVerificationCode";
            _btnSubmitVerificationCode.Size = new System.Drawing.Size(120, 40);
            _btnSubmitVerificationCode.TabIndex = 4;
            _btnSubmitVerificationCode.Text = "Submit";
            _btnSubmitVerificationCode.UseVisualStyleBackColor = true;
            _btnSubmitVerificationCode.Click += _btnSubmitVerificationCode_Click;
            // 
            // _txtUserName
            // 
            _txtUserName.Location = new System.Drawing.Point(200, 84);
            _txtUserName.Name = "_txtUserName";
            _txtUserName.ReadOnly = true;
            _txtUserName.Size = new System.Drawing.Size(240, 36);
            _txtUserName.TabIndex = 3;
            _txtUserName.TabStop = false;
            // 
            // _lblUserName
            // 
            _lblUserName.AutoSize = true;
            _lblUserName.Location = new System.Drawing.Point(24, 88);
            _lblUserName.Name = "_lblUserName";
            _lblUserName.Size = new System.Drawing.Size(119, 24);
            _lblUserName.TabIndex = 2;
            _lblUserName.Text = "User Name:";
            // 
            // _txtClientKey
            // 
            _txtClientKey.Location = new System.Drawing.Point(200, 28);
            _txtClientKey.Name = "_txtClientKey";
            _txtClientKey.Size = new System.Drawing.Size(240, 36);
            _txtClientKey.TabIndex = 1;
            // 
            // _lblClientKey
            // 
            _lblClientKey.AutoSize = true;
            _lblClientKey.Location = new System.Drawing.Point(24, 32);
            _lblClientKey.Name = "_lblClientKey";
            _lblClientKey.Size = new System.Drawing.Size(113, 24);
            _lblClientKey.TabIndex = 0;
            _lblClientKey.Text = "Client Key:";
            // 
            // _pageUpdate
            // 
            _pageUpdate.Controls.Add(_btnStopScanning);
            _pageUpdate.Controls.Add(_servoListView);
            _pageUpdate.Controls.Add(_btnScanServos);
            _pageUpdate.Controls.Add(_grpUpdate);
            _pageUpdate.Controls.Add(_lblUpdateError);
            _pageUpdate.Controls.Add(_btnDisconnect);
            _pageUpdate.Controls.Add(_btnConnect);
            _pageUpdate.Controls.Add(_cboFirmwareVersion);
            _pageUpdate.Controls.Add(_lblFirmwareVersion);
            _pageUpdate.Controls.Add(_cboFirmwareType);
            _pageUpdate.Controls.Add(_lblFirmwareType);
            _pageUpdate.Controls.Add(_numServoId);
            _pageUpdate.Controls.Add(_lblServoId);
            _pageUpdate.Controls.Add(_txtCurrentBaudRate);
            _pageUpdate.Controls.Add(_lblCurrentBaudRate);
            _pageUpdate.Controls.Add(_cboPortName);
            _pageUpdate.Controls.Add(_lblPortName);
            _pageUpdate.Controls.Add(_lblDownloadableFirmwareVersion);
            _pageUpdate.Controls.Add(_lblServoList);
            _pageUpdate.Enabled = false;
            _pageUpdate.Location = new System.Drawing.Point(8, 39);
            _pageUpdate.Name = "_pageUpdate";
            _pageUpdate.Padding = new Padding(3);
            _pageUpdate.Size = new System.Drawing.Size(936, 597);
            _pageUpdate.TabIndex = 1;
            _pageUpdate.Text = "Update";
            _pageUpdate.UseVisualStyleBackColor = true;

            // 
            // _servoListView
            // 
            _servoListView.AllColumns.Add(_colServoId);
            _servoListView.AllColumns.Add(_colVersion);
            _servoListView.CellEditUseWholeCell = false;
            _servoListView.Columns.AddRange(new ColumnHeader[] { _colServoId, _colVersion });
            _servoListView.Cursor = System.Windows.Forms.Cursors.Default;
            _servoListView.FullRowSelect = true;
            _servoListView.HideSelection = false;
            _servoListView.Location = new System.Drawing.Point(28, 164);
            _servoListView.Name = "_servoListView";
            _servoListView.ShowGroups = false;
            _servoListView.Size = new System.Drawing.Size(412, 200);
            _servoListView.TabIndex = 13;
            _servoListView.UseCompatibleStateImageBehavior = false;
            _servoListView.View = System.Windows.Forms.View.Details;
            _servoListView.SelectedIndexChanged += _servoListView_SelectedIndexChanged;

            // 
            // _colServoId
            // 
            _colServoId.Text = "ID";
            _colServoId.Width = 150;
            // 
            // _colVersion
            // 
            _colVersion.Text = "Version";
            _colVersion.Width = 180;

            // 
            // _btnScanServos
            // 
            _btnScanServos.Location = new System.Drawing.Point(489, 164);
            _btnScanServos.Name = "_btnScanServos";
            _btnScanServos.Size = new System.Drawing.Size(194, 49);
            _btnScanServos.TabIndex = 12;
            _btnScanServos.Text = "Scan servos";
            _btnScanServos.UseVisualStyleBackColor = true;
            _btnScanServos.Click += _btnScanServos_Click;

            // 
            // _grpUpdate
            // 
            _grpUpdate.Controls.Add(_progressUpdate);
            _grpUpdate.Controls.Add(_btnStartUpdate);
            _grpUpdate.Enabled = false;
            _grpUpdate.Location = new System.Drawing.Point(28, 485);
            _grpUpdate.Name = "_grpUpdate";
            _grpUpdate.Size = new System.Drawing.Size(892, 99);
            _grpUpdate.TabIndex = 6;
            _grpUpdate.TabStop = false;
            _grpUpdate.Text = "Update";

            // 
            // _progressUpdate
            // 
            _progressUpdate.Location = new System.Drawing.Point(20, 40);
            _progressUpdate.Name = "_progressUpdate";
            _progressUpdate.Size = new System.Drawing.Size(661, 30);
            _progressUpdate.TabIndex = 1;

            // Update 按钮
            // 
            _btnStartUpdate.Location = new System.Drawing.Point(707, 30);
            _btnStartUpdate.Name = "_btnStartUpdate";
            _btnStartUpdate.Size = new System.Drawing.Size(164, 49);
            _btnStartUpdate.TabIndex = 0;
            _btnStartUpdate.Text = "Update";
            _btnStartUpdate.UseVisualStyleBackColor = true;
            _btnStartUpdate.Click += _btnStartUpdate_Click;
            // 
            // Update 错误提示标签
            // 
            _lblUpdateError.ForeColor = System.Drawing.Color.Red;
            _lblUpdateError.Location = new System.Drawing.Point(24, 437);
            _lblUpdateError.Name = "_lblUpdateError";
            _lblUpdateError.Size = new System.Drawing.Size(746, 24);
            _lblUpdateError.TabIndex = 10;
            // 
            // _btnDisconnect
            // 
            _btnDisconnect.Enabled = false;
            _btnDisconnect.Location = new System.Drawing.Point(718, 24);
            _btnDisconnect.Name = "_btnDisconnect";
            _btnDisconnect.Size = new System.Drawing.Size(181, 51);
            _btnDisconnect.TabIndex = 3;
            _btnDisconnect.Text = "Disconnect";
            _btnDisconnect.UseVisualStyleBackColor = true;
            _btnDisconnect.Click += _btnDisconnect_Click;
            // 
            // _btnConnect
            // 
            _btnConnect.Location = new System.Drawing.Point(489, 24);
            _btnConnect.Name = "_btnConnect";
            _btnConnect.Size = new System.Drawing.Size(181, 49);
            _btnConnect.TabIndex = 2;
            _btnConnect.Text = "Connect";
            _btnConnect.UseVisualStyleBackColor = true;
            _btnConnect.Click += _btnConnect_Click;
            // 
            // _cboFirmwareVersion 固件版本
            // 
            _cboFirmwareVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            _cboFirmwareVersion.FormattingEnabled = true;
            _cboFirmwareVersion.Location = new System.Drawing.Point(640, 348);
            _cboFirmwareVersion.Name = "_cboFirmwareVersion";
            _cboFirmwareVersion.Size = new System.Drawing.Size(239, 32);
            _cboFirmwareVersion.TabIndex = 9;
            _cboFirmwareVersion.Visible = false;
            _cboFirmwareVersion.SelectedIndexChanged += _cboFirmwareVersion_SelectedIndexChanged;
            // 
            // _lblFirmwareVersion
            // 
            _lblFirmwareVersion.AutoSize = true;
            _lblFirmwareVersion.Location = new System.Drawing.Point(460, 352);
            _lblFirmwareVersion.Name = "_lblFirmwareVersion";
            _lblFirmwareVersion.Size = new System.Drawing.Size(177, 24);
            _lblFirmwareVersion.TabIndex = 8;
            _lblFirmwareVersion.Text = "Firmware version:";
            _lblFirmwareVersion.Visible = false;
            // 
            // _cboFirmwareType 固件类型
            // 
            _cboFirmwareType.DropDownStyle = ComboBoxStyle.DropDownList;
            _cboFirmwareType.FormattingEnabled = true;
            _cboFirmwareType.Location = new System.Drawing.Point(640, 304);
            _cboFirmwareType.Name = "_cboFirmwareType";
            _cboFirmwareType.Size = new System.Drawing.Size(239, 32);
            _cboFirmwareType.TabIndex = 7;
            _cboFirmwareType.Visible = false;
            _cboFirmwareType.SelectedIndexChanged += _cboFirmwareType_SelectedIndexChanged;
            // 固件类型 
            // 
            _lblFirmwareType.AutoSize = true;
            _lblFirmwareType.Location = new System.Drawing.Point(460, 308);
            _lblFirmwareType.Name = "_lblFirmwareType";
            _lblFirmwareType.Size = new System.Drawing.Size(149, 24);
            _lblFirmwareType.TabIndex = 6;
            _lblFirmwareType.Text = "Firmware type:";
            _lblFirmwareType.Visible = false;
            // 
            // _numServoId 舵机 ID
            // 
            _numServoId.Location = new System.Drawing.Point(640, 262);
            _numServoId.Maximum = new decimal(new int[] { 254, 0, 0, 0 });
            _numServoId.Name = "_numServoId";
            _numServoId.Size = new System.Drawing.Size(239, 36);
            _numServoId.TabIndex = 11;
            _numServoId.TextAlign = HorizontalAlignment.Right;
            _numServoId.Visible = false;
            // 
            // _lblServoId
            // 
            _lblServoId.AutoSize = true;
            _lblServoId.Location = new System.Drawing.Point(460, 266);
            _lblServoId.Name = "_lblServoId";
            _lblServoId.Size = new System.Drawing.Size(99, 24);
            _lblServoId.TabIndex = 10;
            _lblServoId.Text = "Servo ID:";
            _lblServoId.Visible = false;
            // 
            // _txtCurrentBaudRate 当前波特率
            // 
            _txtCurrentBaudRate.Location = new System.Drawing.Point(204, 76);
            _txtCurrentBaudRate.Name = "_txtCurrentBaudRate";
            _txtCurrentBaudRate.ReadOnly = true;
            _txtCurrentBaudRate.Size = new System.Drawing.Size(236, 36);
            _txtCurrentBaudRate.TabIndex = 5;
            // 
            // _lblCurrentBaudRate
            // 
            _lblCurrentBaudRate.AutoSize = true;
            _lblCurrentBaudRate.Location = new System.Drawing.Point(24, 80);
            _lblCurrentBaudRate.Name = "_lblCurrentBaudRate";
            _lblCurrentBaudRate.Size = new System.Drawing.Size(174, 24);
            _lblCurrentBaudRate.TabIndex = 4;
            _lblCurrentBaudRate.Text = "Current baud rate:";

            // 
            // _cboPortName 串口下拉框
            // 
            _cboPortName.DropDownStyle = ComboBoxStyle.DropDownList;
            _cboPortName.FormattingEnabled = true;
            _cboPortName.Location = new System.Drawing.Point(204, 28);
            _cboPortName.Name = "_cboPortName";
            _cboPortName.Size = new System.Drawing.Size(236, 32);
            _cboPortName.TabIndex = 1;
            _cboPortName.SelectedIndexChanged += _cboPortName_SelectedIndexChanged;
            // 
            // _lblPortName
            // 
            _lblPortName.AutoSize = true;
            _lblPortName.Location = new System.Drawing.Point(24, 32);
            _lblPortName.Name = "_lblPortName";
            _lblPortName.Size = new System.Drawing.Size(109, 24);
            _lblPortName.TabIndex = 0;
            _lblPortName.Text = "Port name:";

            // 
            // _lblDownloadableFirmwareVersion（固件页）
            // 
            _lblDownloadableFirmwareVersion.AutoSize = true;
            _lblDownloadableFirmwareVersion.Location = new System.Drawing.Point(24, 391);
            _lblDownloadableFirmwareVersion.Name = "_lblDownloadableFirmwareVersion";
            _lblDownloadableFirmwareVersion.Size = new System.Drawing.Size(351, 24);
            _lblDownloadableFirmwareVersion.TabIndex = 15;
            _lblDownloadableFirmwareVersion.Text = "Downloadable firmware version: N/A";

            // Servo 列表标签
            // 
            _lblServoList.AutoSize = true;
            _lblServoList.Location = new System.Drawing.Point(24, 132);
            _lblServoList.Name = "_lblServoList";
            _lblServoList.Size = new System.Drawing.Size(102, 24);
            _lblServoList.TabIndex = 14;
            _lblServoList.Text = "Servo list:";
            // 
            // _statusStrip
            // 
            _statusStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            _statusStrip.Items.AddRange(new ToolStripItem[] { _lblStatus });
            _statusStrip.Location = new System.Drawing.Point(0, 687);
            _statusStrip.Name = "_statusStrip";
            _statusStrip.Size = new System.Drawing.Size(974, 22);
            _statusStrip.TabIndex = 1;
            _statusStrip.Text = "statusStrip1";
            // 
            // _lblStatus
            // 
            _lblStatus.Name = "_lblStatus";
            _lblStatus.Size = new System.Drawing.Size(0, 12);

            // ---------- 扫描相关控件 ----------

            // Stop Scanning 按钮
            _btnStopScanning.Enabled = false;      // 初始为 false，仅在扫描进行中使用
            _btnStopScanning.Location = new System.Drawing.Point(705, 164);
            _btnStopScanning.Name = "_btnStopScanning";
            _btnStopScanning.Size = new System.Drawing.Size(194, 49);
            _btnStopScanning.TabIndex = 16;
            _btnStopScanning.Text = "Stop Scanning";
            _btnStopScanning.UseVisualStyleBackColor = true;
            _btnStopScanning.Click += _btnStopScanning_Click;
            // 
            // OTAWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);   // ≈2.0×  → 放大2倍
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(974, 709);          // 主体内容尺寸
            Controls.Add(_tabControl);
            Controls.Add(_statusStrip);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OTAWindow";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "OTAWindow";
            _tabControl.ResumeLayout(false);
            _pageLogin.ResumeLayout(false);
            _pageLogin.PerformLayout();
            _pageUpdate.ResumeLayout(false);
            _pageUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_servoListView)).EndInit();
            _grpUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_numServoId)).EndInit();
            _statusStrip.ResumeLayout(false);
            _statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
