namespace JaltaVik.ServoManager
{
    partial class CodeDefinationDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 
        /// true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._lblFillZeroCount = new System.Windows.Forms.Label();
            this._lblPrefix = new System.Windows.Forms.Label();
            this._btnOK = new System.Windows.Forms.Button();
            this._textBox = new System.Windows.Forms.TextBox();
            this._rdoMacro = new System.Windows.Forms.RadioButton();
            this._rdoVar = new System.Windows.Forms.RadioButton();
            this._lblMethod = new System.Windows.Forms.Label();
            this._txtPrefix = new System.Windows.Forms.TextBox();
            this._cboFillZeroCount = new System.Windows.Forms.ComboBox();
            this._btnCopy = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 6;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.Controls.Add(this._lblFillZeroCount, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._lblPrefix, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._btnOK, 5, 4);
            this._tableLayoutPanel.Controls.Add(this._textBox, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._rdoMacro, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._rdoVar, 2, 0);
            this._tableLayoutPanel.Controls.Add(this._lblMethod, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._txtPrefix, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._cboFillZeroCount, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._btnCopy, 4, 4);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 5;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(578, 424);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _lblFillZeroCount
            // 
            this._lblFillZeroCount.AutoSize = true;
            this._lblFillZeroCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblFillZeroCount.Location = new System.Drawing.Point(3, 80);
            this._lblFillZeroCount.Name = "_lblFillZeroCount";
            this._lblFillZeroCount.Size = new System.Drawing.Size(134, 40);
            this._lblFillZeroCount.TabIndex = 22;
            this._lblFillZeroCount.Text = "Fill Zero Count:";
            this._lblFillZeroCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblPrefix
            // 
            this._lblPrefix.AutoSize = true;
            this._lblPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblPrefix.Location = new System.Drawing.Point(3, 40);
            this._lblPrefix.Name = "_lblPrefix";
            this._lblPrefix.Size = new System.Drawing.Size(134, 40);
            this._lblPrefix.TabIndex = 20;
            this._lblPrefix.Text = "Prefix:";
            this._lblPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Location = new System.Drawing.Point(491, 387);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 34);
            this._btnOK.TabIndex = 15;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _textBox
            // 
            this._tableLayoutPanel.SetColumnSpan(this._textBox, 6);
            this._textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._textBox.HideSelection = false;
            this._textBox.Location = new System.Drawing.Point(3, 123);
            this._textBox.Multiline = true;
            this._textBox.Name = "_textBox";
            this._textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._textBox.Size = new System.Drawing.Size(572, 258);
            this._textBox.TabIndex = 16;
            // 
            // _rdoMacro
            // 
            this._rdoMacro.AutoSize = true;
            this._rdoMacro.Checked = true;
            this._rdoMacro.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rdoMacro.Location = new System.Drawing.Point(143, 3);
            this._rdoMacro.Name = "_rdoMacro";
            this._rdoMacro.Size = new System.Drawing.Size(94, 34);
            this._rdoMacro.TabIndex = 17;
            this._rdoMacro.TabStop = true;
            this._rdoMacro.Text = "#define";
            this._rdoMacro.UseVisualStyleBackColor = true;
            this._rdoMacro.CheckedChanged += new System.EventHandler(this._rdoMacro_CheckedChanged);
            // 
            // _rdoVar
            // 
            this._rdoVar.AutoSize = true;
            this._rdoVar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rdoVar.Location = new System.Drawing.Point(243, 3);
            this._rdoVar.Name = "_rdoVar";
            this._rdoVar.Size = new System.Drawing.Size(94, 34);
            this._rdoVar.TabIndex = 18;
            this._rdoVar.TabStop = true;
            this._rdoVar.Text = "const";
            this._rdoVar.UseVisualStyleBackColor = true;
            this._rdoVar.CheckedChanged += new System.EventHandler(this._rdoVar_CheckedChanged);
            // 
            // _lblMethod
            // 
            this._lblMethod.AutoSize = true;
            this._lblMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblMethod.Location = new System.Drawing.Point(3, 0);
            this._lblMethod.Name = "_lblMethod";
            this._lblMethod.Size = new System.Drawing.Size(134, 40);
            this._lblMethod.TabIndex = 19;
            this._lblMethod.Text = "Declare Method:";
            this._lblMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtPrefix
            // 
            this._tableLayoutPanel.SetColumnSpan(this._txtPrefix, 2);
            this._txtPrefix.Location = new System.Drawing.Point(143, 43);
            this._txtPrefix.Name = "_txtPrefix";
            this._txtPrefix.Size = new System.Drawing.Size(194, 29);
            this._txtPrefix.TabIndex = 21;
            this._txtPrefix.TextChanged += new System.EventHandler(this._txtPrefix_TextChanged);
            this._txtPrefix.Validating += new System.ComponentModel.CancelEventHandler(this._txtPrefix_Validating);
            // 
            // _cboFillZeroCount
            // 
            this._tableLayoutPanel.SetColumnSpan(this._cboFillZeroCount, 2);
            this._cboFillZeroCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cboFillZeroCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboFillZeroCount.FormattingEnabled = true;
            this._cboFillZeroCount.Location = new System.Drawing.Point(143, 83);
            this._cboFillZeroCount.Name = "_cboFillZeroCount";
            this._cboFillZeroCount.Size = new System.Drawing.Size(194, 26);
            this._cboFillZeroCount.TabIndex = 23;
            this._cboFillZeroCount.SelectedIndexChanged += new System.EventHandler(this._cboFillZeroCount_SelectedIndexChanged);
            // 
            // _btnCopy
            // 
            this._btnCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnCopy.Location = new System.Drawing.Point(401, 387);
            this._btnCopy.Name = "_btnCopy";
            this._btnCopy.Size = new System.Drawing.Size(84, 34);
            this._btnCopy.TabIndex = 24;
            this._btnCopy.Text = "Copy";
            this._btnCopy.UseVisualStyleBackColor = true;
            this._btnCopy.Click += new System.EventHandler(this._btnCopy_Click);
            // 
            // CodeDefinationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(578, 424);
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "CodeDefinationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Code Defination";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.TextBox _textBox;
        private System.Windows.Forms.RadioButton _rdoMacro;
        private System.Windows.Forms.RadioButton _rdoVar;
        private System.Windows.Forms.Label _lblMethod;
        private System.Windows.Forms.Label _lblPrefix;
        private System.Windows.Forms.TextBox _txtPrefix;
        private System.Windows.Forms.Label _lblFillZeroCount;
        private System.Windows.Forms.ComboBox _cboFillZeroCount;
        private System.Windows.Forms.Button _btnCopy;
    }
}
