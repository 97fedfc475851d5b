namespace JaltaVik.ServoManager
{
    partial class ButtonMacroMappingEditor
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this._cboMacro = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // _cboMacro
            // 
            this._cboMacro.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cboMacro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboMacro.FormattingEnabled = true;
            this._cboMacro.Location = new System.Drawing.Point(0, 0);
            this._cboMacro.Name = "_cboMacro";
            this._cboMacro.Size = new System.Drawing.Size(150, 26);
            this._cboMacro.TabIndex = 0;
            this._cboMacro.SelectedIndexChanged += new System.EventHandler(this._cboMacro_SelectedIndexChanged);
            // 
            // ButtonMacroMappingEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._cboMacro);
            this.Name = "ButtonMacroMappingEditor";
            this.Size = new System.Drawing.Size(150, 26);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox _cboMacro;

    }
}
