namespace JaltaVik.ServoManager
{
    partial class AddPositionDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._degreesView = new BrightIdeasSoftware.ObjectListView();
            this._colStream = new BrightIdeasSoftware.OLVColumn();
            this._colOrder = new BrightIdeasSoftware.OLVColumn();
            this._colDegree = new BrightIdeasSoftware.OLVColumn();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._chkAlsoConvertToAction = new System.Windows.Forms.CheckBox();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._degreesView)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.Controls.Add(this._degreesView, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._btnOK, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._btnCancel, 2, 2);
            this._tableLayoutPanel.Controls.Add(this._chkAlsoConvertToAction, 0, 2);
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
            this._tableLayoutPanel.Size = new System.Drawing.Size(528, 324);
            this._tableLayoutPanel.TabIndex = 2;
            // 
            // _degreesView
            // 
            this._degreesView.AllColumns.Add(this._colStream);
            this._degreesView.AllColumns.Add(this._colOrder);
            this._degreesView.AllColumns.Add(this._colDegree);
            this._degreesView.CellEditUseWholeCell = false;
            this._degreesView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colStream,
            this._colOrder,
            this._colDegree});
            this._tableLayoutPanel.SetColumnSpan(this._degreesView, 3);
            this._degreesView.Cursor = System.Windows.Forms.Cursors.Default;
            this._degreesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._degreesView.FullRowSelect = true;
            this._degreesView.GroupWithItemCountFormat = "";
            this._degreesView.GroupWithItemCountSingularFormat = "";
            this._degreesView.HideSelection = false;
            this._degreesView.Location = new System.Drawing.Point(13, 13);
            this._degreesView.Name = "_degreesView";
            this._degreesView.RowHeight = 30;
            this._degreesView.ShowImagesOnSubItems = true;
            this._degreesView.Size = new System.Drawing.Size(502, 248);
            this._degreesView.SortGroupItemsByPrimaryColumn = false;
            this._degreesView.TabIndex = 17;
            this._degreesView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._degreesView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._degreesView.UseCompatibleStateImageBehavior = false;
            this._degreesView.View = System.Windows.Forms.View.Details;
            this._degreesView.SelectionChanged += new System.EventHandler(this._degreesView_SelectionChanged);
            // 
            // _colStream
            // 
            this._colStream.AspectName = "Stream";
            this._colStream.AspectToStringFormat = "Stream # {0}";
            this._colStream.GroupWithItemCountFormat = "";
            this._colStream.GroupWithItemCountSingularFormat = "";
            this._colStream.Text = "Stream";
            this._colStream.Width = 120;
            // 
            // _colOrder
            // 
            this._colOrder.AspectName = "Order";
            this._colOrder.AspectToStringFormat = "No. {0}";
            this._colOrder.Groupable = false;
            this._colOrder.Text = "Order";
            this._colOrder.Width = 100;
            // 
            // _colDegree
            // 
            this._colDegree.AspectName = "Degree";
            this._colDegree.Groupable = false;
            this._colDegree.Text = "Degree";
            this._colDegree.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._colDegree.Width = 100;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Enabled = false;
            this._btnOK.Location = new System.Drawing.Point(341, 277);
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
            this._btnCancel.Location = new System.Drawing.Point(431, 277);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 15;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _chkAlsoConvertToAction
            // 
            this._chkAlsoConvertToAction.AutoSize = true;
            this._chkAlsoConvertToAction.Checked = true;
            this._chkAlsoConvertToAction.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAlsoConvertToAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._chkAlsoConvertToAction.Location = new System.Drawing.Point(13, 289);
            this._chkAlsoConvertToAction.Name = "_chkAlsoConvertToAction";
            this._chkAlsoConvertToAction.Size = new System.Drawing.Size(322, 22);
            this._chkAlsoConvertToAction.TabIndex = 18;
            this._chkAlsoConvertToAction.Text = "Also add to Action";
            this._chkAlsoConvertToAction.UseVisualStyleBackColor = true;
            // 
            // AddPositionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 324);
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddPositionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Position";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._degreesView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private BrightIdeasSoftware.ObjectListView _degreesView;
        private BrightIdeasSoftware.OLVColumn _colStream;
        private BrightIdeasSoftware.OLVColumn _colOrder;
        private BrightIdeasSoftware.OLVColumn _colDegree;
        private System.Windows.Forms.CheckBox _chkAlsoConvertToAction;
    }
}
