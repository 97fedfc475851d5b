namespace JaltaVik.ServoManager
{
    partial class EditNumberDialog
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
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._num = new System.Windows.Forms.NumericUpDown();
            this._lblUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._num)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(139, 20);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 34);
            this._btnOK.TabIndex = 16;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(237, 20);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 17;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _num
            // 
            this._num.Location = new System.Drawing.Point(12, 17);
            this._num.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._num.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this._num.Name = "_num";
            this._num.Size = new System.Drawing.Size(81, 29);
            this._num.TabIndex = 18;
            this._num.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblUnit
            // 
            this._lblUnit.AutoSize = true;
            this._lblUnit.Location = new System.Drawing.Point(99, 28);
            this._lblUnit.Name = "_lblUnit";
            this._lblUnit.Size = new System.Drawing.Size(34, 18);
            this._lblUnit.TabIndex = 19;
            this._lblUnit.Text = "unit";
            // 
            // EditNumberDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 70);
            this.Controls.Add(this._lblUnit);
            this.Controls.Add(this._num);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditNumberDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this._num)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.NumericUpDown _num;
        private System.Windows.Forms.Label _lblUnit;
    }
}
