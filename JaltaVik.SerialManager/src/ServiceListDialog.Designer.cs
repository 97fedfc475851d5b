namespace JaltaVik.SerialManager
{
    partial class ServiceListDialog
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
            this._clientListView = new BrightIdeasSoftware.ObjectListView();
            this._colCaption = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._clientListView)).BeginInit();
            this._buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _clientListView
            // 
            this._clientListView.AllColumns.Add(this._colCaption);
            this._clientListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colCaption});
            this._clientListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._clientListView.FullRowSelect = true;
            this._clientListView.HideSelection = false;
            this._clientListView.Name = "_clientListView";
            this._clientListView.DoubleClick += new System.EventHandler(this._clientListView_DoubleClick);
            // 
            // _colCaption
            // 
            this._colCaption.AspectName = "Caption";
            this._colCaption.IsEditable = false;
            this._colCaption.Width = 320;
            // 
            // _buttonPanel
            // 
            this._buttonPanel.AutoSize = true;
            this._buttonPanel.Controls.Add(this._cancelButton);
            this._buttonPanel.Controls.Add(this._okButton);
            this._buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._buttonPanel.Name = "_buttonPanel";
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Name = "_okButton";
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Name = "_cancelButton";
            // 
            // ServiceListDialog
            // 
            this.AcceptButton = this._okButton;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(360, 240);
            this.Controls.Add(this._clientListView);
            this.Controls.Add(this._buttonPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceListDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this._clientListView)).EndInit();
            this._buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BrightIdeasSoftware.ObjectListView _clientListView;
        private BrightIdeasSoftware.OLVColumn _colCaption;
        private System.Windows.Forms.FlowLayoutPanel _buttonPanel;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
    }
}
