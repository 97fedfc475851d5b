namespace JaltaVik.ServoManager
{
    partial class DynamicSlotInputDialog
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
            this._lblPrompt = new System.Windows.Forms.Label();
            this._cboSlot = new System.Windows.Forms.ComboBox();
            this._btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblPrompt
            // 
            this._lblPrompt.AutoSize = true;
            this._lblPrompt.Location = new System.Drawing.Point(12, 12);
            this._lblPrompt.Name = "_lblPrompt";
            this._lblPrompt.Size = new System.Drawing.Size(40, 18);
            this._lblPrompt.TabIndex = 0;
            this._lblPrompt.Text = "Slot:";
            // 
            // _cboSlot
            // 
            this._cboSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboSlot.FormattingEnabled = true;
            this._cboSlot.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this._cboSlot.Location = new System.Drawing.Point(15, 42);
            this._cboSlot.Name = "_cboSlot";
            this._cboSlot.Size = new System.Drawing.Size(149, 26);
            this._cboSlot.TabIndex = 1;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(181, 42);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 34);
            this._btnOK.TabIndex = 15;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // DynamicSlotInputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(277, 92);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._cboSlot);
            this.Controls.Add(this._lblPrompt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynamicSlotInputDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Input Slot Number";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _lblPrompt;
        private System.Windows.Forms.ComboBox _cboSlot;
        private System.Windows.Forms.Button _btnOK;
    }
}
