// Stand-in for ChartArea, Axis, AxisScaleView and Cursor of System.Windows.Forms.DataVisualization.Charting
// (Mono's copy throws NotImplementedException). An area maps values to pixels on its plot rectangle and
// draws its background, grid, axis labels, titles, series lines and cursor lines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Position in percent of the containing element.</summary>
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    /// <summary>
    /// Enable3D is only stored here and the area is always drawn flat, while the library draws a 3D
    /// area when it is set.
    /// </summary>
    public class ChartArea3DStyle { public bool Enable3D { get; set; } }

    /// <summary>The user cursor of one axis: a line at Position, set by clicking/dragging when IsUserEnabled.</summary>
    public class Cursor
    {
        public double Interval { get; set; } = 1;
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color LineColor { get; set; } = Color.Red;
        internal double Position = double.NaN;
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
        }

        public Color BackColor { get; set; } = Color.Empty;
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public Axis AxisX { get; }
        public Axis AxisY { get; }

        /// <summary>Recomputes the automatic axis ranges from the current points now.</summary>
        public void RecalculateAxesScale()
        {
            AxisX.ComputeAuto();
            AxisY.ComputeAuto();
        }

        /// <summary>The plot rectangle in chart client pixels.</summary>
        internal RectangleF PlotRect
        {
            get
            {
                if (Chart == null) return RectangleF.Empty;
                Size cs = Chart.ClientSize;
                var p = InnerPlotPosition;
                if (!p.Auto)
                    return new RectangleF(cs.Width * p.X / 100f, cs.Height * p.Y / 100f, cs.Width * p.Width / 100f, cs.Height * p.Height / 100f);
                return new RectangleF(70, 10, Math.Max(1, cs.Width - 85), Math.Max(1, cs.Height - 55));
            }
        }

        /// <summary>The series drawn in this area: those naming it, and on the first area those naming no known area.</summary>
        internal IEnumerable<Series> EnabledSeries()
        {
            if (Chart == null) yield break;
            foreach (Series s in Chart.Series)
                if (Shows(s)) yield return s;
        }

        internal bool Shows(Series s)
        {
            if (!s.Enabled) return false;
            if (s.ChartArea == Name) return true;
            return Chart.ChartAreas.Count > 0 && Chart.ChartAreas[0] == this && Chart.ChartAreas.FindByName(s.ChartArea) == null;
        }

        internal void Paint(Graphics g)
        {
            RectangleF plot = PlotRect;
            if (plot.Width < 2 || plot.Height < 2) return;
            using (var b = new SolidBrush(BackColor.IsEmpty ? Color.White : BackColor))
                g.FillRectangle(b, plot);
            AxisX.PaintGridAndLabels(g, plot);
            AxisY.PaintGridAndLabels(g, plot);

            g.SetClip(plot);
            int index = 0;
            foreach (Series s in Chart.Series)
            {
                Color color = Chart.SeriesColor(s, index++);
                if (Shows(s))
                    PaintSeries(g, s, color);
            }
            PaintCursor(g, CursorX, AxisX, plot);
            PaintCursor(g, CursorY, AxisY, plot);
            g.ResetClip();
            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
        }

        /// <summary>
        /// Every chart type, Spline included, is drawn as straight segments here, whereas the
        /// library curves Spline series.
        /// </summary>
        void PaintSeries(Graphics g, Series s, Color color)
        {
            var pts = new List<PointF>(s.Points.Count);
            foreach (DataPoint p in s.Points)
            {
                if (p.YValues == null || p.YValues.Length == 0 || double.IsNaN(p.YValues[0])) continue;
                pts.Add(PixelOf(p));
            }
            if (pts.Count > 1)
                using (var pen = new Pen(color, Math.Max(1, s.BorderWidth)))
                    g.DrawLines(pen, pts.ToArray());

            foreach (DataPoint p in s.Points)
            {
                MarkerStyle style = p.MarkerStyle != MarkerStyle.None ? p.MarkerStyle : s.MarkerStyle;
                if (style == MarkerStyle.None || p.YValues == null || p.YValues.Length == 0) continue;
                PointF c = PixelOf(p);
                float r = p.MarkerSize / 2f;
                using (var b = new SolidBrush(p.MarkerColor.IsEmpty ? color : p.MarkerColor))
                    g.FillEllipse(b, c.X - r, c.Y - r, 2 * r, 2 * r);
                if (!p.MarkerBorderColor.IsEmpty && p.MarkerBorderWidth > 0)
                    using (var pen = new Pen(p.MarkerBorderColor, p.MarkerBorderWidth))
                        g.DrawEllipse(pen, c.X - r, c.Y - r, 2 * r, 2 * r);
            }
        }

        internal PointF PixelOf(DataPoint p)
        {
            return new PointF(ClampPixel(AxisX.ValueToPixelPosition(p.XValue)), ClampPixel(AxisY.ValueToPixelPosition(p.YValues[0])));
        }

        static float ClampPixel(double v)
        {
            if (double.IsNaN(v)) return 0;
            return (float)Math.Max(-100000, Math.Min(100000, v));
        }

        static void PaintCursor(Graphics g, Cursor c, Axis axis, RectangleF plot)
        {
            if (c.LineColor.A == 0 || double.IsNaN(c.Position)) return;
            float px = ClampPixel(axis.ValueToPixelPosition(c.Position));
            using (var pen = new Pen(c.LineColor))
            {
                if (axis.IsX) g.DrawLine(pen, px, plot.Top, px, plot.Bottom);
                else g.DrawLine(pen, plot.Left, px, plot.Right, px);
            }
        }
    }

    public class LabelStyle { public string Format { get; set; } = ""; }
    public class Grid { public bool Enabled { get; set; } = true; public int LineWidth { get; set; } = 1; }
    public class AxisScrollBar { public bool Enabled { get; set; } = true; }

    public class Axis
    {
        internal readonly ChartArea Area;
        internal readonly bool IsX;
        double _min = double.NaN, _max = double.NaN;
        double _autoMin = 0, _autoMax = 100;
        int _autoVersion = -1;

        internal Axis(ChartArea area, bool isX)
        {
            Area = area;
            IsX = isX;
            ScaleView = new AxisScaleView(this);
        }

        /// <summary>NaN means automatic; reading gives the computed bound then (0..100 without data).</summary>
        public double Minimum { get { return double.IsNaN(_min) ? Auto(true) : _min; } set { _min = value; Area.Changed(true); } }
        /// <summary>
        /// Reading an automatic bound computes it on the spot here, while the library gives NaN
        /// until the chart has been drawn or RecalculateAxesScale has run.
        /// </summary>
        public double Maximum { get { return double.IsNaN(_max) ? Auto(false) : _max; } set { _max = value; Area.Changed(true); } }
        public string Title { get; set; } = "";
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        /// <summary>
        /// This is only stored, so labels are never wrapped, rotated or shrunk here, unlike the
        /// library's label auto-fit.
        /// </summary>
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        /// <summary>
        /// The minor grid is never drawn in this stub, even when enabled, whereas the library draws
        /// it.
        /// </summary>
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public Grid MajorGrid { get; } = new Grid();
        /// <summary>
        /// No scroll bar is ever drawn here while zoomed, whereas the library shows one on a zoomed
        /// axis when this is enabled.
        /// </summary>
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; }

        /// <summary>Chart client pixel (x for AxisX, y for AxisY) to axis value in the current view.</summary>
        public double PixelPositionToValue(double position)
        {
            double vmin = ScaleView.ViewMinimum, vmax = ScaleView.ViewMaximum;
            RectangleF plot = Area.PlotRect;
            double t = IsX ? (position - plot.Left) / plot.Width : (plot.Bottom - position) / plot.Height;
            return vmin + t * (vmax - vmin);
        }

        /// <summary>Axis value to chart client pixel in the current view.</summary>
        public double ValueToPixelPosition(double value)
        {
            double vmin = ScaleView.ViewMinimum, vmax = ScaleView.ViewMaximum;
            double span = vmax - vmin;
            RectangleF plot = Area.PlotRect;
            double t = span != 0 ? (value - vmin) / span : 0.5;
            return IsX ? plot.Left + t * plot.Width : plot.Bottom - t * plot.Height;
        }

        double Auto(bool min)
        {
            if (Area.Chart == null || _autoVersion != Area.Chart.DataVersion) ComputeAuto();
            return min ? _autoMin : _autoMax;
        }

        /// <summary>Range of the enabled series' values in this area, widened to whole steps.</summary>
        internal void ComputeAuto()
        {
            double lo = double.PositiveInfinity, hi = double.NegativeInfinity;
            foreach (Series s in Area.EnabledSeries())
                foreach (DataPoint p in s.Points)
                {
                    if (IsX) { Include(p.XValue, ref lo, ref hi); continue; }
                    if (p.YValues == null) continue;
                    foreach (double y in p.YValues) Include(y, ref lo, ref hi);
                }
            if (lo > hi) { lo = 0; hi = 100; }
            else
            {
                if (lo == hi) { double d = lo == 0 ? 1 : Math.Abs(lo) * 0.1; lo -= d; hi += d; }
                double step = NiceStep((hi - lo) / 10);
                lo = Math.Floor(lo / step) * step;
                hi = Math.Ceiling(hi / step) * step;
                // A value axis keeps a step of room, so a line at its top or bottom stays in sight.
                if (!IsX) { lo -= step; hi += step; }
            }
            _autoMin = lo;
            _autoMax = hi;
            _autoVersion = Area.Chart == null ? -1 : Area.Chart.DataVersion;
        }

        static void Include(double v, ref double lo, ref double hi)
        {
            if (double.IsNaN(v) || double.IsInfinity(v)) return;
            if (v < lo) lo = v;
            if (v > hi) hi = v;
        }

        internal static double NiceStep(double raw)
        {
            if (!(raw > 0) || double.IsInfinity(raw)) return 1;
            double p = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / p;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * p;
        }

        internal void PaintGridAndLabels(Graphics g, RectangleF plot)
        {
            double vmin = ScaleView.ViewMinimum, vmax = ScaleView.ViewMaximum;
            if (double.IsNaN(vmin) || double.IsNaN(vmax) || !(vmax > vmin)) return;
            float length = IsX ? plot.Width : plot.Height;
            double step = NiceStep((vmax - vmin) / Math.Max(1, length / (IsX ? 80 : 40)));
            string format = string.IsNullOrEmpty(LabelStyle.Format) ? "G" : LabelStyle.Format;
            Font font = Area.Chart.Font;
            using (var gridPen = new Pen(Color.FromArgb(90, 90, 90), Math.Max(1, MajorGrid.LineWidth)))
            using (var text = new SolidBrush(Area.Chart.ForeColor))
            {
                double first = Math.Ceiling(vmin / step - 1e-9) * step;
                for (int i = 0; i < 500; i++)
                {
                    double v = first + i * step;
                    if (v > vmax + step * 1e-9) break;
                    if (Math.Abs(v) < step * 1e-9) v = 0;
                    float px = (float)ValueToPixelPosition(v);
                    string label = v.ToString(format, CultureInfo.CurrentCulture);
                    SizeF sz = g.MeasureString(label, font);
                    if (IsX)
                    {
                        if (MajorGrid.Enabled) g.DrawLine(gridPen, px, plot.Top, px, plot.Bottom);
                        g.DrawString(label, font, text, px - sz.Width / 2, plot.Bottom + 3);
                    }
                    else
                    {
                        if (MajorGrid.Enabled) g.DrawLine(gridPen, plot.Left, px, plot.Right, px);
                        g.DrawString(label, font, text, plot.Left - sz.Width - 3, px - sz.Height / 2);
                    }
                }
                if (string.IsNullOrEmpty(Title)) return;
                SizeF ts = g.MeasureString(Title, font);
                if (IsX)
                {
                    float x = TitleAlignment == StringAlignment.Near ? plot.Left
                            : TitleAlignment == StringAlignment.Far ? plot.Right - ts.Width
                            : plot.Left + (plot.Width - ts.Width) / 2;
                    g.DrawString(Title, font, text, x, plot.Bottom + 3 + ts.Height);
                }
                else
                {
                    using (var sf = new StringFormat(StringFormatFlags.DirectionVertical))
                        g.DrawString(Title, font, text, 2, plot.Top + (plot.Height - ts.Width) / 2, sf);
                }
            }
        }
    }

    /// <summary>
    /// The visible part of an axis. Not zoomed: the whole axis range and Size NaN. Zoom(a, b) shows a..b without
    /// saving a history level; the user's selection zoom saves one. ZoomReset(n) goes back n levels, 0 or more
    /// than saved: back to the whole axis.
    /// </summary>
    public class AxisScaleView
    {
        readonly Axis _axis;
        readonly Stack<double[]> _history = new Stack<double[]>();
        double _position = double.NaN, _size = double.NaN;

        internal AxisScaleView(Axis axis) { _axis = axis; }

        public double Size { get { return _size; } }
        public double MinSize { get; set; } = double.NaN;
        public DateTimeIntervalType MinSizeType { get; set; }
        public double ViewMinimum { get { return double.IsNaN(_size) ? _axis.Minimum : _position; } }
        public double ViewMaximum { get { return double.IsNaN(_size) ? _axis.Maximum : _position + _size; } }

        public void Zoom(double viewStart, double viewEnd) { Zoom(viewStart, viewEnd, false); }

        internal void Zoom(double viewStart, double viewEnd, bool saveState)
        {
            if (double.IsNaN(viewStart) || double.IsNaN(viewEnd) || !(viewEnd > viewStart)) return;
            if (saveState) _history.Push(new[] { _position, _size });
            _position = viewStart;
            _size = viewEnd - viewStart;
            _axis.Area.Changed(false);
        }

        public void ZoomReset() { ZoomReset(1); }

        public void ZoomReset(int numberOfViews)
        {
            if (numberOfViews <= 0 || numberOfViews > _history.Count)
            {
                _history.Clear();
                _position = _size = double.NaN;
            }
            else
            {
                double[] state = null;
                for (int i = 0; i < numberOfViews; i++) state = _history.Pop();
                _position = state[0];
                _size = state[1];
            }
            _axis.Area.Changed(false);
        }
    }
}
