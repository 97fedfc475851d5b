namespace JaltaVik.ServoManager {
    partial class ServoPad {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServoPad));
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._panel = new System.Windows.Forms.Panel();
            this._lblAdjust = new System.Windows.Forms.Label();
            this._numberAdjust = new System.Windows.Forms.NumericUpDown();
            this._trackBar = new System.Windows.Forms.TrackBar();
            this._numAngle = new System.Windows.Forms.NumericUpDown();
            this._lblAngle = new System.Windows.Forms.Label();
            this._picHoldOnSwitch = new System.Windows.Forms.PictureBox();
            this._panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numberAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picHoldOnSwitch)).BeginInit();
            this.SuspendLayout();
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "GrayBall");
            this._imageList.Images.SetKeyName(1, "GreenBall");
            this._imageList.Images.SetKeyName(2, "RedBall");
            this._imageList.Images.SetKeyName(3, "Wheel");
            this._imageList.Images.SetKeyName(4, "WheelLock");
            this._imageList.Images.SetKeyName(5, "WheelUnable");
            // 
            // _panel
            // 
            this._panel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this._panel.Controls.Add(this._lblAdjust);
            this._panel.Controls.Add(this._numberAdjust);
            this._panel.Controls.Add(this._trackBar);
            this._panel.Controls.Add(this._numAngle);
            this._panel.Controls.Add(this._lblAngle);
            this._panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panel.Location = new System.Drawing.Point(0, 30);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(160, 90);
            this._panel.TabIndex = 0;
            this._panel.Visible = false;
            this._panel.BackColorChanged += new System.EventHandler(this._panel_BackColorChanged);
            this._panel.Paint += new System.Windows.Forms.PaintEventHandler(this._panel_Paint);
            this._panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ServoPad_MouseDown);
            // 
            // _lblAdjust
            // 
            this._lblAdjust.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblAdjust.AutoSize = true;
            this._lblAdjust.Location = new System.Drawing.Point(9, 59);
            this._lblAdjust.Name = "_lblAdjust";
            this._lblAdjust.Size = new System.Drawing.Size(53, 18);
            this._lblAdjust.TabIndex = 4;
            this._lblAdjust.Text = "Adjust";
            this._lblAdjust.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ServoPad_MouseDown);
            // 
            // _numberAdjust
            // 
            this._numberAdjust.Location = new System.Drawing.Point(66, 54);
            this._numberAdjust.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numberAdjust.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this._numberAdjust.Name = "_numberAdjust";
            this._numberAdjust.Size = new System.Drawing.Size(56, 29);
            this._numberAdjust.TabIndex = 3;
            this._numberAdjust.TabStop = false;
            this._numberAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numberAdjust.ValueChanged += new System.EventHandler(this._numberAdjust_ValueChanged);
            this._numberAdjust.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ServoPad_MouseDown);
            // 
            // _trackBar
            // 
            this._trackBar.AutoSize = false;
            this._trackBar.Location = new System.Drawing.Point(2, 38);
            this._trackBar.Maximum = 90;
            this._trackBar.Minimum = -90;
            this._trackBar.Name = "_trackBar";
            this._trackBar.Size = new System.Drawing.Size(155, 17);
            this._trackBar.TabIndex = 2;
            this._trackBar.TabStop = false;
            this._trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this._trackBar.ValueChanged += new System.EventHandler(this._trackBar_ValueChanged);
            this._trackBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this._trackBar_MouseDown);
            this._trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this._trackBar_MouseUp);
            // 
            // _numAngle
            // 
            this._numAngle.Location = new System.Drawing.Point(63, 6);
            this._numAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this._numAngle.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this._numAngle.Name = "_numAngle";
            this._numAngle.Size = new System.Drawing.Size(91, 29);
            this._numAngle.TabIndex = 1;
            this._numAngle.TabStop = false;
            this._numAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numAngle.ValueChanged += new System.EventHandler(this._numAngle_ValueChanged);
            this._numAngle.MouseDown += new System.Windows.Forms.MouseEventHandler(this._numAngle_MouseDown);
            this._numAngle.MouseUp += new System.Windows.Forms.MouseEventHandler(this._numAngle_MouseUp);
            // 
            // _lblAngle
            // 
            this._lblAngle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblAngle.AutoSize = true;
            this._lblAngle.Location = new System.Drawing.Point(9, 11);
            this._lblAngle.Name = "_lblAngle";
            this._lblAngle.Size = new System.Drawing.Size(49, 18);
            this._lblAngle.TabIndex = 0;
            this._lblAngle.Text = "Angle";
            this._lblAngle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ServoPad_MouseDown);
            // 
            // _picHoldOnSwitch
            // 
            this._picHoldOnSwitch.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picHoldOnSwitch.Location = new System.Drawing.Point(138, 8);
            this._picHoldOnSwitch.Name = "_picHoldOnSwitch";
            this._picHoldOnSwitch.Size = new System.Drawing.Size(16, 16);
            this._picHoldOnSwitch.TabIndex = 1;
            this._picHoldOnSwitch.TabStop = false;
            this._picHoldOnSwitch.Click += new System.EventHandler(this._picHoldOnSwitch_Click);
            this._picHoldOnSwitch.Paint += new System.Windows.Forms.PaintEventHandler(this._picHoldOnSwitch_Paint);
            // 
            // ServoPad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._picHoldOnSwitch);
            this.Controls.Add(this._panel);
            this.DoubleBuffered = true;
            this.Name = "ServoPad";
            this.Size = new System.Drawing.Size(160, 120);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ServoPad_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ServoPad_MouseDown);
            this._panel.ResumeLayout(false);
            this._panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numberAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picHoldOnSwitch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList _imageList;
        private System.Windows.Forms.Panel _panel;
        private System.Windows.Forms.Label _lblAdjust;
        private System.Windows.Forms.NumericUpDown _numberAdjust;
        private System.Windows.Forms.TrackBar _trackBar;
        private System.Windows.Forms.NumericUpDown _numAngle;
        private System.Windows.Forms.Label _lblAngle;
        private System.Windows.Forms.PictureBox _picHoldOnSwitch;
    }
}
