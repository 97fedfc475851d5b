namespace JaltaVik.ServoManager
{
    partial class ServoCanvas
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ServoCanvas
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.DoubleBuffered = true;
            this.Name = "ServoCanvas";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ServoCanvas_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ServoCanvas_DragEnter);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ServoCanvas_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ServoCanvas_MouseDown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
