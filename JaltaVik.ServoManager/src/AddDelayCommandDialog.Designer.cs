namespace JaltaVik.ServoManager
{
    partial class AddDelayCommandDialog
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
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._numDelayTime = new System.Windows.Forms.NumericUpDown();
            this._lblUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numDelayTime)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(159, 20);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 34);
            this._btnOK.TabIndex = 16;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(257, 20);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 17;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _numDelayTime
            // 
            this._numDelayTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numDelayTime.Location = new System.Drawing.Point(12, 17);
            this._numDelayTime.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this._numDelayTime.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numDelayTime.Name = "_numDelayTime";
            this._numDelayTime.Size = new System.Drawing.Size(101, 29);
            this._numDelayTime.TabIndex = 18;
            this._numDelayTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numDelayTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // _lblUnit
            // 
            this._lblUnit.AutoSize = true;
            this._lblUnit.Location = new System.Drawing.Point(119, 28);
            this._lblUnit.Name = "_lblUnit";
            this._lblUnit.Size = new System.Drawing.Size(34, 18);
            this._lblUnit.TabIndex = 19;
            this._lblUnit.Text = "ms.";
            // 
            // AddDelayCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 70);
            this.Controls.Add(this._lblUnit);
            this.Controls.Add(this._numDelayTime);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddDelayCommandDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Delay Command";
            ((System.ComponentModel.ISupportInitialize)(this._numDelayTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.NumericUpDown _numDelayTime;
        private System.Windows.Forms.Label _lblUnit;
    }
}
