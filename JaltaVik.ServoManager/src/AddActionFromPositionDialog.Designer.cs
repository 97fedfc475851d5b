namespace JaltaVik.ServoManager
{
    partial class AddActionFromPositionDialog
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
            this._positionListView = new BrightIdeasSoftware.ObjectListView();
            this._colPositionCaption = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colDegreeCount = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._positionListView)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.Controls.Add(this._positionListView, 0, 0);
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
            // _positionListView
            // 
            this._positionListView.AllColumns.Add(this._colPositionCaption);
            this._positionListView.AllColumns.Add(this._colDegreeCount);
            this._positionListView.CellEditUseWholeCell = false;
            this._positionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colPositionCaption,
            this._colDegreeCount});
            this._tableLayoutPanel.SetColumnSpan(this._positionListView, 3);
            this._positionListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._positionListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._positionListView.FullRowSelect = true;
            this._positionListView.HideSelection = false;
            this._positionListView.Location = new System.Drawing.Point(13, 13);
            this._positionListView.MultiSelect = false;
            this._positionListView.Name = "_positionListView";
            this._positionListView.RowHeight = 30;
            this._positionListView.ShowGroups = false;
            this._positionListView.Size = new System.Drawing.Size(452, 228);
            this._positionListView.TabIndex = 16;
            this._positionListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._positionListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._positionListView.UseCompatibleStateImageBehavior = false;
            this._positionListView.View = System.Windows.Forms.View.Details;
            this._positionListView.SelectionChanged += new System.EventHandler(this._positionListView_SelectionChanged);
            // 
            // _colPositionCaption
            // 
            this._colPositionCaption.AspectName = "Caption";
            this._colPositionCaption.CellEditUseWholeCell = ((bool?)(true));
            this._colPositionCaption.Sortable = false;
            this._colPositionCaption.Text = "Caption";
            this._colPositionCaption.Width = 200;
            // 
            // _colDegreeCount
            // 
            this._colDegreeCount.AspectName = "Count";
            this._colDegreeCount.IsEditable = false;
            this._colDegreeCount.Sortable = false;
            this._colDegreeCount.Text = "Count";
            this._colDegreeCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            // AddActionFromPositionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 304);
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddActionFromPositionDialog";
            this.ShowInTaskbar = false;
            this.Text = "Add Action From Position";
            this._tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._positionListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private BrightIdeasSoftware.ObjectListView _positionListView;
        private BrightIdeasSoftware.OLVColumn _colPositionCaption;
        private BrightIdeasSoftware.OLVColumn _colDegreeCount;
    }
}
