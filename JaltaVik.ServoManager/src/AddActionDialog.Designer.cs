namespace JaltaVik.ServoManager
{
    partial class AddActionDialog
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
            this._stepListView = new BrightIdeasSoftware.ObjectListView();
            this._colStream = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colOrder = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colDegree = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colInterval = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._panel = new System.Windows.Forms.Panel();
            this._txtCaption = new System.Windows.Forms.TextBox();
            this._numGlobalInterval = new System.Windows.Forms.NumericUpDown();
            this._chkAsTheSameInterval = new System.Windows.Forms.CheckBox();
            this._lblCaption = new System.Windows.Forms.Label();
            this._chkOverwriteSelectedAction = new System.Windows.Forms.CheckBox();
            this._cboActionList = new System.Windows.Forms.ComboBox();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._stepListView)).BeginInit();
            this._panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numGlobalInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.Controls.Add(this._stepListView, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._btnOK, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._btnCancel, 2, 3);
            this._tableLayoutPanel.Controls.Add(this._panel, 0, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.Padding = new System.Windows.Forms.Padding(10);
            this._tableLayoutPanel.RowCount = 4;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(578, 344);
            this._tableLayoutPanel.TabIndex = 3;
            // 
            // _stepListView
            // 
            this._stepListView.AllColumns.Add(this._colStream);
            this._stepListView.AllColumns.Add(this._colOrder);
            this._stepListView.AllColumns.Add(this._colDegree);
            this._stepListView.AllColumns.Add(this._colInterval);
            this._stepListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._stepListView.CellEditUseWholeCell = false;
            this._stepListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colStream,
            this._colOrder,
            this._colDegree,
            this._colInterval});
            this._tableLayoutPanel.SetColumnSpan(this._stepListView, 3);
            this._stepListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._stepListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._stepListView.FullRowSelect = true;
            this._stepListView.GroupWithItemCountFormat = "";
            this._stepListView.GroupWithItemCountSingularFormat = "";
            this._stepListView.HideSelection = false;
            this._stepListView.Location = new System.Drawing.Point(13, 103);
            this._stepListView.MultiSelect = false;
            this._stepListView.Name = "_stepListView";
            this._stepListView.RowHeight = 30;
            this._stepListView.ShowImagesOnSubItems = true;
            this._stepListView.Size = new System.Drawing.Size(552, 178);
            this._stepListView.SortGroupItemsByPrimaryColumn = false;
            this._stepListView.TabIndex = 17;
            this._stepListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._stepListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._stepListView.UseCompatibleStateImageBehavior = false;
            this._stepListView.View = System.Windows.Forms.View.Details;
            // 
            // _colStream
            // 
            this._colStream.AspectName = "Stream";
            this._colStream.AspectToStringFormat = "Stream # {0}";
            this._colStream.GroupWithItemCountFormat = "";
            this._colStream.GroupWithItemCountSingularFormat = "";
            this._colStream.IsEditable = false;
            this._colStream.Text = "Stream";
            this._colStream.Width = 120;
            // 
            // _colOrder
            // 
            this._colOrder.AspectName = "Order";
            this._colOrder.AspectToStringFormat = "No. {0}";
            this._colOrder.Groupable = false;
            this._colOrder.IsEditable = false;
            this._colOrder.Text = "Order";
            this._colOrder.Width = 100;
            // 
            // _colDegree
            // 
            this._colDegree.AspectName = "Degree";
            this._colDegree.Groupable = false;
            this._colDegree.IsEditable = false;
            this._colDegree.Text = "Degree";
            this._colDegree.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colDegree.Width = 100;
            // 
            // _colInterval
            // 
            this._colInterval.AspectName = "ListViewUsedInterval";
            this._colInterval.CellEditUseWholeCell = ((bool?)(true));
            this._colInterval.Text = "Interval";
            this._colInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colInterval.Width = 100;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Location = new System.Drawing.Point(391, 297);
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
            this._btnCancel.Location = new System.Drawing.Point(481, 297);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 15;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _panel
            // 
            this._tableLayoutPanel.SetColumnSpan(this._panel, 3);
            this._panel.Controls.Add(this._cboActionList);
            this._panel.Controls.Add(this._chkOverwriteSelectedAction);
            this._panel.Controls.Add(this._txtCaption);
            this._panel.Controls.Add(this._numGlobalInterval);
            this._panel.Controls.Add(this._chkAsTheSameInterval);
            this._panel.Controls.Add(this._lblCaption);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(13, 13);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(552, 84);
            this._panel.TabIndex = 18;
            // 
            // _txtCaption
            // 
            this._txtCaption.Location = new System.Drawing.Point(77, 8);
            this._txtCaption.Name = "_txtCaption";
            this._txtCaption.Size = new System.Drawing.Size(147, 29);
            this._txtCaption.TabIndex = 4;
            // 
            // _numGlobalInterval
            // 
            this._numGlobalInterval.Location = new System.Drawing.Point(461, 9);
            this._numGlobalInterval.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this._numGlobalInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numGlobalInterval.Name = "_numGlobalInterval";
            this._numGlobalInterval.Size = new System.Drawing.Size(84, 29);
            this._numGlobalInterval.TabIndex = 3;
            this._numGlobalInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numGlobalInterval.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._numGlobalInterval.ValueChanged += new System.EventHandler(this._numGlobalInterval_ValueChanged);
            // 
            // _chkAsTheSameInterval
            // 
            this._chkAsTheSameInterval.AutoSize = true;
            this._chkAsTheSameInterval.Location = new System.Drawing.Point(253, 10);
            this._chkAsTheSameInterval.Name = "_chkAsTheSameInterval";
            this._chkAsTheSameInterval.Size = new System.Drawing.Size(210, 22);
            this._chkAsTheSameInterval.TabIndex = 2;
            this._chkAsTheSameInterval.Text = "As the same interval(ms)";
            this._chkAsTheSameInterval.UseVisualStyleBackColor = true;
            this._chkAsTheSameInterval.CheckedChanged += new System.EventHandler(this._chkAsTheSameInterval_CheckedChanged);
            // 
            // _lblCaption
            // 
            this._lblCaption.AutoSize = true;
            this._lblCaption.Location = new System.Drawing.Point(3, 11);
            this._lblCaption.Name = "_lblCaption";
            this._lblCaption.Size = new System.Drawing.Size(66, 18);
            this._lblCaption.TabIndex = 0;
            this._lblCaption.Text = "Caption:";
            // 
            // _chkOverwriteSelectedAction
            // 
            this._chkOverwriteSelectedAction.AutoSize = true;
            this._chkOverwriteSelectedAction.Location = new System.Drawing.Point(6, 46);
            this._chkOverwriteSelectedAction.Name = "_chkOverwriteSelectedAction";
            this._chkOverwriteSelectedAction.Size = new System.Drawing.Size(213, 22);
            this._chkOverwriteSelectedAction.TabIndex = 5;
            this._chkOverwriteSelectedAction.Text = "Overwrite selected action";
            this._chkOverwriteSelectedAction.UseVisualStyleBackColor = true;
            this._chkOverwriteSelectedAction.CheckedChanged += new System.EventHandler(this._chkOverwriteSelectedAction_CheckedChanged);
            // 
            // _cboActionList
            // 
            this._cboActionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboActionList.Enabled = false;
            this._cboActionList.FormattingEnabled = true;
            this._cboActionList.Location = new System.Drawing.Point(225, 47);
            this._cboActionList.Name = "_cboActionList";
            this._cboActionList.Size = new System.Drawing.Size(320, 26);
            this._cboActionList.TabIndex = 6;
            // 
            // AddActionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(578, 344);
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddActionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Action";
            this._tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._stepListView)).EndInit();
            this._panel.ResumeLayout(false);
            this._panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numGlobalInterval)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private BrightIdeasSoftware.ObjectListView _stepListView;
        private BrightIdeasSoftware.OLVColumn _colStream;
        private BrightIdeasSoftware.OLVColumn _colOrder;
        private BrightIdeasSoftware.OLVColumn _colDegree;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Panel _panel;
        private System.Windows.Forms.Label _lblCaption;
        private System.Windows.Forms.NumericUpDown _numGlobalInterval;
        private System.Windows.Forms.CheckBox _chkAsTheSameInterval;
        private BrightIdeasSoftware.OLVColumn _colInterval;
        private System.Windows.Forms.TextBox _txtCaption;
        private System.Windows.Forms.ComboBox _cboActionList;
        private System.Windows.Forms.CheckBox _chkOverwriteSelectedAction;
    }
}
