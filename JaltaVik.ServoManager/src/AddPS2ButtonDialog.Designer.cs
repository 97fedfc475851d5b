namespace JaltaVik.ServoManager
{
    partial class AddPS2ButtonDialog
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

        private void InitializeComponent()
        {
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._chkTriangle = new System.Windows.Forms.CheckBox();
            this._chkCircle = new System.Windows.Forms.CheckBox();
            this._chkL1 = new System.Windows.Forms.CheckBox();
            this._chkCross = new System.Windows.Forms.CheckBox();
            this._chkSquare = new System.Windows.Forms.CheckBox();
            this._chkR1 = new System.Windows.Forms.CheckBox();
            this._chkLeft = new System.Windows.Forms.CheckBox();
            this._chkR2 = new System.Windows.Forms.CheckBox();
            this._chkDown = new System.Windows.Forms.CheckBox();
            this._chkSelect = new System.Windows.Forms.CheckBox();
            this._chkRight = new System.Windows.Forms.CheckBox();
            this._chkStart = new System.Windows.Forms.CheckBox();
            this._chkUp = new System.Windows.Forms.CheckBox();
            this._chkL2 = new System.Windows.Forms.CheckBox();
            this._panel = new System.Windows.Forms.Panel();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._chkL3 = new System.Windows.Forms.CheckBox();
            this._chkR3 = new System.Windows.Forms.CheckBox();
            this._panel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(304, 246);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 34);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Enabled = false;
            this._btnOK.Location = new System.Drawing.Point(214, 246);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 34);
            this._btnOK.TabIndex = 1;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _chkTriangle
            // 
            this._chkTriangle.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkTriangle.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkTriangle.Location = new System.Drawing.Point(300, 114);
            this._chkTriangle.Name = "_chkTriangle";
            this._chkTriangle.Size = new System.Drawing.Size(36, 36);
            this._chkTriangle.TabIndex = 7;
            this._chkTriangle.Tag = "";
            this._chkTriangle.Text = "△";
            this._chkTriangle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkTriangle.UseVisualStyleBackColor = true;
            this._chkTriangle.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkCircle
            // 
            this._chkCircle.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkCircle.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkCircle.Location = new System.Drawing.Point(335, 148);
            this._chkCircle.Name = "_chkCircle";
            this._chkCircle.Size = new System.Drawing.Size(36, 36);
            this._chkCircle.TabIndex = 4;
            this._chkCircle.Text = "○";
            this._chkCircle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkCircle.UseVisualStyleBackColor = true;
            this._chkCircle.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkL1
            // 
            this._chkL1.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkL1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkL1.Location = new System.Drawing.Point(32, 59);
            this._chkL1.Name = "_chkL1";
            this._chkL1.Size = new System.Drawing.Size(60, 36);
            this._chkL1.TabIndex = 8;
            this._chkL1.Text = "L1";
            this._chkL1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkL1.UseVisualStyleBackColor = true;
            this._chkL1.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkCross
            // 
            this._chkCross.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkCross.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkCross.Location = new System.Drawing.Point(300, 182);
            this._chkCross.Name = "_chkCross";
            this._chkCross.Size = new System.Drawing.Size(36, 36);
            this._chkCross.TabIndex = 5;
            this._chkCross.Text = "✕";
            this._chkCross.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkCross.UseVisualStyleBackColor = true;
            this._chkCross.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkSquare
            // 
            this._chkSquare.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkSquare.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSquare.Location = new System.Drawing.Point(265, 148);
            this._chkSquare.Name = "_chkSquare";
            this._chkSquare.Size = new System.Drawing.Size(36, 36);
            this._chkSquare.TabIndex = 6;
            this._chkSquare.Text = "☐";
            this._chkSquare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkSquare.UseVisualStyleBackColor = true;
            this._chkSquare.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkR1
            // 
            this._chkR1.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkR1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkR1.Location = new System.Drawing.Point(288, 59);
            this._chkR1.Name = "_chkR1";
            this._chkR1.Size = new System.Drawing.Size(60, 36);
            this._chkR1.TabIndex = 10;
            this._chkR1.Text = "R1";
            this._chkR1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkR1.UseVisualStyleBackColor = true;
            this._chkR1.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkLeft
            // 
            this._chkLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkLeft.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLeft.Location = new System.Drawing.Point(9, 148);
            this._chkLeft.Name = "_chkLeft";
            this._chkLeft.Size = new System.Drawing.Size(36, 36);
            this._chkLeft.TabIndex = 3;
            this._chkLeft.Tag = "";
            this._chkLeft.Text = "←";
            this._chkLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkLeft.UseVisualStyleBackColor = true;
            this._chkLeft.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkR2
            // 
            this._chkR2.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkR2.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkR2.Location = new System.Drawing.Point(288, 17);
            this._chkR2.Name = "_chkR2";
            this._chkR2.Size = new System.Drawing.Size(60, 36);
            this._chkR2.TabIndex = 11;
            this._chkR2.Text = "R2";
            this._chkR2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkR2.UseVisualStyleBackColor = true;
            this._chkR2.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkDown
            // 
            this._chkDown.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkDown.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkDown.Location = new System.Drawing.Point(44, 182);
            this._chkDown.Name = "_chkDown";
            this._chkDown.Size = new System.Drawing.Size(36, 36);
            this._chkDown.TabIndex = 2;
            this._chkDown.Text = "↓";
            this._chkDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkDown.UseVisualStyleBackColor = true;
            this._chkDown.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkSelect
            // 
            this._chkSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkSelect.Font = new System.Drawing.Font("Consolas", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSelect.Location = new System.Drawing.Point(123, 188);
            this._chkSelect.Name = "_chkSelect";
            this._chkSelect.Size = new System.Drawing.Size(64, 28);
            this._chkSelect.TabIndex = 12;
            this._chkSelect.Text = "Select";
            this._chkSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkSelect.UseVisualStyleBackColor = true;
            this._chkSelect.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkRight
            // 
            this._chkRight.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkRight.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkRight.Location = new System.Drawing.Point(79, 148);
            this._chkRight.Name = "_chkRight";
            this._chkRight.Size = new System.Drawing.Size(36, 36);
            this._chkRight.TabIndex = 1;
            this._chkRight.Text = "→";
            this._chkRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkRight.UseVisualStyleBackColor = true;
            this._chkRight.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkStart
            // 
            this._chkStart.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkStart.Font = new System.Drawing.Font("Consolas", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkStart.Location = new System.Drawing.Point(193, 188);
            this._chkStart.Name = "_chkStart";
            this._chkStart.Size = new System.Drawing.Size(64, 28);
            this._chkStart.TabIndex = 13;
            this._chkStart.Text = "Start";
            this._chkStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkStart.UseVisualStyleBackColor = true;
            this._chkStart.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkUp
            // 
            this._chkUp.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkUp.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkUp.Location = new System.Drawing.Point(44, 114);
            this._chkUp.Name = "_chkUp";
            this._chkUp.Size = new System.Drawing.Size(36, 36);
            this._chkUp.TabIndex = 0;
            this._chkUp.Text = "↑";
            this._chkUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkUp.UseVisualStyleBackColor = true;
            this._chkUp.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkL2
            // 
            this._chkL2.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkL2.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkL2.Location = new System.Drawing.Point(32, 17);
            this._chkL2.Name = "_chkL2";
            this._chkL2.Size = new System.Drawing.Size(60, 36);
            this._chkL2.TabIndex = 9;
            this._chkL2.Text = "L2";
            this._chkL2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkL2.UseVisualStyleBackColor = true;
            this._chkL2.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _panel
            // 
            this._tableLayoutPanel.SetColumnSpan(this._panel, 3);
            this._panel.Controls.Add(this._chkL3);
            this._panel.Controls.Add(this._chkR3);
            this._panel.Controls.Add(this._chkL2);
            this._panel.Controls.Add(this._chkUp);
            this._panel.Controls.Add(this._chkStart);
            this._panel.Controls.Add(this._chkRight);
            this._panel.Controls.Add(this._chkSelect);
            this._panel.Controls.Add(this._chkDown);
            this._panel.Controls.Add(this._chkR2);
            this._panel.Controls.Add(this._chkLeft);
            this._panel.Controls.Add(this._chkR1);
            this._panel.Controls.Add(this._chkSquare);
            this._panel.Controls.Add(this._chkCross);
            this._panel.Controls.Add(this._chkL1);
            this._panel.Controls.Add(this._chkCircle);
            this._panel.Controls.Add(this._chkTriangle);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(3, 3);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(385, 237);
            this._panel.TabIndex = 0;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel.Controls.Add(this._btnCancel, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._panel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._btnOK, 1, 1);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(391, 283);
            this._tableLayoutPanel.TabIndex = 17;
            // 
            // _chkL3
            // 
            this._chkL3.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkL3.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkL3.Location = new System.Drawing.Point(135, 132);
            this._chkL3.Name = "_chkL3";
            this._chkL3.Size = new System.Drawing.Size(40, 40);
            this._chkL3.TabIndex = 16;
            this._chkL3.Text = "L3";
            this._chkL3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkL3.UseVisualStyleBackColor = true;
            this._chkL3.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // _chkR3
            // 
            this._chkR3.Appearance = System.Windows.Forms.Appearance.Button;
            this._chkR3.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkR3.Location = new System.Drawing.Point(202, 132);
            this._chkR3.Name = "_chkR3";
            this._chkR3.Size = new System.Drawing.Size(40, 40);
            this._chkR3.TabIndex = 17;
            this._chkR3.Text = "R3";
            this._chkR3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._chkR3.UseVisualStyleBackColor = true;
            this._chkR3.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            // 
            // AddPS2ButtonDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(391, 283);
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddPS2ButtonDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddPS2ButtonDialog";
            this._panel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.CheckBox _chkTriangle;
        private System.Windows.Forms.CheckBox _chkCircle;
        private System.Windows.Forms.CheckBox _chkL1;
        private System.Windows.Forms.CheckBox _chkCross;
        private System.Windows.Forms.CheckBox _chkSquare;
        private System.Windows.Forms.CheckBox _chkR1;
        private System.Windows.Forms.CheckBox _chkLeft;
        private System.Windows.Forms.CheckBox _chkR2;
        private System.Windows.Forms.CheckBox _chkDown;
        private System.Windows.Forms.CheckBox _chkSelect;
        private System.Windows.Forms.CheckBox _chkRight;
        private System.Windows.Forms.CheckBox _chkStart;
        private System.Windows.Forms.CheckBox _chkUp;
        private System.Windows.Forms.CheckBox _chkL2;
        private System.Windows.Forms.Panel _panel;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.CheckBox _chkL3;
        private System.Windows.Forms.CheckBox _chkR3;
    }
}
