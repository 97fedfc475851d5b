namespace JaltaVik.SerialManager
{
    partial class SerialDeviceListWindow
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._refreshButton = new System.Windows.Forms.ToolStripButton();
            this._offlineModeButton = new System.Windows.Forms.ToolStripButton();
            this._serviceListButton = new System.Windows.Forms.ToolStripButton();
            this._autoStartButton = new System.Windows.Forms.ToolStripButton();
            this._deviceListView = new BrightIdeasSoftware.ObjectListView();
            this._colPortName = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colCaption = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colIsOpen = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colCurrentBaud = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colAction = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._deviceListView)).BeginInit();
            this.SuspendLayout();
            // 
            // _toolStrip
            // 
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._refreshButton,
            this._offlineModeButton,
            this._serviceListButton,
            this._autoStartButton});
            this._toolStrip.Name = "_toolStrip";
            // 
            // _refreshButton
            // 
            this._refreshButton.Name = "RefreshDevice";
            this._refreshButton.Click += new System.EventHandler(this._refreshButton_Click);
            // 
            // _offlineModeButton
            // 
            this._offlineModeButton.CheckOnClick = true;
            this._offlineModeButton.Name = "ShowOfflineMode";
            this._offlineModeButton.Visible = false;
            this._offlineModeButton.CheckedChanged += new System.EventHandler(this._offlineModeButton_CheckedChanged);
            // 
            // _serviceListButton
            // 
            this._serviceListButton.Name = "ServiceList";
            this._serviceListButton.Click += new System.EventHandler(this._serviceListButton_Click);
            // 
            // _autoStartButton
            // 
            this._autoStartButton.Name = "AutoStartSetting";
            this._autoStartButton.Click += new System.EventHandler(this._autoStartButton_Click);
            // 
            // _deviceListView
            // 
            this._deviceListView.AllColumns.Add(this._colPortName);
            this._deviceListView.AllColumns.Add(this._colCaption);
            this._deviceListView.AllColumns.Add(this._colIsOpen);
            this._deviceListView.AllColumns.Add(this._colCurrentBaud);
            this._deviceListView.AllColumns.Add(this._colAction);
            this._deviceListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colPortName,
            this._colCaption,
            this._colIsOpen,
            this._colCurrentBaud,
            this._colAction});
            this._deviceListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._deviceListView.FullRowSelect = true;
            this._deviceListView.HideSelection = false;
            this._deviceListView.MultiSelect = false;
            this._deviceListView.Name = "_deviceListView";
            this._deviceListView.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(
                this._deviceListView_CellClick);
            // 
            // _colPortName
            // 
            this._colPortName.AspectName = "PortName";
            this._colPortName.IsEditable = false;
            this._colPortName.Width = 110;
            // 
            // _colCaption
            // 
            this._colCaption.AspectName = "Caption";
            this._colCaption.IsEditable = false;
            this._colCaption.Width = 200;
            // 
            // _colIsOpen
            // 
            this._colIsOpen.AspectName = "IsOpen";
            this._colIsOpen.CheckBoxes = true;
            this._colIsOpen.Width = 50;
            // 
            // _colCurrentBaud
            // 
            this._colCurrentBaud.IsEditable = false;
            this._colCurrentBaud.Width = 80;
            // 
            // _colAction
            // 
            this._colAction.AspectName = "ActionText";
            this._colAction.IsEditable = false;
            this._colAction.Width = 70;
            // 
            // SerialDeviceListWindow
            // 
            this.Controls.Add(this._deviceListView);
            this.Controls.Add(this._toolStrip);
            this.Name = "SerialDeviceListWindow";
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._deviceListView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _refreshButton;
        private System.Windows.Forms.ToolStripButton _offlineModeButton;
        private System.Windows.Forms.ToolStripButton _serviceListButton;
        private System.Windows.Forms.ToolStripButton _autoStartButton;
        private BrightIdeasSoftware.ObjectListView _deviceListView;
        private BrightIdeasSoftware.OLVColumn _colPortName;
        private BrightIdeasSoftware.OLVColumn _colCaption;
        private BrightIdeasSoftware.OLVColumn _colIsOpen;
        private BrightIdeasSoftware.OLVColumn _colCurrentBaud;
        private BrightIdeasSoftware.OLVColumn _colAction;
    }
}
