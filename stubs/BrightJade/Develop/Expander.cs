// Stand-in for the maker's library BrightJade (BrightJade.Develop.UI.Controls.Expander): a collapsible
// group. A clickable header shows Text; added controls are stacked under it at full width, and the
// Height follows them (header only while collapsed).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrightJade.Develop.UI.Controls
{
    public class Expander : Control
    {
        const int HeaderHeight = 24;
        bool _expanded = true;

        /// <summary>Raised after the group collapses or expands, and when its height follows its content.</summary>
        public event EventHandler ExpandStatusChanged;

        public Expander()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Height = HeaderHeight;
        }

        public void Collapse() { SetExpanded(false); }

        public void Expand() { SetExpanded(true); }

        void SetExpanded(bool expanded)
        {
            if (_expanded == expanded) return;
            _expanded = expanded;
            Invalidate();
            if (!Relayout()) ExpandStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Stacks the children and sets Height; true (and the event raised) when Height changed.</summary>
        bool Relayout()
        {
            int y = HeaderHeight;
            foreach (Control c in Controls)
            {
                c.SetBounds(0, y, ClientSize.Width, c.Height);
                y += c.Height;
            }
            int h = _expanded ? y : HeaderHeight;
            if (Height == h) return false;
            Height = h;
            ExpandStatusChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Relayout();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight) SetExpanded(!_expanded);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle header = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
            g.Clear(BackColor);
            using (SolidBrush b = new SolidBrush(SystemColors.ControlLight)) g.FillRectangle(b, header);
            g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, header.Width, HeaderHeight - 1);
            // A triangle pointing down while expanded, right while collapsed.
            int cx = 12, cy = HeaderHeight / 2;
            Point[] arrow = _expanded
                ? new[] { new Point(cx - 5, cy - 3), new Point(cx + 5, cy - 3), new Point(cx, cy + 3) }
                : new[] { new Point(cx - 3, cy - 5), new Point(cx - 3, cy + 5), new Point(cx + 3, cy) };
            g.FillPolygon(SystemBrushes.ControlText, arrow);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, Text, bold, new Rectangle(24, 0, header.Width - 24, HeaderHeight), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            base.OnPaint(e);
        }
    }
}
