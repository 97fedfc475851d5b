namespace JaltaVik.ServoManager
{
    partial class AddMacroCommandDialog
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
            this._macroListView = new BrightIdeasSoftware.ObjectListView();
            this._colMacroCaption = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._colCommandCount = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._lblLoopTimes = new System.Windows.Forms.Label();
            this._numLoopTimes = new System.Windows.Forms.NumericUpDown();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._macroListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numLoopTimes)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.Controls.Add(this._macroListView, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._lblLoopTimes, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._numLoopTimes, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._btnOK, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._btnCancel, 2, 3);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.Padding = new System.Windows.Forms.Padding(10);
            this._tableLayoutPanel.RowCount = 4;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(478, 340);
            this._tableLayoutPanel.TabIndex = 3;
            // 
            // _macroListView
            // 
            this._macroListView.AllColumns.Add(this._colMacroCaption);
            this._macroListView.AllColumns.Add(this._colCommandCount);
            this._macroListView.CellEditUseWholeCell = false;
            this._macroListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colMacroCaption,
            this._colCommandCount});
            this._tableLayoutPanel.SetColumnSpan(this._macroListView, 3);
            this._macroListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._macroListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._macroListView.FullRowSelect = true;
            this._macroListView.HideSelection = false;
            this._macroListView.Location = new System.Drawing.Point(13, 13);
            this._macroListView.MultiSelect = false;
            this._macroListView.Name = "_macroListView";
            this._macroListView.RowHeight = 30;
            this._macroListView.ShowGroups = false;
            this._macroListView.Size = new System.Drawing.Size(452, 228);
            this._macroListView.TabIndex = 16;
            this._macroListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._macroListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._macroListView.UseCompatibleStateImageBehavior = false;
            this._macroListView.View = System.Windows.Forms.View.Details;
            this._macroListView.SelectionChanged += new System.EventHandler(this._macroListView_SelectionChanged);
            // 
            // _colMacroCaption
            // 
            this._colMacroCaption.AspectName = "Caption";
            this._colMacroCaption.CellEditUseWholeCell = ((bool?)(true));
            this._colMacroCaption.Sortable = false;
            this._colMacroCaption.Text = "Caption";
            this._colMacroCaption.Width = 200;
            // 
            // _colCommandCount
            // 
            this._colCommandCount.AspectName = "Count";
            this._colCommandCount.IsEditable = false;
            this._colCommandCount.Sortable = false;
            this._colCommandCount.Text = "Count";
            this._colCommandCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblLoopTimes
            // 
            this._lblLoopTimes.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblLoopTimes.Name = "_lblLoopTimes";
            this._lblLoopTimes.TabIndex = 17;
            this._lblLoopTimes.Text = "Loop";
            this._lblLoopTimes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _numLoopTimes
            // 
            this._numLoopTimes.Dock = System.Windows.Forms.DockStyle.Fill;
            this._numLoopTimes.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._numLoopTimes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numLoopTimes.Name = "_numLoopTimes";
            this._numLoopTimes.TabIndex = 18;
            this._numLoopTimes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numLoopTimes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Enabled = false;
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
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 15;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // AddMacroCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 340);
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddMacroCommandDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Macro Command";
            this._tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._macroListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numLoopTimes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private BrightIdeasSoftware.ObjectListView _macroListView;
        private BrightIdeasSoftware.OLVColumn _colMacroCaption;
        private BrightIdeasSoftware.OLVColumn _colCommandCount;
        private System.Windows.Forms.Label _lblLoopTimes;
        private System.Windows.Forms.NumericUpDown _numLoopTimes;
    }
}
