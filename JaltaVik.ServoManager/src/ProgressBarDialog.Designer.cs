namespace JaltaVik.ServoManager
{
    partial class ProgressBarDialog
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this._btnOK = new System.Windows.Forms.Button();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._progressBar);
            this._groupBox.Location = new System.Drawing.Point(12, 14);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(364, 82);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(18, 34);
            this._progressBar.Maximum = 10000;
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(329, 25);
            this._progressBar.TabIndex = 0;
            // 
            // _timer
            // 
            this._timer.Enabled = true;
            this._timer.Tick += new System.EventHandler(this._timer_Tick);
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(292, 106);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 36);
            this._btnOK.TabIndex = 15;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Visible = false;
            // 
            // ProgressBarDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 114);
            this.ControlBox = false;
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressBarDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this._groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox _groupBox;
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.Timer _timer;
        private System.Windows.Forms.Button _btnOK;
    }
}
