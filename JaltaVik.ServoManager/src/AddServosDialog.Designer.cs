namespace JaltaVik.ServoManager
{
    internal partial class AddServosDialog
    {
        /// <summary>
        ///     必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.RadioButton _rdoOption1;
        private System.Windows.Forms.RadioButton _rdoOption2;
        private System.Windows.Forms.RadioButton _rdoOption3;
        private System.Windows.Forms.Panel _panel1;
        private System.Windows.Forms.Panel _panel2;
        private System.Windows.Forms.Panel _panel3;
        private System.Windows.Forms.Label _lblOrder1;
        private System.Windows.Forms.Label _lblStream1;
        private System.Windows.Forms.NumericUpDown _numOrder1;
        private System.Windows.Forms.NumericUpDown _numStream1;
        private System.Windows.Forms.Label _lblOrder2;
        private System.Windows.Forms.Label _lblStream2;
        private System.Windows.Forms.NumericUpDown _numOrder2;
        private System.Windows.Forms.NumericUpDown _numStream2;
        private System.Windows.Forms.Label _lblOrder3;
        private System.Windows.Forms.Label _lblStream3;
        private System.Windows.Forms.NumericUpDown _numOrder3;
        private System.Windows.Forms.NumericUpDown _numStream3;

        /// <summary>
        ///     清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为真；否则为假。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        ///     设计器支持所需的方法 - 不要
        ///     使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._rdoOption1 = new System.Windows.Forms.RadioButton();
            this._rdoOption2 = new System.Windows.Forms.RadioButton();
            this._rdoOption3 = new System.Windows.Forms.RadioButton();
            this._panel1 = new System.Windows.Forms.Panel();
            this._lblOrder1 = new System.Windows.Forms.Label();
            this._lblStream1 = new System.Windows.Forms.Label();
            this._numOrder1 = new System.Windows.Forms.NumericUpDown();
            this._numStream1 = new System.Windows.Forms.NumericUpDown();
            this._panel2 = new System.Windows.Forms.Panel();
            this._lblOrder2 = new System.Windows.Forms.Label();
            this._lblStream2 = new System.Windows.Forms.Label();
            this._numOrder2 = new System.Windows.Forms.NumericUpDown();
            this._numStream2 = new System.Windows.Forms.NumericUpDown();
            this._panel3 = new System.Windows.Forms.Panel();
            this._lblOrder3 = new System.Windows.Forms.Label();
            this._lblStream3 = new System.Windows.Forms.Label();
            this._numOrder3 = new System.Windows.Forms.NumericUpDown();
            this._numStream3 = new System.Windows.Forms.NumericUpDown();
            this._tableLayoutPanel.SuspendLayout();
            this._panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numOrder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStream1)).BeginInit();
            this._panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numOrder2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStream2)).BeginInit();
            this._panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numOrder3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStream3)).BeginInit();
            this.SuspendLayout();
            //
            // _tableLayoutPanel
            //
            this._tableLayoutPanel.ColumnCount = 4;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.Controls.Add(this._btnOK, 2, 4);
            this._tableLayoutPanel.Controls.Add(this._btnCancel, 3, 4);
            this._tableLayoutPanel.Controls.Add(this._rdoOption1, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._rdoOption2, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._rdoOption3, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._panel1, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._panel2, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._panel3, 1, 2);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.Padding = new System.Windows.Forms.Padding(10);
            this._tableLayoutPanel.RowCount = 5;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 1F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(521, 216);
            this._tableLayoutPanel.TabIndex = 1;
            //
            // _btnOK
            //
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Location = new System.Drawing.Point(334, 167);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 36);
            this._btnOK.TabIndex = 14;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            //
            // _btnCancel
            //
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnCancel.Location = new System.Drawing.Point(424, 167);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 36);
            this._btnCancel.TabIndex = 15;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            //
            // _rdoOption1
            //
            this._rdoOption1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rdoOption1.Location = new System.Drawing.Point(13, 13);
            this._rdoOption1.Name = "_rdoOption1";
            this._rdoOption1.Size = new System.Drawing.Size(24, 45);
            this._rdoOption1.TabIndex = 0;
            this._rdoOption1.TabStop = true;
            this._rdoOption1.UseVisualStyleBackColor = true;
            this._rdoOption1.CheckedChanged += new System.EventHandler(this._rdoOption1_CheckedChanged);
            //
            // _rdoOption2
            //
            this._rdoOption2.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rdoOption2.Location = new System.Drawing.Point(13, 64);
            this._rdoOption2.Name = "_rdoOption2";
            this._rdoOption2.Size = new System.Drawing.Size(24, 45);
            this._rdoOption2.TabIndex = 0;
            this._rdoOption2.TabStop = true;
            this._rdoOption2.UseVisualStyleBackColor = true;
            this._rdoOption2.CheckedChanged += new System.EventHandler(this._rdoOption2_CheckedChanged);
            //
            // _rdoOption3
            //
            this._rdoOption3.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rdoOption3.Location = new System.Drawing.Point(13, 115);
            this._rdoOption3.Name = "_rdoOption3";
            this._rdoOption3.Size = new System.Drawing.Size(24, 45);
            this._rdoOption3.TabIndex = 0;
            this._rdoOption3.TabStop = true;
            this._rdoOption3.UseVisualStyleBackColor = true;
            this._rdoOption3.CheckedChanged += new System.EventHandler(this._rdoOption3_CheckedChanged);
            //
            // _panel1
            //
            this._tableLayoutPanel.SetColumnSpan(this._panel1, 3);
            this._panel1.Controls.Add(this._lblOrder1);
            this._panel1.Controls.Add(this._lblStream1);
            this._panel1.Controls.Add(this._numOrder1);
            this._panel1.Controls.Add(this._numStream1);
            this._panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel1.Location = new System.Drawing.Point(43, 13);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(465, 45);
            this._panel1.TabIndex = 16;
            //
            // _lblOrder1
            //
            this._lblOrder1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblOrder1.AutoSize = true;
            this._lblOrder1.Location = new System.Drawing.Point(249, 13);
            this._lblOrder1.Name = "_lblOrder1";
            this._lblOrder1.Size = new System.Drawing.Size(77, 18);
            this._lblOrder1.TabIndex = 3;
            this._lblOrder1.Text = "Order No.";
            //
            // _lblStream1
            //
            this._lblStream1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblStream1.AutoSize = true;
            this._lblStream1.Location = new System.Drawing.Point(3, 14);
            this._lblStream1.Name = "_lblStream1";
            this._lblStream1.Size = new System.Drawing.Size(70, 18);
            this._lblStream1.TabIndex = 2;
            this._lblStream1.Text = "Stream #";
            //
            // _numOrder1
            //
            this._numOrder1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numOrder1.Location = new System.Drawing.Point(393, 8);
            this._numOrder1.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this._numOrder1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numOrder1.Name = "_numOrder1";
            this._numOrder1.Size = new System.Drawing.Size(54, 29);
            this._numOrder1.TabIndex = 1;
            this._numOrder1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numOrder1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // _numStream1
            //
            this._numStream1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numStream1.Location = new System.Drawing.Point(143, 8);
            this._numStream1.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this._numStream1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numStream1.Name = "_numStream1";
            this._numStream1.Size = new System.Drawing.Size(54, 29);
            this._numStream1.TabIndex = 0;
            this._numStream1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numStream1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // _panel2
            //
            this._tableLayoutPanel.SetColumnSpan(this._panel2, 3);
            this._panel2.Controls.Add(this._lblOrder2);
            this._panel2.Controls.Add(this._lblStream2);
            this._panel2.Controls.Add(this._numOrder2);
            this._panel2.Controls.Add(this._numStream2);
            this._panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel2.Location = new System.Drawing.Point(43, 64);
            this._panel2.Name = "_panel2";
            this._panel2.Size = new System.Drawing.Size(465, 45);
            this._panel2.TabIndex = 17;
            //
            // _lblOrder2
            //
            this._lblOrder2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblOrder2.AutoSize = true;
            this._lblOrder2.Location = new System.Drawing.Point(249, 13);
            this._lblOrder2.Name = "_lblOrder2";
            this._lblOrder2.Size = new System.Drawing.Size(141, 18);
            this._lblOrder2.TabIndex = 4;
            this._lblOrder2.Text = "Order from No.1 to";
            //
            // _lblStream2
            //
            this._lblStream2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblStream2.AutoSize = true;
            this._lblStream2.Location = new System.Drawing.Point(3, 12);
            this._lblStream2.Name = "_lblStream2";
            this._lblStream2.Size = new System.Drawing.Size(70, 18);
            this._lblStream2.TabIndex = 3;
            this._lblStream2.Text = "Stream #";
            //
            // _numOrder2
            //
            this._numOrder2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numOrder2.Location = new System.Drawing.Point(393, 8);
            this._numOrder2.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this._numOrder2.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._numOrder2.Name = "_numOrder2";
            this._numOrder2.Size = new System.Drawing.Size(54, 29);
            this._numOrder2.TabIndex = 2;
            this._numOrder2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numOrder2.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            //
            // _numStream2
            //
            this._numStream2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numStream2.Location = new System.Drawing.Point(143, 8);
            this._numStream2.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this._numStream2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numStream2.Name = "_numStream2";
            this._numStream2.Size = new System.Drawing.Size(54, 29);
            this._numStream2.TabIndex = 1;
            this._numStream2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numStream2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // _panel3
            //
            this._tableLayoutPanel.SetColumnSpan(this._panel3, 3);
            this._panel3.Controls.Add(this._lblOrder3);
            this._panel3.Controls.Add(this._lblStream3);
            this._panel3.Controls.Add(this._numOrder3);
            this._panel3.Controls.Add(this._numStream3);
            this._panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel3.Location = new System.Drawing.Point(43, 115);
            this._panel3.Name = "_panel3";
            this._panel3.Size = new System.Drawing.Size(465, 45);
            this._panel3.TabIndex = 18;
            //
            // _lblOrder3
            //
            this._lblOrder3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblOrder3.AutoSize = true;
            this._lblOrder3.Location = new System.Drawing.Point(249, 13);
            this._lblOrder3.Name = "_lblOrder3";
            this._lblOrder3.Size = new System.Drawing.Size(141, 18);
            this._lblOrder3.TabIndex = 5;
            this._lblOrder3.Text = "Order form No.1 to";
            //
            // _lblStream3
            //
            this._lblStream3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblStream3.AutoSize = true;
            this._lblStream3.Location = new System.Drawing.Point(3, 13);
            this._lblStream3.Name = "_lblStream3";
            this._lblStream3.Size = new System.Drawing.Size(134, 18);
            this._lblStream3.TabIndex = 4;
            this._lblStream3.Text = "Stream from #1 to";
            //
            // _numOrder3
            //
            this._numOrder3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numOrder3.Location = new System.Drawing.Point(393, 8);
            this._numOrder3.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this._numOrder3.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._numOrder3.Name = "_numOrder3";
            this._numOrder3.Size = new System.Drawing.Size(54, 29);
            this._numOrder3.TabIndex = 2;
            this._numOrder3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numOrder3.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            //
            // _numStream3
            //
            this._numStream3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numStream3.Location = new System.Drawing.Point(143, 8);
            this._numStream3.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this._numStream3.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._numStream3.Name = "_numStream3";
            this._numStream3.Size = new System.Drawing.Size(54, 29);
            this._numStream3.TabIndex = 1;
            this._numStream3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numStream3.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            //
            // AddServosDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(521, 216);
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddServosDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Servos";
            this._tableLayoutPanel.ResumeLayout(false);
            this._panel1.ResumeLayout(false);
            this._panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numOrder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStream1)).EndInit();
            this._panel2.ResumeLayout(false);
            this._panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numOrder2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStream2)).EndInit();
            this._panel3.ResumeLayout(false);
            this._panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numOrder3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numStream3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
