// Stand-in for the third-party AGauge control (System.Windows.Forms.AGauge), which is not served.
// Only the members the servo manager's ServoWindow sets or reads: a GDI+ dial with base arc, ranges, scale lines,
// scale numbers and a simple needle at Value.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
    /// <summary>
    /// The AGauge library's NeedleType also offers Advance; this stub has only Simple and always
    /// draws a plain line needle with a round hub.
    /// </summary>
    public enum NeedleType { Simple }

    public enum AGaugeNeedleColor { Gray, Red, Green, Blue, Yellow, Violet, Magenta }

    public class AGaugeRange
    {
        public string Name { get; set; }
        public Color Color { get; set; }
        public float StartValue { get; set; }
        public float EndValue { get; set; }
        public int InnerRadius { get; set; }
        public int OuterRadius { get; set; }
        /// <summary>True while the gauge's Value lies in [StartValue, EndValue]; kept up by AGauge.Value.</summary>
        public bool InRange { get; set; }
    }

    public class AGauge : Control
    {
        float _value;

        public AGauge()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            ScaleNumbersStepScaleLines = 1;
        }

        public Point Center { get; set; }
        public float MinValue { get; set; }
        public float MaxValue { get; set; }

        public float Value
        {
            get { return _value; }
            set
            {
                _value = Math.Min(Math.Max(value, MinValue), MaxValue);
                foreach (AGaugeRange r in GaugeRanges)
                {
                    r.InRange = _value >= r.StartValue && _value <= r.EndValue;
                }
                Invalidate();
            }
        }

        public List<AGaugeRange> GaugeRanges { get; } = new List<AGaugeRange>();

        public Color BaseArcColor { get; set; }
        public int BaseArcRadius { get; set; }
        public int BaseArcStart { get; set; }
        public int BaseArcSweep { get; set; }
        public int BaseArcWidth { get; set; }

        public AGaugeNeedleColor NeedleColor1 { get; set; }
        public Color NeedleColor2 { get; set; }
        public int NeedleRadius { get; set; }
        public NeedleType NeedleType { get; set; }
        public int NeedleWidth { get; set; }

        public Color ScaleLinesInterColor { get; set; }
        public int ScaleLinesInterInnerRadius { get; set; }
        public int ScaleLinesInterOuterRadius { get; set; }
        public int ScaleLinesInterWidth { get; set; }

        public Color ScaleLinesMajorColor { get; set; }
        public int ScaleLinesMajorInnerRadius { get; set; }
        public int ScaleLinesMajorOuterRadius { get; set; }
        public int ScaleLinesMajorWidth { get; set; }
        public float ScaleLinesMajorStepValue { get; set; }

        public Color ScaleLinesMinorColor { get; set; }
        public int ScaleLinesMinorInnerRadius { get; set; }
        public int ScaleLinesMinorOuterRadius { get; set; }
        public int ScaleLinesMinorTicks { get; set; }
        public int ScaleLinesMinorWidth { get; set; }

        public Color ScaleNumbersColor { get; set; }
        /// <summary>A .NET numeric format; null or empty shows the plain number.</summary>
        public string ScaleNumbersFormat { get; set; }
        public int ScaleNumbersRadius { get; set; }
        /// <summary>Extra rotation of each number, in degrees; 0 keeps them upright.</summary>
        public int ScaleNumbersRotation { get; set; }
        public int ScaleNumbersStartScaleLine { get; set; }
        public int ScaleNumbersStepScaleLines { get; set; }

        /// <summary>Screen angle in degrees (clockwise from +x) of a value on the base arc.</summary>
        float AngleOf(float v)
        {
            float span = MaxValue - MinValue;
            return BaseArcStart + (span == 0 ? 0 : (v - MinValue) / span * BaseArcSweep);
        }

        PointF At(float angle, float radius)
        {
            double a = angle * Math.PI / 180;
            return new PointF(Center.X + (float)(radius * Math.Cos(a)), Center.Y + (float)(radius * Math.Sin(a)));
        }

        void Tick(Graphics g, float angle, Color color, int width, int inner, int outer)
        {
            using (Pen p = new Pen(color, width))
            {
                g.DrawLine(p, At(angle, inner), At(angle, outer));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);

            foreach (AGaugeRange r in GaugeRanges)
            {
                float a0 = AngleOf(r.StartValue), a1 = AngleOf(r.EndValue);
                using (GraphicsPath path = new GraphicsPath())
                using (SolidBrush b = new SolidBrush(r.Color))
                {
                    int o = r.OuterRadius, i = Math.Max(r.InnerRadius, 0);
                    path.AddArc(Center.X - o, Center.Y - o, 2 * o, 2 * o, a0, a1 - a0);
                    if (i > 0)
                        path.AddArc(Center.X - i, Center.Y - i, 2 * i, 2 * i, a1, a0 - a1);
                    else
                        path.AddLine(At(a1, 0), At(a0, 0));
                    path.CloseFigure();
                    g.FillPath(b, path);
                }
            }

            if (BaseArcRadius > 0)
            {
                using (Pen p = new Pen(BaseArcColor, BaseArcWidth))
                {
                    int rr = BaseArcRadius;
                    g.DrawArc(p, Center.X - rr, Center.Y - rr, 2 * rr, 2 * rr, BaseArcStart, BaseArcSweep);
                }
            }

            if (ScaleLinesMajorStepValue > 0)
            {
                int line = 0;
                int minorSteps = ScaleLinesMinorTicks + 1;
                using (SolidBrush nb = new SolidBrush(ScaleNumbersColor))
                {
                    for (float v = MinValue; v <= MaxValue + ScaleLinesMajorStepValue / 1000; v += ScaleLinesMajorStepValue, line++)
                    {
                        float a = AngleOf(v);
                        Tick(g, a, ScaleLinesMajorColor, ScaleLinesMajorWidth, ScaleLinesMajorInnerRadius, ScaleLinesMajorOuterRadius);

                        // Minor ticks up to the next major line; the one in the middle is drawn as the inter line.
                        for (int k = 1; k < minorSteps && v + ScaleLinesMajorStepValue <= MaxValue + ScaleLinesMajorStepValue / 1000; k++)
                        {
                            float am = AngleOf(v + ScaleLinesMajorStepValue * k / minorSteps);
                            if (minorSteps % 2 == 0 && k == minorSteps / 2)
                                Tick(g, am, ScaleLinesInterColor, ScaleLinesInterWidth, ScaleLinesInterInnerRadius, ScaleLinesInterOuterRadius);
                            else
                                Tick(g, am, ScaleLinesMinorColor, ScaleLinesMinorWidth, ScaleLinesMinorInnerRadius, ScaleLinesMinorOuterRadius);
                        }

                        if (line >= ScaleNumbersStartScaleLine && ScaleNumbersStepScaleLines > 0 && (line - ScaleNumbersStartScaleLine) % ScaleNumbersStepScaleLines == 0)
                        {
                            string text = string.IsNullOrEmpty(ScaleNumbersFormat) ? v.ToString() : v.ToString(ScaleNumbersFormat);
                            SizeF size = g.MeasureString(text, Font);
                            PointF pt = At(a, ScaleNumbersRadius);
                            GraphicsState state = g.Save();
                            g.TranslateTransform(pt.X, pt.Y);
                            g.RotateTransform(ScaleNumbersRotation);
                            g.DrawString(text, Font, nb, -size.Width / 2, -size.Height / 2);
                            g.Restore(state);
                        }
                    }
                }
            }

            float needle = AngleOf(_value);
            using (Pen p = new Pen(Color.FromName(NeedleColor1.ToString()), NeedleWidth))
            {
                p.EndCap = LineCap.Triangle;
                g.DrawLine(p, Center, At(needle, NeedleRadius));
            }
            using (SolidBrush hub = new SolidBrush(NeedleColor2))
            {
                int h = Math.Max(NeedleWidth * 2, 4);
                g.FillEllipse(hub, Center.X - h, Center.Y - h, 2 * h, 2 * h);
            }
            base.OnPaint(e);
        }
    }
}
