namespace JaltaVik.ServoManager
{
    partial class AddActionCommandDialog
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
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._actionListView = new BrightIdeasSoftware.ObjectListView();
            this._colActionCaption = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colStepCount = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._actionListView)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.Controls.Add(this._actionListView, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._btnOK, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._btnCancel, 2, 2);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.Padding = new System.Windows.Forms.Padding(10);
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(478, 304);
            this._tableLayoutPanel.TabIndex = 3;
            // 
            // _actionListView
            // 
            this._actionListView.AllColumns.Add(this._colActionCaption);
            this._actionListView.AllColumns.Add(this._colStepCount);
            this._actionListView.CellEditUseWholeCell = false;
            this._actionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colActionCaption,
            this._colStepCount});
            this._tableLayoutPanel.SetColumnSpan(this._actionListView, 3);
            this._actionListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._actionListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._actionListView.FullRowSelect = true;
            this._actionListView.HideSelection = false;
            this._actionListView.Location = new System.Drawing.Point(13, 13);
            this._actionListView.MultiSelect = false;
            this._actionListView.Name = "_actionListView";
            this._actionListView.RowHeight = 30;
            this._actionListView.ShowGroups = false;
            this._actionListView.Size = new System.Drawing.Size(452, 228);
            this._actionListView.TabIndex = 16;
            this._actionListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._actionListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._actionListView.UseCompatibleStateImageBehavior = false;
            this._actionListView.View = System.Windows.Forms.View.Details;
            this._actionListView.SelectionChanged += new System.EventHandler(this._actionListView_SelectionChanged);
            // 
            // _colActionCaption
            // 
            this._colActionCaption.AspectName = "Caption";
            this._colActionCaption.CellEditUseWholeCell = ((bool?)(true));
            this._colActionCaption.Sortable = false;
            this._colActionCaption.Text = "Caption";
            this._colActionCaption.Width = 200;
            // 
            // _colStepCount
            // 
            this._colStepCount.AspectName = "Count";
            this._colStepCount.IsEditable = false;
            this._colStepCount.Sortable = false;
            this._colStepCount.Text = "Count";
            this._colStepCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Enabled = false;
            this._btnOK.Location = new System.Drawing.Point(291, 257);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 34);
            this._btnOK.TabIndex = 14;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnCancel.Location = new System.Drawing.Point(381, 257);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 15;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // AddActionCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 304);
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddActionCommandDialog";
            this.ShowInTaskbar = false;
            this.Text = "Add Action Command";
            this._tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._actionListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private BrightIdeasSoftware.ObjectListView _actionListView;
        private BrightIdeasSoftware.OLVColumn _colActionCaption;
        private BrightIdeasSoftware.OLVColumn _colStepCount;
    }
}
