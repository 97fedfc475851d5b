namespace Jaltavik.Chart
{
    partial class GraphSettingsDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._panel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnAdd = new System.Windows.Forms.Button();
            this._btnRemove = new System.Windows.Forms.Button();
            this._lblDataA = new System.Windows.Forms.Label();
            this._lblDataR = new System.Windows.Forms.Label();
            this._dataListViewA = new BrightIdeasSoftware.ObjectListView();
            this._colAvaliableDataCaption = new BrightIdeasSoftware.OLVColumn();
            this._dataListViewR = new BrightIdeasSoftware.ObjectListView();
            this._colColor = new BrightIdeasSoftware.OLVColumn();
            this._colRecordedDataCaption = new BrightIdeasSoftware.OLVColumn();
            this._panel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this._dataListViewA ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this._dataListViewR ) ).BeginInit();
            this.SuspendLayout();
            // 
            // _panel
            // 
            this._panel.ColumnCount = 5;
            this._panel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this._panel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 13F ) );
            this._panel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 67F ) );
            this._panel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 13F ) );
            this._panel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this._panel.Controls.Add( this.tableLayoutPanel1, 4, 7 );
            this._panel.Controls.Add( this._btnAdd, 2, 2 );
            this._panel.Controls.Add( this._btnRemove, 2, 4 );
            this._panel.Controls.Add( this._lblDataA, 0, 0 );
            this._panel.Controls.Add( this._lblDataR, 4, 0 );
            this._panel.Controls.Add( this._dataListViewA, 0, 1 );
            this._panel.Controls.Add( this._dataListViewR, 4, 1 );
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point( 0, 0 );
            this._panel.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this._panel.Name = "_panel";
            this._panel.Padding = new System.Windows.Forms.Padding( 20, 20, 20, 20 );
            this._panel.RowCount = 8;
            this._panel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 40F ) );
            this._panel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this._panel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 67F ) );
            this._panel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 27F ) );
            this._panel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 67F ) );
            this._panel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this._panel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 27F ) );
            this._panel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 67F ) );
            this._panel.Size = new System.Drawing.Size( 1067, 600 );
            this._panel.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 160F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 13F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 160F ) );
            this.tableLayoutPanel1.Controls.Add( this._btnOK, 1, 0 );
            this.tableLayoutPanel1.Controls.Add( this._btnCancel, 3, 0 );
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 584, 516 );
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.Size = new System.Drawing.Size( 459, 60 );
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Enabled = false;
            this._btnOK.Location = new System.Drawing.Point( 130, 4 );
            this._btnOK.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size( 152, 52 );
            this._btnOK.TabIndex = 0;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnCancel.Location = new System.Drawing.Point( 303, 4 );
            this._btnCancel.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size( 152, 52 );
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler( this._btnCancel_Click );
            // 
            // _btnAdd
            // 
            this._btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnAdd.Enabled = false;
            this._btnAdd.Location = new System.Drawing.Point( 504, 196 );
            this._btnAdd.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size( 59, 59 );
            this._btnAdd.TabIndex = 1;
            this._btnAdd.Text = ">";
            this._btnAdd.UseVisualStyleBackColor = true;
            this._btnAdd.Click += new System.EventHandler( this._btnAdd_Click );
            // 
            // _btnRemove
            // 
            this._btnRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnRemove.Enabled = false;
            this._btnRemove.Location = new System.Drawing.Point( 504, 290 );
            this._btnRemove.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Size = new System.Drawing.Size( 59, 59 );
            this._btnRemove.TabIndex = 2;
            this._btnRemove.Text = "<";
            this._btnRemove.UseVisualStyleBackColor = true;
            this._btnRemove.Click += new System.EventHandler( this._btnRemove_Click );
            // 
            // _lblDataA
            // 
            this._lblDataA.AutoSize = true;
            this._lblDataA.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblDataA.Location = new System.Drawing.Point( 24, 20 );
            this._lblDataA.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this._lblDataA.Name = "_lblDataA";
            this._lblDataA.Size = new System.Drawing.Size( 459, 40 );
            this._lblDataA.TabIndex = 3;
            this._lblDataA.Text = "Available data:";
            // 
            // _lblDataR
            // 
            this._lblDataR.AutoSize = true;
            this._lblDataR.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblDataR.Location = new System.Drawing.Point( 584, 20 );
            this._lblDataR.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this._lblDataR.Name = "_lblDataR";
            this._lblDataR.Size = new System.Drawing.Size( 459, 40 );
            this._lblDataR.TabIndex = 4;
            this._lblDataR.Text = "Recorded data:";
            // 
            // _dataListViewA
            // 
            this._dataListViewA.AllColumns.Add( this._colAvaliableDataCaption );
            this._dataListViewA.CellEditUseWholeCell = false;
            this._dataListViewA.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this._colAvaliableDataCaption} );
            this._dataListViewA.Cursor = System.Windows.Forms.Cursors.Default;
            this._dataListViewA.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dataListViewA.FullRowSelect = true;
            this._dataListViewA.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._dataListViewA.HideSelection = false;
            this._dataListViewA.Location = new System.Drawing.Point( 24, 64 );
            this._dataListViewA.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this._dataListViewA.Name = "_dataListViewA";
            this._dataListViewA.RowHeight = 30;
            this._panel.SetRowSpan( this._dataListViewA, 5 );
            this._dataListViewA.Size = new System.Drawing.Size( 459, 417 );
            this._dataListViewA.TabIndex = 5;
            this._dataListViewA.UseCompatibleStateImageBehavior = false;
            this._dataListViewA.View = System.Windows.Forms.View.Details;
            this._dataListViewA.SelectionChanged += new System.EventHandler( this._dataListViewA_SelectionChanged );
            // 
            // _colAvaliableDataCaption
            // 
            this._colAvaliableDataCaption.AspectName = "Caption";
            this._colAvaliableDataCaption.Groupable = false;
            this._colAvaliableDataCaption.IsEditable = false;
            this._colAvaliableDataCaption.Sortable = false;
            this._colAvaliableDataCaption.Text = "Caption";
            this._colAvaliableDataCaption.Width = 300;
            // 
            // _dataListViewR
            // 
            this._dataListViewR.AllColumns.Add( this._colColor );
            this._dataListViewR.AllColumns.Add( this._colRecordedDataCaption );
            this._dataListViewR.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._dataListViewR.CellEditUseWholeCell = false;
            this._dataListViewR.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this._colColor,
            this._colRecordedDataCaption} );
            this._dataListViewR.Cursor = System.Windows.Forms.Cursors.Default;
            this._dataListViewR.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dataListViewR.FullRowSelect = true;
            this._dataListViewR.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._dataListViewR.HideSelection = false;
            this._dataListViewR.Location = new System.Drawing.Point( 584, 64 );
            this._dataListViewR.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this._dataListViewR.Name = "_dataListViewR";
            this._dataListViewR.RowHeight = 30;
            this._panel.SetRowSpan( this._dataListViewR, 5 );
            this._dataListViewR.Size = new System.Drawing.Size( 459, 417 );
            this._dataListViewR.TabIndex = 6;
            this._dataListViewR.UseCompatibleStateImageBehavior = false;
            this._dataListViewR.View = System.Windows.Forms.View.Details;
            this._dataListViewR.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler( this._dataListViewR_CellEditFinishing );
            this._dataListViewR.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler( this._dataListViewR_CellEditStarting );
            this._dataListViewR.SelectionChanged += new System.EventHandler( this._dataListViewR_SelectionChanged );
            // 
            // _colColor
            // 
            this._colColor.AspectName = "";
            this._colColor.Groupable = false;
            this._colColor.MaximumWidth = 60;
            this._colColor.MinimumWidth = 60;
            this._colColor.Sortable = false;
            this._colColor.Text = "Color";
            // 
            // _colRecordedDataCaption
            // 
            this._colRecordedDataCaption.AspectName = "Caption";
            this._colRecordedDataCaption.Groupable = false;
            this._colRecordedDataCaption.IsEditable = false;
            this._colRecordedDataCaption.Sortable = false;
            this._colRecordedDataCaption.Text = "Caption";
            this._colRecordedDataCaption.Width = 300;
            // 
            // GraphSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 192F, 192F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 1067, 600 );
            this.Controls.Add( this._panel );
            this.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphSettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Graph Settings";
            this._panel.ResumeLayout( false );
            this._panel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this._dataListViewA ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this._dataListViewR ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel _panel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnAdd;
        private System.Windows.Forms.Button _btnRemove;
        private System.Windows.Forms.Label _lblDataA;
        private System.Windows.Forms.Label _lblDataR;
        private BrightIdeasSoftware.OLVColumn _colAvaliableDataCaption;
        private BrightIdeasSoftware.OLVColumn _colRecordedDataCaption;
        private BrightIdeasSoftware.ObjectListView _dataListViewA;
        private BrightIdeasSoftware.ObjectListView _dataListViewR;
        private BrightIdeasSoftware.OLVColumn _colColor;
    }
}
