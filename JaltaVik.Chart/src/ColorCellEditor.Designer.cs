namespace Jaltavik.Chart
{
    partial class ColorCellEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorCellEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 144F, 144F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ColorCellEditor";
            this.DoubleClick += new System.EventHandler( this.ColorCellEditor_DoubleClick );
            this.ResumeLayout( false );
        }
        #endregion
    }
}
