namespace JaltaVik.ServoManager {
    partial class ServoWindow {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            System.Windows.Forms.AGaugeRange aGaugeRange1 = new System.Windows.Forms.AGaugeRange();
            this._mainPanel = new System.Windows.Forms.TableLayoutPanel();
            this._subPanel = new System.Windows.Forms.TableLayoutPanel();
            this._servoGauge = new System.Windows.Forms.AGauge();
            this._cboServoList = new System.Windows.Forms.ComboBox();
            this._mainPanel.SuspendLayout();
            this._subPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainPanel
            // 
            this._mainPanel.ColumnCount = 1;
            this._mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._mainPanel.Controls.Add(this._subPanel, 0, 1);
            this._mainPanel.Controls.Add(this._cboServoList, 0, 0);
            this._mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainPanel.Location = new System.Drawing.Point(0, 0);
            this._mainPanel.Name = "_mainPanel";
            this._mainPanel.RowCount = 2;
            this._mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this._mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainPanel.Size = new System.Drawing.Size(360, 360);
            this._mainPanel.TabIndex = 1;
            // 
            // _subPanel
            // 
            this._subPanel.ColumnCount = 1;
            this._subPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._subPanel.Controls.Add(this._servoGauge, 0, 0);
            this._subPanel.Location = new System.Drawing.Point(3, 35);
            this._subPanel.Name = "_subPanel";
            this._subPanel.RowCount = 2;
            this._subPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this._subPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._subPanel.Size = new System.Drawing.Size(354, 322);
            this._subPanel.TabIndex = 2;
            this._subPanel.Visible = false;
            // 
            // _servoGauge
            // 
            this._servoGauge.BaseArcColor = System.Drawing.SystemColors.WindowFrame;
            this._servoGauge.BaseArcRadius = 80;
            this._servoGauge.BaseArcStart = 175;
            this._servoGauge.BaseArcSweep = 190;
            this._servoGauge.BaseArcWidth = 2;
            this._servoGauge.Center = new System.Drawing.Point(120, 120);
            this._servoGauge.Dock = System.Windows.Forms.DockStyle.Fill;
            this._servoGauge.Font = new System.Drawing.Font("Consolas", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            aGaugeRange1.Color = System.Drawing.SystemColors.ActiveCaption;
            aGaugeRange1.EndValue = 95F;
            aGaugeRange1.InnerRadius = 1;
            aGaugeRange1.InRange = true;
            aGaugeRange1.Name = "ServoRange";
            aGaugeRange1.OuterRadius = 80;
            aGaugeRange1.StartValue = -95F;
            this._servoGauge.GaugeRanges.Add(aGaugeRange1);
            this._servoGauge.Location = new System.Drawing.Point(3, 3);
            this._servoGauge.MaxValue = 95F;
            this._servoGauge.MinValue = -95F;
            this._servoGauge.Name = "_servoGauge";
            this._servoGauge.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Red;
            this._servoGauge.NeedleColor2 = System.Drawing.SystemColors.WindowFrame;
            this._servoGauge.NeedleRadius = 90;
            this._servoGauge.NeedleType = System.Windows.Forms.NeedleType.Simple;
            this._servoGauge.NeedleWidth = 2;
            this._servoGauge.ScaleLinesInterColor = System.Drawing.Color.Black;
            this._servoGauge.ScaleLinesInterInnerRadius = 73;
            this._servoGauge.ScaleLinesInterOuterRadius = 80;
            this._servoGauge.ScaleLinesInterWidth = 1;
            this._servoGauge.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this._servoGauge.ScaleLinesMajorInnerRadius = 70;
            this._servoGauge.ScaleLinesMajorOuterRadius = 80;
            this._servoGauge.ScaleLinesMajorStepValue = 10F;
            this._servoGauge.ScaleLinesMajorWidth = 2;
            this._servoGauge.ScaleLinesMinorColor = System.Drawing.SystemColors.WindowFrame;
            this._servoGauge.ScaleLinesMinorInnerRadius = 75;
            this._servoGauge.ScaleLinesMinorOuterRadius = 80;
            this._servoGauge.ScaleLinesMinorTicks = 9;
            this._servoGauge.ScaleLinesMinorWidth = 1;
            this._servoGauge.ScaleNumbersColor = System.Drawing.SystemColors.WindowText;
            this._servoGauge.ScaleNumbersFormat = null;
            this._servoGauge.ScaleNumbersRadius = 98;
            this._servoGauge.ScaleNumbersRotation = 0;
            this._servoGauge.ScaleNumbersStartScaleLine = 0;
            this._servoGauge.ScaleNumbersStepScaleLines = 1;
            this._servoGauge.Size = new System.Drawing.Size(348, 174);
            this._servoGauge.TabIndex = 2;
            this._servoGauge.Value = 0F;
            // 
            // _cboServoList
            // 
            this._mainPanel.SetColumnSpan(this._cboServoList, 2);
            this._cboServoList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cboServoList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboServoList.FormattingEnabled = true;
            this._cboServoList.Location = new System.Drawing.Point(3, 3);
            this._cboServoList.Name = "_cboServoList";
            this._cboServoList.Size = new System.Drawing.Size(354, 26);
            this._cboServoList.TabIndex = 1;
            // 
            // ServoWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._mainPanel);
            this.Name = "ServoWindow";
            this.Size = new System.Drawing.Size(360, 360);
            this._mainPanel.ResumeLayout(false);
            this._subPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _mainPanel;
        private System.Windows.Forms.TableLayoutPanel _subPanel;
        private System.Windows.Forms.AGauge _servoGauge;
        private System.Windows.Forms.ComboBox _cboServoList;
    }
}
