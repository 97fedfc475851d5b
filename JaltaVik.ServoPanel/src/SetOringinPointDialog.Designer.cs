namespace JaltaVik.ServoPanel
{
    partial class SetOringinPointDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this._panel = new System.Windows.Forms.TableLayoutPanel();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._lblOptions = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this._rdoCurrentPosition = new System.Windows.Forms.RadioButton();
            this._rdoReset = new System.Windows.Forms.RadioButton();
            this._panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panel
            // 
            this._panel.ColumnCount = 7;
            this._panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._panel.Controls.Add(this._btnOK, 3, 5);
            this._panel.Controls.Add(this._btnCancel, 5, 5);
            this._panel.Controls.Add(this._lblOptions, 1, 1);
            this._panel.Controls.Add(this.radioButton1, 0, 0);
            this._panel.Controls.Add(this._rdoCurrentPosition, 2, 2);
            this._panel.Controls.Add(this._rdoReset, 2, 3);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(0, 0);
            this._panel.Name = "_panel";
            this._panel.RowCount = 7;
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._panel.Size = new System.Drawing.Size(378, 184);
            this._panel.TabIndex = 0;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnOK.Location = new System.Drawing.Point(181, 137);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 34);
            this._btnOK.TabIndex = 2;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._btnCancel.Location = new System.Drawing.Point(281, 137);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _lblOptions
            // 
            this._lblOptions.AutoSize = true;
            this._panel.SetColumnSpan(this._lblOptions, 5);
            this._lblOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblOptions.Location = new System.Drawing.Point(13, 10);
            this._lblOptions.Name = "_lblOptions";
            this._lblOptions.Size = new System.Drawing.Size(352, 30);
            this._lblOptions.TabIndex = 4;
            this._lblOptions.Text = "Options:";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(3, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(4, 4);
            this.radioButton1.TabIndex = 5;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // _rdoCurrentPosition
            // 
            this._rdoCurrentPosition.AutoSize = true;
            this._rdoCurrentPosition.Checked = true;
            this._panel.SetColumnSpan(this._rdoCurrentPosition, 4);
            this._rdoCurrentPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rdoCurrentPosition.Location = new System.Drawing.Point(23, 43);
            this._rdoCurrentPosition.Name = "_rdoCurrentPosition";
            this._rdoCurrentPosition.Size = new System.Drawing.Size(342, 24);
            this._rdoCurrentPosition.TabIndex = 6;
            this._rdoCurrentPosition.TabStop = true;
            this._rdoCurrentPosition.Text = "Use current position as origin.";
            this._rdoCurrentPosition.UseVisualStyleBackColor = true;
            // 
            // _rdoReset
            // 
            this._rdoReset.AutoSize = true;
            this._panel.SetColumnSpan(this._rdoReset, 4);
            this._rdoReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rdoReset.Location = new System.Drawing.Point(23, 73);
            this._rdoReset.Name = "_rdoReset";
            this._rdoReset.Size = new System.Drawing.Size(342, 24);
            this._rdoReset.TabIndex = 7;
            this._rdoReset.TabStop = true;
            this._rdoReset.Text = "Reset to factory value.";
            this._rdoReset.UseVisualStyleBackColor = true;
            // 
            // SetOringinPointDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(378, 184);
            this.Controls.Add(this._panel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetOringinPointDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Oringin Point";
            this._panel.ResumeLayout(false);
            this._panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _panel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Label _lblOptions;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton _rdoCurrentPosition;
        private System.Windows.Forms.RadioButton _rdoReset;
    }
}
