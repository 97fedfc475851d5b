// Stand-in for the enums and small event/result types of System.Windows.Forms.DataVisualization.Charting
// (Mono's copy of that assembly throws NotImplementedException). Only the members JaltaVik.Chart uses.
using System;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SerializationFormat { Xml }
    public enum ChartHatchStyle { None }
    public enum GradientStyle { None }
    [Flags] public enum AntiAliasingStyles { None = 0, All = 3 }
    public enum TextAntiAliasingQuality { Normal }
    [Flags] public enum LabelAutoFitStyles { None = 0 }
    public enum SeriesChartType { Line, FastLine, Spline }
    public enum MarkerStyle { None, Circle }
    public enum ChartValueType { Double }
    public enum DateTimeIntervalType { Number }
    public enum ChartElementType { Nothing, PlottingArea, DataPoint }

    /// <summary>What lies under a pixel of the chart.</summary>
    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public object Object { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
    }

    /// <summary>Raised after the user changed an axis view (selection zoom).</summary>
    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs(Axis axis) { Axis = axis; }
        public Axis Axis { get; }
        public ChartArea ChartArea { get { return Axis.Area; } }
    }
}
