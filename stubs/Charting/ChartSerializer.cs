// Stand-in for ChartSerializer of System.Windows.Forms.DataVisualization.Charting (Mono's copy throws
// NotImplementedException). Saves the chart's series with their settings and points to an XML file and
// loads them back, replacing the series the chart had.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartSerializer
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly Chart _chart;

        internal ChartSerializer(Chart chart) { _chart = chart; }

        /// <summary>
        /// Format is only stored here: Save always writes XML and Load always reads XML, whereas
        /// the library's serializer writes and reads binary when Format is Binary.
        /// </summary>
        public SerializationFormat Format { get; set; }

        public void Save(string fileName)
        {
            var root = new XElement("Chart");
            foreach (Series s in _chart.Series)
            {
                var xs = new XElement("Series",
                    new XAttribute("Name", s.Name ?? ""),
                    new XAttribute("ChartType", s.ChartType),
                    new XAttribute("ChartArea", s.ChartArea ?? ""),
                    new XAttribute("Legend", s.Legend ?? ""),
                    new XAttribute("LegendText", s.LegendText ?? ""),
                    new XAttribute("BorderWidth", s.BorderWidth),
                    new XAttribute("Enabled", s.Enabled),
                    new XAttribute("IsVisibleInLegend", s.IsVisibleInLegend),
                    new XAttribute("YValuesPerPoint", s.YValuesPerPoint));
                if (!s.Color.IsEmpty) xs.Add(new XAttribute("Color", s.Color.ToArgb().ToString("X8")));
                foreach (var cp in s.CustomProperties)
                    xs.Add(new XElement("CustomProperty", new XAttribute("Name", cp.Key), new XAttribute("Value", cp.Value)));
                var xp = new XElement("Points");
                foreach (DataPoint p in s.Points)
                    xp.Add(new XElement("DataPoint",
                        new XAttribute("XValue", p.XValue.ToString("R", Inv)),
                        new XAttribute("YValues", string.Join(",", (p.YValues ?? new double[0]).Select(y => y.ToString("R", Inv))))));
                xs.Add(xp);
                root.Add(xs);
            }
            new XDocument(root).Save(fileName);
        }

        /// <summary>
        /// Only the series are replaced here, and chart areas, legends and other chart settings
        /// stay as they were, whereas the library, with its default IsResetWhenLoading, resets the
        /// whole chart before loading.
        /// </summary>
        public void Load(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            _chart.Series.Clear();
            foreach (XElement xs in root.Elements("Series"))
            {
                var s = new Series((string)xs.Attribute("Name"))
                {
                    ChartType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), (string)xs.Attribute("ChartType")),
                    ChartArea = (string)xs.Attribute("ChartArea") ?? "",
                    Legend = (string)xs.Attribute("Legend") ?? "",
                    LegendText = (string)xs.Attribute("LegendText") ?? "",
                    BorderWidth = (int?)xs.Attribute("BorderWidth") ?? 1,
                    Enabled = (bool?)xs.Attribute("Enabled") ?? true,
                    IsVisibleInLegend = (bool?)xs.Attribute("IsVisibleInLegend") ?? true,
                    YValuesPerPoint = (int?)xs.Attribute("YValuesPerPoint") ?? 1,
                };
                string color = (string)xs.Attribute("Color");
                if (color != null) s.Color = Color.FromArgb(int.Parse(color, NumberStyles.HexNumber, Inv));
                foreach (XElement cp in xs.Elements("CustomProperty"))
                    s[(string)cp.Attribute("Name")] = (string)cp.Attribute("Value");
                XElement points = xs.Element("Points");
                if (points != null)
                    foreach (XElement xp in points.Elements("DataPoint"))
                    {
                        string ys = (string)xp.Attribute("YValues") ?? "";
                        double[] y = ys.Length == 0 ? new double[0] : ys.Split(',').Select(v => double.Parse(v, Inv)).ToArray();
                        s.Points.Add(new DataPoint(double.Parse((string)xp.Attribute("XValue"), Inv), y));
                    }
                _chart.Series.Add(s);
            }
        }
    }
}
