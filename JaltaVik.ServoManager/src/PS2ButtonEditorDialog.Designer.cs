namespace JaltaVik.ServoManager
{
    partial class PS2ButtonEditorDialog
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
            this._templeteListView = new BrightIdeasSoftware.ObjectListView();
            this._colTempleteTitle = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._buttonListView = new BrightIdeasSoftware.ObjectListView();
            this._colButtonCaption = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this._btnAddTemplete = new System.Windows.Forms.Button();
            this._btnRemoveTemplete = new System.Windows.Forms.Button();
            this._btnAddButton = new System.Windows.Forms.Button();
            this._btnRemoveButton = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._templeteListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._buttonListView)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 4;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.Controls.Add(this._templeteListView, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonListView, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._btnAddTemplete, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._btnRemoveTemplete, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._btnAddButton, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._btnRemoveButton, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._btnOK, 2, 4);
            this._tableLayoutPanel.Controls.Add(this._btnCancel, 3, 4);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.Padding = new System.Windows.Forms.Padding(10);
            this._tableLayoutPanel.RowCount = 5;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(560, 420);
            this._tableLayoutPanel.TabIndex = 3;
            // 
            // _templeteListView
            // 
            this._templeteListView.AllColumns.Add(this._colTempleteTitle);
            this._templeteListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._templeteListView.CellEditUseWholeCell = false;
            this._templeteListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colTempleteTitle});
            this._templeteListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._templeteListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._templeteListView.FullRowSelect = true;
            this._templeteListView.HideSelection = false;
            this._templeteListView.MultiSelect = false;
            this._templeteListView.Name = "_templeteListView";
            this._templeteListView.RowHeight = 28;
            this._templeteListView.ShowGroups = false;
            this._templeteListView.TabIndex = 10;
            this._templeteListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._templeteListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._templeteListView.UseCompatibleStateImageBehavior = false;
            this._templeteListView.View = System.Windows.Forms.View.Details;
            this._templeteListView.SelectionChanged += new System.EventHandler(this._templeteListView_SelectionChanged);
            // 
            // _colTempleteTitle
            // 
            this._colTempleteTitle.AspectName = "Title";
            this._colTempleteTitle.CellEditUseWholeCell = ((bool?)(true));
            this._colTempleteTitle.Sortable = false;
            this._colTempleteTitle.Text = "Templete";
            this._colTempleteTitle.Width = 200;
            // 
            // _buttonListView
            // 
            this._buttonListView.AllColumns.Add(this._colButtonCaption);
            this._buttonListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this._buttonListView.CellEditUseWholeCell = false;
            this._buttonListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colButtonCaption});
            this._tableLayoutPanel.SetColumnSpan(this._buttonListView, 3);
            this._buttonListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._buttonListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonListView.FullRowSelect = true;
            this._buttonListView.HideSelection = false;
            this._buttonListView.MultiSelect = false;
            this._buttonListView.Name = "_buttonListView";
            this._buttonListView.RowHeight = 28;
            this._buttonListView.ShowGroups = false;
            this._buttonListView.TabIndex = 11;
            this._buttonListView.UnfocusedSelectedBackColor = System.Drawing.SystemColors.Highlight;
            this._buttonListView.UnfocusedSelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this._buttonListView.UseCompatibleStateImageBehavior = false;
            this._buttonListView.View = System.Windows.Forms.View.Details;
            this._buttonListView.SelectionChanged += new System.EventHandler(this._buttonListView_SelectionChanged);
            // 
            // _colButtonCaption
            // 
            this._colButtonCaption.AspectName = "ButtonCaption";
            this._colButtonCaption.CellEditUseWholeCell = ((bool?)(true));
            this._colButtonCaption.Sortable = false;
            this._colButtonCaption.Text = "Caption";
            this._colButtonCaption.Width = 200;
            // 
            // _btnAddTemplete
            // 
            this._btnAddTemplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnAddTemplete.Name = "_btnAddTemplete";
            this._btnAddTemplete.TabIndex = 12;
            this._btnAddTemplete.Text = "Add Templete";
            this._btnAddTemplete.UseVisualStyleBackColor = true;
            this._btnAddTemplete.Click += new System.EventHandler(this._btnAddTemplete_Click);
            // 
            // _btnRemoveTemplete
            // 
            this._btnRemoveTemplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnRemoveTemplete.Name = "_btnRemoveTemplete";
            this._btnRemoveTemplete.TabIndex = 13;
            this._btnRemoveTemplete.Text = "Remove Templete";
            this._btnRemoveTemplete.UseVisualStyleBackColor = true;
            this._btnRemoveTemplete.Click += new System.EventHandler(this._btnRemoveTemplete_Click);
            // 
            // _btnAddButton
            // 
            this._tableLayoutPanel.SetColumnSpan(this._btnAddButton, 3);
            this._btnAddButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnAddButton.Name = "_btnAddButton";
            this._btnAddButton.TabIndex = 14;
            this._btnAddButton.Text = "Add Button";
            this._btnAddButton.UseVisualStyleBackColor = true;
            this._btnAddButton.Click += new System.EventHandler(this._btnAddButton_Click);
            // 
            // _btnRemoveButton
            // 
            this._tableLayoutPanel.SetColumnSpan(this._btnRemoveButton, 3);
            this._btnRemoveButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnRemoveButton.Name = "_btnRemoveButton";
            this._btnRemoveButton.TabIndex = 15;
            this._btnRemoveButton.Text = "Remove Button";
            this._btnRemoveButton.UseVisualStyleBackColor = true;
            this._btnRemoveButton.Click += new System.EventHandler(this._btnRemoveButton_Click);
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 34);
            this._btnOK.TabIndex = 16;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 17;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // PS2ButtonEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PS2ButtonEditorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PS2 Button Editor";
            this._tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._templeteListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._buttonListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private BrightIdeasSoftware.ObjectListView _templeteListView;
        private BrightIdeasSoftware.OLVColumn _colTempleteTitle;
        private BrightIdeasSoftware.ObjectListView _buttonListView;
        private BrightIdeasSoftware.OLVColumn _colButtonCaption;
        private System.Windows.Forms.Button _btnAddTemplete;
        private System.Windows.Forms.Button _btnRemoveTemplete;
        private System.Windows.Forms.Button _btnAddButton;
        private System.Windows.Forms.Button _btnRemoveButton;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
    }
}
