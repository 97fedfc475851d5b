/*
 * Shows a color as a 50 by 20 swatch centered in the control, framed in the window-frame system
 * color. A double click opens a color dialog that starts at Value and stores the chosen color back
 * into Value. Refresh then repaints the swatch at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltavik.Chart
{
    public partial class ColorCellEditor : UserControl
    {
        #region Property
        /// <summary>
        /// Stays Color.Empty until a caller sets it or the user confirms a dialog.
        /// </summary>
        public Color Value { get; set; } = Color.Empty;
        #endregion

        #region Constructors
        public ColorCellEditor()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Member Functions
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public void ShowDialog()
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = Value;

            // Cancelling or closing the dialog leaves Value unchanged.
            if ( colorDialog.ShowDialog() == DialogResult.OK )
            {
                Value = colorDialog.Color;
            }
        }
        #endregion

        #region  Protected Overrides
        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );

            Size size = new Size( 50, 20 );
            // For a 100 by 40 client area the swatch starts at (25, 10).
            Point location = new Point( ( this.ClientSize.Width - 50 ) / 2,
                ( this.ClientSize.Height - 20 ) / 2 );

            Graphics graphics = e.Graphics;
            graphics.FillRectangle( new SolidBrush( Value ), new Rectangle( location, size ) );
            graphics.DrawRectangle( new Pen( SystemColors.WindowFrame, 2 ), new Rectangle( location, size ) );
        }
        #endregion

        #region Event Handling
        private void ColorCellEditor_DoubleClick(object sender, EventArgs e)
        {
            ShowDialog();
            // Repaints right away so OnPaint draws the newly picked color.
            this.Refresh();
        }
        #endregion
    }
}
