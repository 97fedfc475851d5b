namespace JaltaVik.SerialManager
{
    partial class ClientParametersEditor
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
            this._parametersListView = new BrightIdeasSoftware.ObjectListView();
            this._colCaption = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colIsAutoOpen = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._parametersListView)).BeginInit();
            this._buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _parametersListView
            // 
            this._parametersListView.AllColumns.Add(this._colCaption);
            this._parametersListView.AllColumns.Add(this._colIsAutoOpen);
            this._parametersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colCaption,
            this._colIsAutoOpen});
            this._parametersListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._parametersListView.FullRowSelect = true;
            this._parametersListView.Name = "_parametersListView";
            // 
            // _colCaption
            // 
            this._colCaption.AspectName = "Caption";
            this._colCaption.IsEditable = false;
            this._colCaption.Width = 240;
            // 
            // _colIsAutoOpen
            // 
            this._colIsAutoOpen.AspectName = "IsAutoOpen";
            this._colIsAutoOpen.CheckBoxes = true;
            this._colIsAutoOpen.Width = 150;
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
            // ClientParametersEditor
            // 
            this.AcceptButton = this._okButton;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(420, 260);
            this.Controls.Add(this._parametersListView);
            this.Controls.Add(this._buttonPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClientParametersEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this._parametersListView)).EndInit();
            this._buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BrightIdeasSoftware.ObjectListView _parametersListView;
        private BrightIdeasSoftware.OLVColumn _colCaption;
        private BrightIdeasSoftware.OLVColumn _colIsAutoOpen;
        private System.Windows.Forms.FlowLayoutPanel _buttonPanel;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
    }
}
