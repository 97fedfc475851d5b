/*
 * Owner-draws a tooltip. OnPopup sizes it to the text measured in bold 9-point Tahoma, plus
 * Padding on each side. OnDraw fills a dark gray box, adds a dark gray border and writes the text
 * in light gray, inset by Padding.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jaltavik.Chart
{
    internal class CustomToolTip : ToolTip
    {
        public int Padding { get; set; } = 10;
        public CustomToolTip()
        {
            // Draw is raised only while OwnerDraw is true, so OnDraw depends on this line.
            OwnerDraw = true;
            Popup += new PopupEventHandler(OnPopup);
            Draw += new DrawToolTipEventHandler(OnDraw);
        }

        private void OnPopup(object sender, PopupEventArgs e)
        {
            using (var font = new Font("Tahoma", 9F, FontStyle.Bold))
            {
                var textSize = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl), font);
                // With text measuring 100 by 14 and Padding 10, the box is 120 by 34.
                e.ToolTipSize = new Size(textSize.Width + Padding * 2, textSize.Height + Padding * 2);
            }
        }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            Graphics g = e.Graphics;
            string text = e.ToolTipText;
            Font font = new Font(e.Font, FontStyle.Bold);
            SizeF textSize = g.MeasureString(text, font);
            var backColorBrush = new SolidBrush(Color.FromArgb(255, 80, 80, 80));
            g.FillRectangle(backColorBrush, e.Bounds);

            var borderPen = new Pen(Brushes.DarkGray, 1);
            // Shrinking by one keeps the right and bottom edges of the one-pixel border inside the
            // bounds.
            var borderRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            g.DrawRectangle(borderPen, borderRect);

            g.DrawString(text, font, Brushes.LightGray,
               new PointF(e.Bounds.X + Padding, e.Bounds.Y + Padding));

            backColorBrush.Dispose();
        }
    }
}
