// Stand-in for Series, DataPoint, Legend and the element collections of
// System.Windows.Forms.DataVisualization.Charting (Mono's copy throws NotImplementedException).
// Keeps series and points; a change tells the owning Chart to rescale and repaint.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartNamedElement
    {
        public virtual string Name { get; set; }
        internal Chart Chart;
        internal void Changed(bool data) { if (Chart != null) Chart.OnElementChanged(data); }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        readonly Chart _chart;
        internal ChartNamedElementCollection(Chart chart) { _chart = chart; }

        /// <summary>The element with this name; ArgumentException if there is none.</summary>
        public T this[string name]
        {
            get
            {
                T e = FindByName(name);
                if (e == null) throw new ArgumentException("No chart element named '" + name + "'.");
                return e;
            }
        }

        internal T FindByName(string name)
        {
            foreach (T e in this) if (e.Name == name) return e;
            return null;
        }

        /// <summary>
        /// Names are not checked in this stub: a name already in the collection is accepted, and
        /// FindByName then returns the first match, whereas the library throws ArgumentException on
        /// a duplicate name.
        /// </summary>
        protected override void InsertItem(int index, T item) { item.Chart = _chart; base.InsertItem(index, item); _chart.OnElementChanged(true); }
        protected override void SetItem(int index, T item) { this[index].Chart = null; item.Chart = _chart; base.SetItem(index, item); _chart.OnElementChanged(true); }
        protected override void RemoveItem(int index) { this[index].Chart = null; base.RemoveItem(index); _chart.OnElementChanged(true); }
        protected override void ClearItems() { foreach (T e in this) e.Chart = null; base.ClearItems(); _chart.OnElementChanged(true); }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea> { internal ChartAreaCollection(Chart c) : base(c) { } }
    public class SeriesCollection : ChartNamedElementCollection<Series> { internal SeriesCollection(Chart c) : base(c) { } }
    public class LegendCollection : ChartNamedElementCollection<Legend> { internal LegendCollection(Chart c) : base(c) { } }

    public class Legend : ChartNamedElement
    {
        Color _back = Color.White, _fore = Color.Black;
        public Color BackColor { get { return _back; } set { _back = value; Changed(false); } }
        public Color ForeColor { get { return _fore; } set { _fore = value; Changed(false); } }
        /// <summary>Name of the chart area whose plot the legend is drawn in (top right); empty: right edge of the chart.</summary>
        public string DockedToChartArea { get; set; } = "";
    }

    public class SmartLabelStyle { public bool Enabled { get; set; } = true; }

    public class Series : ChartNamedElement
    {
        readonly Dictionary<string, string> _custom = new Dictionary<string, string>();
        Color _color = Color.Empty;
        bool _enabled = true, _inLegend = true;
        int _borderWidth = 1;

        public Series() : this("") { }
        public Series(string name) { Name = name; Points = new DataPointCollection(this); }

        public DataPointCollection Points { get; }
        /// <summary>
        /// ChartType, ChartArea, Legend and LegendText do not notify the chart in this stub, so a
        /// change shows only at the next repaint, whereas the library invalidates the chart when
        /// they are set.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public object Tag { get; set; }
        public Color Color { get { return _color; } set { _color = value; Changed(false); } }
        public int BorderWidth { get { return _borderWidth; } set { _borderWidth = value; Changed(false); } }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public int ShadowOffset { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
        public MarkerStyle MarkerStyle { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        /// <summary>A disabled series is neither drawn nor scaled.</summary>
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(true); } }
        public bool IsVisibleInLegend { get { return _inLegend; } set { _inLegend = value; Changed(false); } }

        /// <summary>Custom properties such as "LineTension" (kept and saved; lines are drawn straight).</summary>
        public string this[string name]
        {
            get { string v; return _custom.TryGetValue(name, out v) ? v : null; }
            set { if (value == null) _custom.Remove(name); else _custom[name] = value; }
        }
        internal IDictionary<string, string> CustomProperties { get { return _custom; } }
    }

    public class DataPoint
    {
        MarkerStyle _markerStyle;
        int _markerSize = 5, _markerBorderWidth = 1;
        Color _markerColor = Color.Empty, _markerBorderColor = Color.Empty;
        internal Series Series;

        public DataPoint() : this(0, 0) { }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }
        internal DataPoint(double xValue, double[] yValues) { XValue = xValue; YValues = yValues; }

        /// <summary>
        /// Setting XValue or YValues does not notify the chart in this stub, unlike the library,
        /// which invalidates the chart; replacing the point in Points makes the chart rescale and
        /// repaint.
        /// </summary>
        public double XValue { get; set; }
        public double[] YValues { get; set; }

        // Marker changes repaint the chart, as the hover highlight in ChartView expects.
        public MarkerStyle MarkerStyle { get { return _markerStyle; } set { _markerStyle = value; Repaint(); } }
        public int MarkerSize { get { return _markerSize; } set { _markerSize = value; Repaint(); } }
        public Color MarkerColor { get { return _markerColor; } set { _markerColor = value; Repaint(); } }
        public Color MarkerBorderColor { get { return _markerBorderColor; } set { _markerBorderColor = value; Repaint(); } }
        public int MarkerBorderWidth { get { return _markerBorderWidth; } set { _markerBorderWidth = value; Repaint(); } }

        void Repaint() { if (Series != null) Series.Changed(false); }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series _series;
        internal DataPointCollection(Series series) { _series = series; }

        /// <summary>Appends a point with one Y value and returns its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item) { item.Series = _series; base.InsertItem(index, item); _series.Changed(true); }
        protected override void SetItem(int index, DataPoint item) { item.Series = _series; base.SetItem(index, item); _series.Changed(true); }
        protected override void RemoveItem(int index) { this[index].Series = null; base.RemoveItem(index); _series.Changed(true); }
        protected override void ClearItems() { foreach (DataPoint p in this) p.Series = null; base.ClearItems(); _series.Changed(true); }
    }
}
