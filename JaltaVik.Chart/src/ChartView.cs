/*
 * A WinForms user control that plots numeric series for the selected chart group, records them
 * from devices, lets the user zoom and pan, and saves or loads the chart through the chart
 * serializer. Chart groups are registered with AddChartGroup and chosen with SelectChartGroup,
 * which rebuilds the chart series and the name-to-series map that every sample path checks.
 * Samples reach the chart either directly through AddPoint or, in buffered mode, through
 * AddPointBuffered into per-series ring buffers that RenderFrame later copies onto the chart on
 * the UI thread; both paths drop values that IsValidSample rejects. Zooming, panning and resizing
 * end by clamping the view to the span limits, recomputing the X label format and refreshing
 * cursor and context-menu state through UpdateUIForData. While recording, the zoom, pan and hover
 * handlers return early and the toolbar is locked except for the stop button.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WeifenLuo.WinFormsUI.Docking;
using PluginCore.Localization;
using JaltaVik.Chart.Resources;

namespace Jaltavik.Chart
{
    public partial class ChartView : UserControl
    {
        // Smoothness factor from 0 to 1 and it is used to draw a smoother curve.
        // This property can be used to set default value if needed.
        public static float Smoothness { get; set; } = 0.8F;

        // Current setting

        bool _isModified;


        bool _isPanning;                 // 正在按住鼠标拖动
        Point _downPoint;                // 拖动起点（屏幕坐标）
        /// <summary>
        /// These view minima and sizes are captured once on mouse-down, so each move during a drag
        /// sets the view relative to the press state instead of adding up small per-move deltas.
        /// </summary>
        double _xViewMinAtDown;          // 拖动起点时的 X 轴视图最小值
        double _yViewMinAtDown;          // 拖动起点时的 Y 轴视图最小值
        double _xViewSize;               // 拖动起点时的 X 视窗宽度
        double _yViewSize;               // 拖动起点时的 Y 视窗宽度

        /// <summary>
        /// Holds the last list passed to SetDeviceList, which fills the port combo from it.
        /// </summary>
        string[] _deviceList;
        /// <summary>
        /// Set only by StartGraphSwitch; while true the wheel, pan, zoom-line and hover handlers
        /// return early and UpdateUIForData disables the context menu and cursors.
        /// </summary>
        bool _isRecording;

        /// <summary>
        /// The one point whose marker the hover code changed; it is reset to MarkerStyle.None
        /// before another point takes its place, so at most one point stays highlighted.
        /// </summary>
        private DataPoint _highlightedPoint = null;
        /// <summary>
        /// Last mouse position handled by _chart_MouseMove; a move event at the same pixel is
        /// ignored so the hit test and tooltip are not redone.
        /// </summary>
        private Point? _prevPosition;


        /// <summary>
        /// Reset to 0 by ResetForNewChart, ResetChart and ClearRecord.
        /// </summary>
        public int CurrentTime { get; protected set; }

        /// <summary>
        /// An empty name makes SaveChartFile show a save dialog instead of writing straight to a
        /// path.
        /// </summary>
        public string ProjectFileName { get; protected set; } = string.Empty;

        /// <summary>
        /// The name of current chart group
        /// </summary>
        public string CurrentChartGroupName { get; protected set; }


        /// <summary>
        /// The index list of chart group
        /// </summary>
        List<string> _chartGroupNameList = new List<string>();
        /// <summary>
        /// The map of chartGroupName - chartGroupData
        /// </summary>
        Dictionary<string, ChartGroupData> _chartGroupMap = new Dictionary<string, ChartGroupData>();
        /// <summary>
        /// The map of seriesName - series
        /// </summary>
        Dictionary<string, Series> _seriesMap = new Dictionary<string, Series>();

        /// <summary>
        /// Gets the count of series
        /// </summary>
        public int SeriesCount { get; protected set; }

        /// <summary>
        /// The setter also enables or disables the "Save Plot File" menu item, so that item is
        /// clickable exactly when there are unsaved changes.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return _isModified;
            }
            set
            {
                _mnuSaveChartFile.Enabled = value;
                _isModified = value;
            }
        }

        #region Zoom/View constraints
        /// <summary>
        /// X 轴可见范围（ViewMaximum - ViewMinimum）的最小跨度（单位与实际数据值相同）。
        /// 设为 double.NaN 表示不限制。
        /// </summary>
        public double MinZoomSpanX { get; set; } = 0.1;

        /// <summary>
        /// X 轴可见范围的最大跨度。double.PositiveInfinity 表示不限制。
        /// </summary>
        public double MaxZoomSpanX { get; set; } = double.PositiveInfinity;

        /// <summary>
        /// Y 轴可见范围的最小跨度。设为 double.NaN 表示不限制。
        /// </summary>
        public double MinZoomSpanY { get; set; } = 0.1;

        /// <summary>
        /// Y 轴可见范围的最大跨度。double.PositiveInfinity 表示不限制。
        /// </summary>
        public double MaxZoomSpanY { get; set; } = double.PositiveInfinity;

        /// <summary>
        /// 可选：锁定 X/Y 缩放比例（像素/数据比）。若启用，则在缩放 X 时会把 Y 的跨度等比调整（并受 Y 限制约束）。
        /// </summary>
        public bool LockAspectRatio { get; set; } = true;
        #endregion

        #region Valid data enhancement

        // 1) 其它明显哨兵/保留值（按需补）
        //    {"Voltage", 65535}, {"Current", 32767} 等都可作为哨兵
        private static readonly HashSet<double> _sentinels = new HashSet<double>
{
    65535,
    65535,
    32767,
    49143,
    49391
};



        /// <summary>
        /// Looked up by series name without regard to case, so "voltage" and "Voltage" share a
        /// range; a series not listed here only gets the NaN, sentinel and magnitude checks in
        /// IsValidSample. Example: a "Temperature" sample of 120 is rejected, while -50 is kept.
        /// </summary>
        private readonly Dictionary<string, Tuple<double, double>> _validRanges =
    new Dictionary<string, Tuple<double, double>>(StringComparer.OrdinalIgnoreCase)
    {
    { "Voltage",  Tuple.Create(0.0, 30000.0) },
    { "Current",  Tuple.Create(0.0, 30000.0) },
    {"Power",Tuple.Create(0.0,30000.0) },
    {"Temperature",Tuple.Create(-100.0,100.0)},
    {"Angle",Tuple.Create(-10000.0,10000.0)}
    };
    #endregion

    #region Buffered rendering / ring buffer

    /// <summary>
    /// Enables a high-speed rendering path that separates full-rate data capture (hardware thread)
    /// from UI drawing (UI thread).
    /// When true:
    ///  - Hardware callbacks push samples into per-series ring buffers (no UI drawing)
    ///  - The UI periodically renders the latest MaxPointsPerSeries samples from each ring buffer
    /// </summary>
    public bool BufferedMode { get; set; } = true;

    /// <summary>
    /// Maximum number of points rendered per series in the chart. This also defines the ring buffer capacity per series
    /// when BufferedMode=true.
    /// With BufferedMode=true, full-rate data capture is stored into per-series RAM ring buffers; the UI renders the latest
    /// MaxPointsPerSeries samples.
    /// </summary>
    public int MaxPointsPerSeries { get; set; } = 4800;
    public int PointInterval { get; set; } = 40;

    /// <summary>
    /// Per-series ring buffers used when BufferedMode=true.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, SeriesBuffer> _buffers
    = new System.Collections.Concurrent.ConcurrentDictionary<string, SeriesBuffer>();

    // Reusable scratch arrays for ring -> points
    private double[] _tmpX = new double[4096];
    /// <summary>
    /// Both scratch arrays are grown in RenderFrame to MaxPointsPerSeries when smaller and are
    /// never shrunk; all series share them, so one frame reuses the same memory for every series.
    /// </summary>
    private double[] _tmpY = new double[4096];

    // Per-series scratch state for incremental rendering
    private sealed class SeriesScratch
    {
        /// <summary>
        /// The ring buffer's Total as of the last frame that drew this series; RenderFrame appends
        /// only the samples counted after it.
        /// </summary>
        public long LastRenderedTotal = 0;
    }
    /// <summary>
    /// Keyed by series name and emptied by ClearRecord and ResetForNewChart, so the first frame
    /// after a reset starts counting from 0.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, SeriesScratch> _scratch
        = new System.Collections.Generic.Dictionary<string, SeriesScratch>();
    #endregion

        /// <summary>
        /// InitializeComponent must run first because Locale, ResetChart and the toggles all touch
        /// the controls it creates.
        /// </summary>
        public ChartView()
        {
            InitializeComponent();
            Locale();
            ResetChart();
            ApplyChartPerformanceToggles();

            // The wheel handler is attached here rather than in the designer; it only fires while
            // the chart has focus, which _chart_MouseEnter provides.
            _chart.MouseWheel += new MouseEventHandler(_chart_MouseWheel);
            // OpenChartFile and SaveChartFile use this serializer, so chart files are read and
            // written as XML.
            _chart.Serializer.Format = SerializationFormat.Xml;

            // MouseDown and MouseUp each get both a pan handler and a zoom-line handler; each
            // handler checks _mode itself, so only the one matching the current mode does
            // anything.
            _chart.MouseDown += new MouseEventHandler(Chart_MouseDown_Pan);
            _chart.MouseMove += new MouseEventHandler(Chart_MouseMove_Pan);
            _chart.MouseUp += new MouseEventHandler(Chart_MouseUp_Pan);

            _chart.MouseDown += new MouseEventHandler(Chart_MouseDown_ZoomLine);
            _chart.MouseUp += new MouseEventHandler(Chart_MouseUp_ZoomLine);

            _chart.AxisViewChanged += new EventHandler<ViewEventArgs>(_chart_AxisViewChanged);

            // SetMode returns early when the mode does not change, so the starting mode has to be
            // applied directly here.
            ApplyMode(_mode);

            // 设置最小缩放跨度
            if (_chart.ChartAreas.Count > 0)
            {
                // The minimum view sizes are copied from the span properties once; later changes
                // to MinZoomSpanX or MinZoomSpanY only take effect through EnforceZoomLimits and
                // the wheel code, which read the properties each time.
                var area = _chart.ChartAreas[0];
                area.AxisX.ScaleView.MinSize = MinZoomSpanX;
                area.AxisX.ScaleView.MinSizeType = DateTimeIntervalType.Number;
                area.AxisY.ScaleView.MinSize = MinZoomSpanY;
                area.AxisY.ScaleView.MinSizeType = DateTimeIntervalType.Number;
            }

            // No series hold points yet, so this turns off the cursors the designer enabled and
            // disables the context menu until data arrives.
            UpdateUIForData();
        }

    #region Valid data check + UI refresh

/// <summary>
/// Checks run from cheapest to most specific: non-finite values, then exact sentinel matches, then
/// magnitude above 1e9, then the per-name range. Examples: 65535 is dropped as a sentinel, 2e9 as
/// too large, and a "Current" of -1 as below its 0..30000 range.
/// </summary>
private bool IsValidSample(string seriesName, double y)
{
    if (double.IsNaN(y) || double.IsInfinity(y)) return false;
    if (_sentinels.Contains(y)) return false;

    // 生理/工程范围裁剪
    if (Math.Abs(y) > 1e9) return false;
    Tuple<double, double> rng;
    if (_validRanges.TryGetValue(seriesName, out rng))
    {
        if (y < rng.Item1 || y > rng.Item2) return false;
    }
    return true;
}

/// <summary>
/// Counts points in every series, hidden ones included, and stops at the first non-empty series.
/// </summary>
private bool HasAnyData()
{
    foreach (Series s in _chart.Series)
    {
        if (s.Points.Count > 0) return true;
    }
    return false;
}

/// <summary>
/// Recomputes, from the recording flag, data presence and current mode, whether the context menu
/// and zoom cursors are usable; it is called after nearly every state change so these flags follow
/// the data and can override what ApplyMode set.
/// </summary>
private void UpdateUIForData()
{
    bool has = (!_isRecording) && HasAnyData();
    if (_contextMenu != null) _contextMenu.Enabled = has;

    // 按 模式 控制光标的可选状态
    foreach (ChartArea a in _chart.ChartAreas)
    {
        // In Zoom mode both cursors allow selection, in ZoomX or ZoomY only the matching one, and
        // in any pan mode neither, so a drag is left to the pan handlers.
        a.CursorX.IsUserEnabled = has && (_mode == InteractionMode.Zoom || _mode == InteractionMode.ZoomX);
        a.CursorY.IsUserEnabled = has && (_mode == InteractionMode.Zoom || _mode == InteractionMode.ZoomY);
        a.CursorX.IsUserSelectionEnabled = a.CursorX.IsUserEnabled;
        a.CursorY.IsUserSelectionEnabled = a.CursorY.IsUserEnabled;
    }
}

#endregion

        #region Remove bad data

/// <summary>
/// Walks each series from the last point to the first so RemoveAt never shifts a point that has not
/// been checked yet. Only the first Y value is tested; when a point has no Y values the value
/// becomes NaN and the point is removed.
/// </summary>
private void RemoveInvalidPointsInLoadedChart()
{
    foreach (Series s in _chart.Series)
    {
        for (int i = s.Points.Count - 1; i >= 0; i--)
        {
            // 把每个点第一个 Y 值拿出来校验
            double y = (s.Points[i].YValues != null && s.YValuesPerPoint > 0)
                       ? s.Points[i].YValues[0] : double.NaN;

            if (!IsValidSample(s.Name, y))
                s.Points.RemoveAt(i);
        }
    }

    // 让 UI 能马上恢复 Zoom
    if (_chart.ChartAreas.Count > 0)
    {
        // Setting the bounds to NaN lets the chart autoscale to the points that remain after the
        // removal.
        var area = _chart.ChartAreas[0];
        area.AxisX.Minimum = double.NaN; area.AxisX.Maximum = double.NaN;
        area.AxisY.Minimum = double.NaN; area.AxisY.Maximum = double.NaN;
        area.RecalculateAxesScale();
    }

    _chart.Invalidate();
    UpdateUIForData();
}
#endregion

#region Chart Performance

private void ApplyChartPerformanceToggles()
{
    // Turns off costly drawing features for the chart and its first area, then sets the chart's
    // non-public DoubleBuffered property by reflection; if that property is not found, the
    // null-conditional call skips it.
    var ch = _chart;                // System.Windows.Forms.DataVisualization.Charting.Chart
    if (ch == null) return;

    // 背景与特效关掉：减少 GDI 填充/阴影计算
    ch.BackHatchStyle       = ChartHatchStyle.None;
    ch.BackGradientStyle    = GradientStyle.None;
    ch.AntiAliasing         = AntiAliasingStyles.None;     // 关键：关抗锯齿
    ch.TextAntiAliasingQuality = TextAntiAliasingQuality.Normal;

    if (ch.ChartAreas.Count > 0)
    {
        var area = ch.ChartAreas[0];
        area.Area3DStyle.Enable3D = false;                 // 3D 最吃 CPU，关掉
        area.AxisX.MinorGrid.Enabled = false;              // 网格少画一点
        area.AxisY.MinorGrid.Enabled = false;
        area.AxisX.MajorGrid.LineWidth = 1;
        area.AxisY.MajorGrid.LineWidth = 1;
        area.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.None; // 关闭自动布局判定，避免反复计算
        area.AxisY.LabelAutoFitStyle = LabelAutoFitStyles.None;
    }

    // 双缓冲（尽量放到 Chart 内部开关；外部也可设）
    typeof(System.Windows.Forms.DataVisualization.Charting.Chart).GetProperty("DoubleBuffered",
        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
        ?.SetValue(ch, true, null);
}

// 在 SelectChartGroup 里“添加 Series”后调用此函数
private static void ConfigureSeriesForSpeed(Series s)
{
    // Called from AddSeries for every series built by SelectChartGroup. Those are created as
    // Spline, so the FastLine swap below applies only to a plain Line series without markers and
    // leaves the spline curves unchanged.
    s.ShadowOffset = 0;                       // 关掉阴影
    s.IsValueShownAsLabel = false;            // 不画数据标签
    s.SmartLabelStyle.Enabled = false;        // 不做标签避让

    // 折线图：如果不需要 Spline（三次样条），用 FastLine 可显著提速
    if (s.ChartType == SeriesChartType.Line && s.MarkerStyle == MarkerStyle.None)
        s.ChartType = SeriesChartType.FastLine;   // 需要样条时改回 Spline
}
#endregion
#region X-axis label format (smart, range-independent)

/// <summary>
/// Chooses how many decimals X labels need so neighbouring ticks differ, from the visible span and
/// the chart width, and overrides the designer's "N0" format. Example: 800 px gives 13 ticks; a
/// span of 10 gives a step of about 0.77, one decimal and the format "0.#"; a span of 1000 gives a
/// step near 77 and "0"; a span of 1e-8 needs more than 8 decimals and falls back to "G9".
/// </summary>
private void UpdateXAxisLabelFormatSmart()
{
    if (_chart.ChartAreas.Count == 0) return;
    if (!HasAnyData()) return;

    var area = _chart.ChartAreas[0];
    var axis = area.AxisX;

    // 确保 ViewMinimum/ViewMaximum 有值
    EnsureViewWindow(area);

    double viewMin = axis.ScaleView.ViewMinimum;
    double viewMax = axis.ScaleView.ViewMaximum;
    // Returns without changing the format when the view is unset or empty, which is the case
    // before data arrives.
    if (double.IsNaN(viewMin) || double.IsNaN(viewMax) || viewMax <= viewMin) return;

    double viewSpan = viewMax - viewMin;

    // 估算为了保证“相邻刻度可区分”需要的像素间距（经验值 30~60；不想依赖具体值）
    int pxW = Math.Max(1, _chart.ClientSize.Width);
    int minPixelPerTickGroup = 60;                 // 越大标签越稀
    int maxTicks = Math.Max(2, pxW / minPixelPerTickGroup);

    // x 轴刻度间隔（纯数值）
    double xStep = viewSpan / maxTicks;           // 理想间隔
    if (xStep <= 0 || double.IsInfinity(xStep) || double.IsNaN(xStep)) return;

    // 想把每个刻度的差异表达出来，所需小数位：ceil(-log10(step))（再钳到 [0,8]）
    int dp = (int)Math.Ceiling(-Math.Log10(xStep) + 1e-9);
    dp = Math.Max(0, dp);
    if (dp > 8)
    {
        axis.LabelStyle.Format = "G9";             // 极端尺度交给 .NET 自动选择
        return;
    }

    // 固定小数位（整数就显示整数）
    axis.LabelStyle.Format = (dp == 0) ? "0" : ("0." + new string('#', dp));
}
#endregion

#region Zoom limit helpers

/// <summary>
/// 将当前 ChartArea 的 View（缩放后的可见窗口）按 MinZoomSpan/MaxZoomSpan 强制裁剪。
/// 在 AxisViewChanged 或者我们手动 Zoom 之后调用确保范围合法。
/// </summary>
private void EnforceZoomLimits(ChartArea area)
{
    // Clamps both visible spans to the Min/Max span properties while keeping the view centre
    // fixed, then shifts the window back inside Axis.Minimum/Maximum when those are set. With
    // LockAspectRatio the Y span is scaled by the same factor as X. Example: X span 0.05 with
    // MinZoomSpanX 0.1 becomes 0.1 (factor 2), so a Y span of 4 becomes 8 if MaxZoomSpanY allows
    // it.
    if (area == null) return;

    var ax = area.AxisX;
    var ay = area.AxisY;
    var vx = ax.ScaleView;
    var vy = ay.ScaleView;

    // 确保 view 已经有值
    if (double.IsNaN(vx.ViewMinimum) || double.IsNaN(vx.ViewMaximum)) return;
    // Nothing happens until both views are set, which keeps an empty or freshly reset chart from
    // being zoomed.
    if (double.IsNaN(vy.ViewMinimum) || double.IsNaN(vy.ViewMaximum)) return;

    // 当前跨度
    double curXSpan = vx.ViewMaximum - vx.ViewMinimum;
    double curYSpan = vy.ViewMaximum - vy.ViewMinimum;
    if (curXSpan <= 0 || curYSpan <= 0) return;

    // 限制值（可能是 NaN / Infinity）
    double minSpanX = this.MinZoomSpanX;
    double maxSpanX = this.MaxZoomSpanX;
    double minSpanY = this.MinZoomSpanY;
    double maxSpanY = this.MaxZoomSpanY;

    // 如果 axis 已经有真实数据边界，能把 +Inf 替换为数据边界（可选）
    if (double.IsInfinity(maxSpanX) && !double.IsNaN(ax.Minimum) && !double.IsNaN(ax.Maximum))
        maxSpanX = Math.Max(maxSpanX, ax.Maximum - ax.Minimum);
    if (double.IsInfinity(maxSpanY) && !double.IsNaN(ay.Minimum) && !double.IsNaN(ay.Maximum))
        maxSpanY = Math.Max(maxSpanY, ay.Maximum - ay.Minimum);

    // 计算目标跨度（先各自裁剪）
    double targetSpanX = Math.Min(Math.Max(curXSpan, minSpanX), maxSpanX);
    double targetSpanY = Math.Min(Math.Max(curYSpan, minSpanY), maxSpanY);

    // 若开启等比缩放，则优先保持视觉的单位像素比
    if (LockAspectRatio)
    {
        double scaleFactor = targetSpanX / curXSpan;
        // 让 Y 按相同比例缩放（但仍受 Y 上下限约束）
        targetSpanY = Math.Min(Math.Max(curYSpan * scaleFactor, minSpanY), maxSpanY);
    }

    // 若跨度没有变（在容忍误差内）则无需继续
    bool needChangeX = Math.Abs(targetSpanX - curXSpan) > 1e-12;
    // The 1e-12 tolerance keeps floating-point noise from calling Zoom on every view change.
    bool needChangeY = Math.Abs(targetSpanY - curYSpan) > 1e-12;
    if (!needChangeX && !needChangeY) return;

    // 以当前中心为缩放中心（保持中心不变）
    double centerX = (vx.ViewMinimum + vx.ViewMaximum) * 0.5;
    double centerY = (vy.ViewMinimum + vy.ViewMaximum) * 0.5;

    double newViewMinX = centerX - targetSpanX * 0.5;
    double newViewMaxX = centerX + targetSpanX * 0.5;
    double newViewMinY = centerY - targetSpanY * 0.5;
    double newViewMaxY = centerY + targetSpanY * 0.5;

    // 防止超出数据边界（若 Axis.Minimum/Maximum 有效则裁剪到它）
    if (!double.IsNaN(ax.Minimum) && !double.IsNaN(ax.Maximum))
    {
        // After a shift to one boundary the window keeps targetSpan; if that span is wider than
        // the axis range, the second check moves it again and the window starts before
        // Axis.Minimum.
        if (newViewMinX < ax.Minimum)
        {
            newViewMinX = ax.Minimum;
            newViewMaxX = newViewMinX + targetSpanX;
        }
        if (newViewMaxX > ax.Maximum)
        {
            newViewMaxX = ax.Maximum;
            newViewMinX = newViewMaxX - targetSpanX;
        }
    }

    if (!double.IsNaN(ay.Minimum) && !double.IsNaN(ay.Maximum))
    {
        if (newViewMinY < ay.Minimum)
        {
            newViewMinY = ay.Minimum;
            newViewMaxY = newViewMinY + targetSpanY;
        }
        if (newViewMaxY > ay.Maximum)
        {
            newViewMaxY = ay.Maximum;
            newViewMinY = newViewMaxY - targetSpanY;
        }
    }

    // 最后真正地设置 ScaleView.Zoom
    try
    {
        // Exceptions from Zoom are swallowed, so a bad view leaves the previous window in place
        // instead of breaking the mouse or resize handler that called this.
        if (needChangeX) ax.ScaleView.Zoom(newViewMinX, newViewMaxX);
        if (needChangeY) ay.ScaleView.Zoom(newViewMinY, newViewMaxY);
    }
    catch
    {
        // 容错：某些情况下 Zoom 会抛异常（例如刚刚清空 points 导致 View 不合法），只吞掉异常避免崩溃
    }
}

/// <summary>
/// Enforce zoom min/max for only one axis (X or Y).
/// </summary>
private void EnforceZoomLimitAxis(ChartArea area, bool onX)
{
    // Same clamping as EnforceZoomLimits but on one axis only and without aspect locking, so in
    // ZoomX or ZoomY mode the other axis keeps its span.
    if (area == null) return;
    var axis = onX ? area.AxisX : area.AxisY;
    var view = axis.ScaleView;
    if (double.IsNaN(view.ViewMinimum) || double.IsNaN(view.ViewMaximum)) return;
    double span = view.ViewMaximum - view.ViewMinimum;
    if (span <= 0) return;

    double minSpan = onX ? MinZoomSpanX : MinZoomSpanY;
    double maxSpan = onX ? MaxZoomSpanX : MaxZoomSpanY;
    if (double.IsInfinity(maxSpan) && !double.IsNaN(axis.Minimum) && !double.IsNaN(axis.Maximum))
        maxSpan = Math.Max(maxSpan, axis.Maximum - axis.Minimum);

    double targetSpan = Math.Min(Math.Max(span, minSpan), maxSpan);
    if (Math.Abs(targetSpan - span) <= 1e-12) return;

    double center = (view.ViewMinimum + view.ViewMaximum) * 0.5;
    double newMin = center - targetSpan * 0.5;
    double newMax = center + targetSpan * 0.5;
    if (!double.IsNaN(axis.Minimum) && !double.IsNaN(axis.Maximum))
    {
        if (newMin < axis.Minimum) { newMin = axis.Minimum; newMax = newMin + targetSpan; }
        if (newMax > axis.Maximum) { newMax = axis.Maximum; newMin = newMax - targetSpan; }
    }

    try
    {
        axis.ScaleView.Zoom(newMin, newMax);
    }
    catch
    {
    }
}
#endregion

#region Zoom (center-based implementation)

/// <summary>
/// 滚轮缩放固定以鼠标位置为中心，避免视觉跳动。
/// 向上滚：缩小窗口（放大的可见范围）。
/// 向下滚：复位缩放，回到最初跨度。
/// </summary>
private void _chart_MouseWheel(object sender, MouseEventArgs e)
{
    // Wheel up halves the visible span around the value under the mouse; wheel down calls
    // ZoomReset on the axes that the mode zooms. Pan modes return before the try, so the finally
    // step below does not run for them.
    if (_isRecording) return;
    if (!HasAnyData()) return;

    var area = _chart.ChartAreas[0];
    var xAxis = area.AxisX;
    var yAxis = area.AxisY;

    // 保底：平移模式时禁用滚轮缩放
    if (_mode == InteractionMode.PanXY || _mode == InteractionMode.PanX || _mode == InteractionMode.PanY)
        return;

    try
    {
        // 确保视图已建立
        EnsureViewWindow(area);

        if (_mode == InteractionMode.ZoomX)
        {
            if (e.Delta < 0)
            {
                xAxis.ScaleView.ZoomReset();
            }
            else if (e.Delta > 0)
            {
                double xMin = xAxis.ScaleView.ViewMinimum;
                double xMax = xAxis.ScaleView.ViewMaximum;
                double curX = xMax - xMin;
                // This return still runs the finally block, so limits and label format are
                // reapplied even when the view was unusable.
                if (curX <= 0 || double.IsNaN(curX)) return;

                double centerX = xAxis.PixelPositionToValue(e.Location.X);
                // The half-width is a quarter of the current span, so the new span is half the old
                // one, but never under MinZoomSpanX. Example: view 0..100 with the mouse at 30
                // becomes 5..55.
                double stepX = Math.Max(curX / 4.0, MinZoomSpanX / 2.0);

                double newXMin = centerX - stepX;
                double newXMax = centerX + stepX;

                if (!double.IsNaN(xAxis.Minimum) && !double.IsNaN(xAxis.Maximum))
                {
                    // Shifting one edge keeps the full width of 2 * stepX, so the zoomed window
                    // slides inward instead of shrinking at an axis bound.
                    if (newXMin < xAxis.Minimum) { newXMin = xAxis.Minimum; newXMax = newXMin + stepX * 2.0; }
                    if (newXMax > xAxis.Maximum) { newXMax = xAxis.Maximum; newXMin = newXMax - stepX * 2.0; }
                }
                xAxis.ScaleView.Zoom(newXMin, newXMax);
            }
        }
        else if (_mode == InteractionMode.ZoomY)
        {
            if (e.Delta < 0)
            {
                yAxis.ScaleView.ZoomReset();
            }
            else if (e.Delta > 0)
            {
                double yMin = yAxis.ScaleView.ViewMinimum;
                double yMax = yAxis.ScaleView.ViewMaximum;
                double curY = yMax - yMin;
                if (curY <= 0 || double.IsNaN(curY)) return;

                double centerY = yAxis.PixelPositionToValue(e.Location.Y);
                // Mirrors the X branch: the Y span halves around the mouse height, with
                // MinZoomSpanY as the floor.
                double stepY = Math.Max(curY / 4.0, MinZoomSpanY / 2.0);
                double newYMin = centerY - stepY;
                double newYMax = centerY + stepY;

                if (!double.IsNaN(yAxis.Minimum) && !double.IsNaN(yAxis.Maximum))
                {
                    if (newYMin < yAxis.Minimum) { newYMin = yAxis.Minimum; newYMax = newYMin + stepY * 2.0; }
                    if (newYMax > yAxis.Maximum) { newYMax = yAxis.Maximum; newYMin = newYMax - stepY * 2.0; }
                }

                yAxis.ScaleView.Zoom(newYMin, newYMax);
            }
        }
        else
        {
            // Zoom both axes
            if (e.Delta < 0)
            {
                xAxis.ScaleView.ZoomReset();
                yAxis.ScaleView.ZoomReset();
            }
            else if (e.Delta > 0)
            {
                // 当前窗口（可见范围）的宽高（数值单位）
                double xMin = xAxis.ScaleView.ViewMinimum;
                double xMax = xAxis.ScaleView.ViewMaximum;
                double yMin = yAxis.ScaleView.ViewMinimum;
                double yMax = yAxis.ScaleView.ViewMaximum;

                double curX = xMax - xMin;
                double curY = yMax - yMin;

                // 鼠标所在像素 -> 数值中心
                double centerX = xAxis.PixelPositionToValue(e.Location.X);
                double centerY = yAxis.PixelPositionToValue(e.Location.Y);

                // 每次缩小四分之一，且不突破设定的最小跨度
                double stepX = Math.Max(curX / 4.0, MinZoomSpanX / 2.0);

                // With the aspect lock, Y shrinks by the same ratio as X. The ratio is normally
                // 0.5, but when X is held at its minimum it is larger: X span 0.15 with minimum
                // 0.1 gives stepX 0.05, ratio 2/3, so Y only shrinks to two thirds.
                double stepY;
                if (LockAspectRatio)
                {
                    // 保持等比：计算 X 的缩小比例，然后把 Y 同样缩小
                    double factor = stepX / (curX / 2.0); // 计算基于当前半跨度的比例
                    stepY = Math.Max((curY / 2.0) * factor, MinZoomSpanY / 2.0);
                }
                else
                {
                    stepY = Math.Max(curY / 4.0, MinZoomSpanY / 2.0);
                }

                double newXMin = centerX - stepX;
                double newXMax = centerX + stepX;

                double newYMin = centerY - stepY;
                double newYMax = centerY + stepY;

                // 若配置了真实数据边界（Axis.Minimum/Maximum），将视图裁剪到这些边界内
                if (!double.IsNaN(xAxis.Minimum) && !double.IsNaN(xAxis.Maximum))
                {
                    if (newXMin < xAxis.Minimum)
                    {
                        newXMin = xAxis.Minimum;
                        newXMax = newXMin + stepX * 2.0;
                    }
                    if (newXMax > xAxis.Maximum)
                    {
                        newXMax = xAxis.Maximum;
                        newXMin = newXMax - stepX * 2.0;
                    }
                }

                if (!double.IsNaN(yAxis.Minimum) && !double.IsNaN(yAxis.Maximum))
                {
                    if (newYMin < yAxis.Minimum)
                    {
                        newYMin = yAxis.Minimum;
                        newYMax = newYMin + stepY * 2.0;
                    }
                    if (newYMax > yAxis.Maximum)
                    {
                        newYMax = yAxis.Maximum;
                        newYMin = newYMax - stepY * 2.0;
                    }
                }

                // 执行缩放（以鼠标附近为中心）
                xAxis.ScaleView.Zoom(newXMin, newXMax);
                // X is zoomed before Y; an exception from either drops to the catch, and the
                // finally block still clamps whatever view resulted.
                yAxis.ScaleView.Zoom(newYMin, newYMax);
            }
        }
    }
    catch
    {
        // 捕获异常并忽略，避免滚轮导致界面崩溃（保持容错行为）
        return;
    }
    finally
    {
        // 最后再统一裁剪到 MinZoomSpanX/MaxZoomSpanX & MinZoomSpanY/MaxZoomSpanY（如果用户设置了限制）
        if (_mode == InteractionMode.ZoomX) EnforceZoomLimitAxis(area, true);
        else if (_mode == InteractionMode.ZoomY) EnforceZoomLimitAxis(area, false);
        else EnforceZoomLimits(area);
        
        // Runs after every wheel step, including one that threw, because the finally block
        // executes after the catch's return.
        UpdateXAxisLabelFormatSmart();
    }
}

/// <summary>
/// Raised after the chart changes a view itself, for example after a cursor selection zoom; it
/// reapplies the same per-mode clamping as the wheel handler and refreshes labels and menu state.
/// </summary>
private void _chart_AxisViewChanged(object sender, ViewEventArgs e)
{
    // 视图变化后强制检查是否违反限制
    if (_mode == InteractionMode.ZoomX) EnforceZoomLimitAxis(e.ChartArea, true);
    else if (_mode == InteractionMode.ZoomY) EnforceZoomLimitAxis(e.ChartArea, false);
    else EnforceZoomLimits(e.ChartArea);
    UpdateXAxisLabelFormatSmart();
    UpdateUIForData();
}

/// <summary>
/// 如果你在加载/创建图表前想先重置 View（调用 ZoomReset）并清空备份，请调用此方法。
/// </summary>
public void ResetForNewChart()
{
    // Empties the chart, the series map, render scratch state and ring buffers, and resets the
    // axis bounds; OpenChartFile calls it before loading. The chart group list and the combo box
    // are kept, so the current group selection survives.
    _chart.SuspendLayout();

    // reset zoom
    ZoomReset();

    // clear points
    foreach (Series s in _chart.Series)
    {
        s.Points.Clear();
    }

    // remove all series
    _chart.Series.Clear();
    _seriesMap.Clear();
    // Scratch and buffers are cleared together so the next RenderFrame does not compare a fresh
    // ring against an old LastRenderedTotal.
    _scratch.Clear();
    if (_buffers != null) _buffers.Clear();
    CurrentTime = 0;
    IsModified = false;

    // Clear X and Y bounds so they'll auto-scale to new data
    var area = _chart.ChartAreas[0];
    area.AxisX.Minimum = double.NaN;
    area.AxisX.Maximum = double.NaN;
    area.AxisY.Minimum = double.NaN;
    area.AxisY.Maximum = double.NaN;

    // Ensure axes recalc scaling to fit new data.
    area.RecalculateAxesScale();

    _chart.ResumeLayout();
    _chart.Invalidate();
    // With no data left the views are unset, so this call normally returns early; it is kept after
    // the reset so the limits hold once a view exists.
    EnforceZoomLimits(_chart.ChartAreas[0]);
    
    UpdateXAxisLabelFormatSmart();
    UpdateUIForData();
}
#endregion

/// <summary>
/// 判断指定图表组(chartName)的给定串口(portName)是否已经准备好（已添加）。
/// chartName 是图表组的键（例如在 ChartGroupMap 中的 Key），不是显示标题。
/// </summary>
/// <param name="chartName">内部图表组名称（_chartGroupMap 的键）</param>
/// <param name="portName">串口名（例如 "COM3"）</param>
/// <returns>true 表示已准备好，false 表示没有或列表为空</returns>
public bool IsDeviceReady(string chartName, string portName)
{
    // A null or empty argument gives false, which covers a missing port or a group not yet
    // selected. A non-empty chartName must be a key added by AddChartGroup, because the dictionary
    // indexer below throws KeyNotFoundException for unknown keys.
    if (string.IsNullOrEmpty(chartName) || string.IsNullOrEmpty(portName)) return false;
    // 取得对应图表组的数据对象
    ChartGroupData chartGroupData = _chartGroupMap[chartName];
    if (chartGroupData == null) return false;
    // 如果 Devices 为空返回 false，否则查找 portName 是否存在于列表中
    return chartGroupData.Devices != null && chartGroupData.Devices.Contains(portName);
}

/// <summary>
/// 把一个设备标记为该图表组已准备好（如果尚未添加则加入）。
/// chartName 为图表组在内部字典的键；若键不存在则不会抛异常（当前实现也不会自动创建字典项）。
/// 最终会调用 DeviceRelate2UI() 用于刷新 UI（具体行为由 DeviceRelate2UI() 决定）。
/// </summary>
/// <param name="chartName">图表组键（_chartGroupMap 的 key）</param>
/// <param name="portName">要加入的串口名</param>
public void AddReadyDevice(string chartName, string portName)
{
    // 只有当 map 中存在该 chartName 时才操作
    if (_chartGroupMap.ContainsKey(chartName))
    {
        // Devices is not null here because AddChartGroup creates an empty list when a group
        // arrives without one; the Contains check keeps each port listed at most once.
        ChartGroupData chartGroupData = _chartGroupMap[chartName];
        // 避免重复添加
        if (!chartGroupData.Devices.Contains(portName))
            chartGroupData.Devices.Add(portName);
    }
    // 刷新与设备相关的 UI（内部方法）
    DeviceRelate2UI();
}

/// <summary>
/// 从指定图表组的 Devices 列表中移除设备（如果存在）。
/// 若 map 中不存在 chartName，则直接忽略。
/// </summary>
/// <param name="chartName">图表组键</param>
/// <param name="portName">要移除的串口名</param>
public void RemoveReadyDevice(string chartName, string portName)
{
    // An unknown group is ignored, but the start button is still refreshed below.
    if (_chartGroupMap.ContainsKey(chartName))
    {
        ChartGroupData chartGroupData = _chartGroupMap[chartName];
        if (chartGroupData.Devices.Contains(portName))
            chartGroupData.Devices.Remove(portName);
    }
    // 刷新 UI
    DeviceRelate2UI();
}



        /// <summary>
        /// Adds a chart group
        /// </summary>
        /// <param name="data"></param>
        public void AddChartGroup(ChartGroupData data)
        {
            // A group whose Name is already registered is ignored. The combo item, the name list
            // entry and the map entry are added together, so combo index i maps to
            // _chartGroupNameList[i] and from there to the map.
            if (!_chartGroupMap.ContainsKey(data.Name))
            {
                if (data.Devices == null)
                    data.Devices = new List<string>();

                _chartGroupMap.Add(data.Name, data);
                _cboChartGroup.Items.Add(data.Caption);
                _chartGroupNameList.Add(data.Name);

                // The first group to be added is selected at once, which builds its series.
                if (_chartGroupMap.Count == 1)
                    SelectChartGroup(data.Name);
            }
        }

        /// <summary>
        /// Writes straight into the chart series, so it has to be called on the UI thread. Samples
        /// for a series not in _seriesMap, or rejected by IsValidSample, are dropped without
        /// notice; each accepted point sets IsModified and refreshes menu state.
        /// </summary>
        public void AddPoint(string seriesName, double x, double y)
        {
    if (_seriesMap.ContainsKey(seriesName))
    {
        if (!IsValidSample(seriesName, y)) return;                 // ← 剔除毛刺/保留值
        _chart.Series[seriesName].Points.Add(new DataPoint(x, y));
        IsModified = true;
        UpdateUIForData();
    }
}

// 只入队，不立即改视图
public void AddPointBuffered(string seriesName, double x, double y)
{
    // buffered mode off: behave exactly like legacy path
    if (!BufferedMode)
    {
        // With buffering off, samples take the direct path, including its UI-thread requirement.
        AddPoint(seriesName, x, y);
        return;
    }

    // Series name and sample are checked before a ring buffer is created, so rejected samples
    // never allocate a buffer.
    if (!_seriesMap.ContainsKey(seriesName)) return;
    if (!IsValidSample(seriesName, y)) return;

    // ring buffer per series: always keeps the most recent samples used by the chart
    _buffers.GetOrAdd(seriesName, _ => new SeriesBuffer(Math.Max(16, MaxPointsPerSeries)))
            .Add(x, y);

    // mark modified only when new data arrives
    IsModified = true;
}

/// <summary>
/// Runs on the UI thread and moves ring-buffer samples into the chart series. Each series' ring is
/// copied oldest-first into the shared scratch arrays. Only the samples added since that series'
/// LastRenderedTotal (the newest ones of the copy) are appended, then the series is trimmed to
/// MaxPointsPerSeries. A series with no ring buffer yet, or an empty one, is skipped and left
/// untouched.
/// </summary>
public void RenderFrame()
{
    // Does nothing in direct mode or after the chart is disposed. For each series it copies the
    // ring oldest-first and appends only the tail that arrived since the last frame. Example:
    // capacity 4800, a full ring with Total 5000, last rendered 4990: count 4800 and start 4790,
    // so 10 points are added.
    if (!BufferedMode) return;                 // legacy path uses AddPoint()
    if (_chart == null || _chart.IsDisposed) return;

    // Ensure scratch arrays are big enough
    int need = MaxPointsPerSeries;
    // MaxPointsPerSeries can grow after construction, so the scratch arrays are resized before any
    // copy that could need more than 4096 slots.
    if (_tmpX.Length < need)
    {
        _tmpX = new double[need];
        _tmpY = new double[need];
    }

    // For each series, pull the latest MaxPointsPerSeries samples from its ring buffer and render them.
    foreach (var kv in _seriesMap)
    {
        string seriesName = kv.Key;
        Series s = kv.Value;
        // Series that have a map entry but have not received a buffered sample yet have no ring
        // and are skipped.
        if (!_buffers.TryGetValue(seriesName, out var ring)) continue;

        // "Incremental render" per series: we keep a scratch state and only append the newly produced samples
        // since the last render, counted by the ring's running Total (its Count stops at capacity).
        int count = ring.CopyOrdered(_tmpX, _tmpY, MaxPointsPerSeries);
        if (count <= 0) continue;

        // Get/create scratch state
        SeriesScratch st;
        if (!_scratch.TryGetValue(seriesName, out st))
        {
            st = new SeriesScratch();
            _scratch[seriesName] = st;
        }

        // If ring buffer was replaced (e.g., reset) and holds fewer samples than we rendered, do a safe rebuild.
        long total = ring.Total;
        // A total smaller than the one already drawn means the ring was replaced; starting from 0
        // treats everything it holds as new.
        if (st.LastRenderedTotal > total)
        {
            st.LastRenderedTotal = 0;
        }

        DataPointCollection pts = s.Points;
        // Math.Max clamps the start at 0 when more samples arrived since the last frame than the
        // copy holds; then the whole copy is appended. Example: 6000 new samples with count 4800
        // give start 0.
        int start = (int)Math.Max(0, count - (total - st.LastRenderedTotal));
        for (int i = start; i < count; i++)
        {
            // Fast append: avoid LINQ-style creation of points
            pts.AddXY(_tmpX[i], _tmpY[i]);
        }

        // Trim to keep final MaxPointsPerSeries points in UI
        while (pts.Count > MaxPointsPerSeries)
            pts.RemoveAt(0);

        // The next frame for this series resumes after this total. If a new ring later reports fewer
        // samples, the check above drops it back to 0.
        st.LastRenderedTotal = total;
    }

    // One Invalidate instead of many per series
    _chart.Invalidate();
    // One Invalidate and one UpdateUIForData per frame, however many series received points.
    UpdateUIForData();
}
        /// <summary>
        /// Selects a specific chart group
        /// </summary>
        /// <param name="groupName"></param>
        public void SelectChartGroup(string groupName)
        {
            // Unknown names are ignored. The current name is set before the combo index changes,
            // because changing the index raises _cboChartGroup_SelectedIndexChanged, which then
            // sees the name already current and does not select again.
            if (!_chartGroupNameList.Contains(groupName)) return;

            CurrentChartGroupName = groupName;
            ChartGroupData data = _chartGroupMap[groupName];
            // The group's interval is stored in PointInterval when the group is selected.
            PointInterval = data.Interval;
            // Update combo selection without re-triggering
            int targetIndex = _chartGroupNameList.LastIndexOf(groupName);
            if (targetIndex >= 0 && _cboChartGroup.SelectedIndex != targetIndex)
            {
                _cboChartGroup.SelectedIndex = targetIndex;
            }

            // Points and ring buffers are cleared while the old series still exist, then the
            // series themselves go, so the new group starts from an empty chart.
            ClearRecord();
            ClearSeries();

            // Each series is keyed by its name in _seriesMap; two series with the same name in one
            // group make Dictionary.Add in AddSeries throw.
            foreach (ChartSeries cs in data.Series)
            {
                Series s = new Series(cs.Name)
                {
                    ChartType = SeriesChartType.Spline,
                    ChartArea = "_chartArea",
                    Legend = "_legend",
                    LegendText = cs.Caption + " (" + cs.Unit + ")",
                    Color = cs.Color,
                    Tag = cs.Caption + "|" + cs.Unit,
                    BorderWidth = 1,

                    XValueType = ChartValueType.Double,
                    YValueType = ChartValueType.Double
                };
                // 可选：调整张力（0~1），>0 会产生更圆滑的曲线
                s["LineTension"] = Smoothness.ToString(CultureInfo.InvariantCulture);
                AddSeries(s);
            }

            // Series left without a color get one from the palette here, and the loop below copies
            // each drawn color back into the group's ChartSeries so the settings dialog starts
            // from what is on screen.
            _chart.ApplyPaletteColors();

            foreach (ChartSeries cs in data.Series)
            {
                cs.Color = _chart.Series[cs.Name].Color;
            }

            // The start button depends on whether the current port is listed as ready for this
            // group; with no port selected it stays disabled.
            _btnStartRecord.Enabled = IsDeviceReady(CurrentChartGroupName, CurrentPort);
            _chart.Invalidate();
            EnforceZoomLimits(_chart.ChartAreas[0]);
            UpdateXAxisLabelFormatSmart();
            UpdateUIForData();
        }

        /// <summary>
        /// Set by the port combo's selection handler, and null when nothing is selected.
        /// </summary>
        public string CurrentPort { get; set; }

        /// <summary>
        /// A null list is ignored and the old items are kept. Otherwise the combo is refilled, the
        /// entry equal to CurrentPort is reselected, and the first entry is used when none matched;
        /// the toolbar, disabled in the designer, is enabled only when at least one port exists.
        /// </summary>
        public void SetDeviceList(string[] list)
        {
            _deviceList = list;
            if (_deviceList != null)
            {
                _cboPort.Items.Clear();
                foreach (string port in _deviceList)
                {
                    _cboPort.Items.Add(port);
                    if (CurrentPort == port)
                    {
                        _cboPort.SelectedIndex = _cboPort.Items.Count - 1;
                    }
                }
                if (_cboPort.Items.Count > 0)
                {
                    if (_cboPort.SelectedIndex < 0)
                        _cboPort.SelectedIndex = 0;
                    _toolbar.Enabled = true;
                }
                else
                {
                    _toolbar.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The map is filled before the chart, so a duplicate name throws from Dictionary.Add and
        /// the series never reaches the chart.
        /// </summary>
        private void AddSeries(Series s)
        {
            ConfigureSeriesForSpeed(s);
            _seriesMap.Add(s.Name, s);
            _chart.Series.Add(s);
        }

        private void RemoveSeries(Series s)
        {
            _chart.Series.Remove(s);
        }

        /// <summary>
        /// Map and chart are cleared together; RenderFrame iterates the map, so ring buffers of
        /// removed series stop being drawn.
        /// </summary>
        private void ClearSeries()
        {
            _seriesMap.Clear();
            _chart.Series.Clear();
        }

        /// <summary>
        /// The chart has a single area, so index 0 is used; ZoomReset(0) undoes every saved zoom
        /// step on both axes, not only the last one.
        /// </summary>
        private void ZoomReset()
        {
            _chart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            _chart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);

        }
        /// <summary>
        /// 清空图表并将 UI/运行时状态重置为初始空状态。
        /// </summary>
        private void ResetChart()
        {
            // 还原缩放到 1:1
            ZoomReset();

            // 清除图表上的所有 Series（会隐式清掉数据点和绑定）
            ClearSeries();

            // 清空内部用于 UI 组选择的缓存列表和 ComboBox 选项
            _chartGroupNameList.Clear();
            _cboChartGroup.Items.Clear();

            // 重置当前时间计数器
            CurrentTime = 0;

            // 标记当前图表是否已修改 -> 重置为未修改
            IsModified = false;
            EnforceZoomLimits(_chart.ChartAreas[0]);
            UpdateXAxisLabelFormatSmart();
            UpdateUIForData();
        }

        /// <summary>
        /// 清除当前图表的所有数据点并恢复轴/视图为初始状态，但保留 Series（曲线样式）。
        /// </summary>
        private void ClearRecord()
        {
            // 1) 缩放复位（ZoomReset 会把 ViewMinimum/ViewMaximum 恢复到图表的初始范围）
            ZoomReset();

            // 2) 清除每条 Series 的数据点（只清数据，不清 Series 对象）
            foreach (Series s in _chart.Series)
            {
                s.Points.Clear();
            }

            // 3) 清空环形缓冲（Buffered 模式下内存里缓存的“最近 N 个点”）
            try { _buffers?.Clear(); } catch { /* 忽略异常以避免 Dispose 阶段崩溃 */ }

            // 4) 重置运行时计数/标志
            CurrentTime = 0;
            IsModified = false;

            // 5) 把 X/Y 轴边界设为 NaN，让图表在下一次渲染时自动根据数据计算范围。
            var area = _chart.ChartAreas[0];
            area.AxisX.Minimum = double.NaN;
            area.AxisX.Maximum = double.NaN;
            area.AxisY.Minimum = double.NaN;
            area.AxisY.Maximum = double.NaN;

            // 6) 重新计算轴比例以适配（空）数据。
            area.RecalculateAxesScale();
            // Scratch state is dropped after the buffers so that the next RenderFrame rebuilds
            // each series from the start of its new ring.
            _scratch.Clear();
            _chart.Invalidate();
            EnforceZoomLimits(_chart.ChartAreas[0]);
            UpdateXAxisLabelFormatSmart();
            UpdateUIForData();
        }

        /// <summary>
        /// The comparison skips the call when SelectChartGroup itself moved the combo, which keeps
        /// the two from calling each other.
        /// </summary>
        private void _cboChartGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_chartGroupNameList[_cboChartGroup.SelectedIndex] != CurrentChartGroupName)
                SelectChartGroup(_chartGroupNameList[_cboChartGroup.SelectedIndex]);
        }

        /// <summary>
        /// One switch for both directions: true locks the toolbar except stop, false reverses it.
        /// Stopping enables the start button without checking device readiness.
        /// </summary>
        private void StartGraphSwitch(bool trigger)
        {
            // Update record state
            _isRecording = trigger;

            _btnStartRecord.Enabled = !trigger;
            _btnStopRecord.Enabled = trigger;

            _cboPort.Enabled = !trigger;
            _cboChartGroup.Enabled = !trigger;

            _btnOpenChartFile.Enabled = !trigger;
            _btnSaveChartFile.Enabled = !trigger;

            _btnSettings.Enabled = !trigger;
            UpdateUIForData();
        }

        /// <summary>
        /// Raised from the start button after the chart has been cleared and the controls switched,
        /// so handlers see an empty chart in recording state.
        /// </summary>
        public event EventHandler<EventArgs> GraphStarted;
        protected virtual void OnGraphStarted(EventArgs e)
        {
            GraphStarted?.Invoke(this, e);
        }

        private void _btnStartRecord_Click(object sender, EventArgs e)
        {
            // Cancel, from either the prompt or a dismissed save dialog, leaves the chart and
            // recording state unchanged; Yes or No continues and the current points are cleared.
            DialogResult dr = SaveUnsavedChartFile();
            if (dr != DialogResult.Cancel)
            {
                ClearRecord();
                StartGraphSwitch(true);
                OnGraphStarted(new EventArgs());
            }
        }

        /// <summary>
        /// Raised after the toolbar has been switched back to idle state.
        /// </summary>
        public event EventHandler<EventArgs> GraphStoped;
        protected virtual void OnGraphStoped(EventArgs e)
        {
            GraphStoped?.Invoke(this, e);
        }

        private void _btnStopRecord_Click(object sender, EventArgs e)
        {
            StartGraphSwitch(false);
            OnGraphStoped(new EventArgs());
        }

        private void _cboPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection index of -1 means no port is chosen, which IsDeviceReady treats as not
            // ready.
            if (_cboPort.SelectedIndex < 0)
            {
                CurrentPort = null;
            }
            else
            {
                CurrentPort = _cboPort.SelectedItem.ToString();
            }
            DeviceRelate2UI();
        }

        /// <summary>
        /// While recording, the start button's state belongs to StartGraphSwitch, so device changes
        /// do not re-enable it mid-run.
        /// </summary>
        private void DeviceRelate2UI()
        {
            if (!_isRecording)
                _btnStartRecord.Enabled = IsDeviceReady(CurrentChartGroupName, CurrentPort);
        }

        /// <summary>
        /// Hands focus back to the parent so key presses stop going to the chart once the mouse
        /// leaves it.
        /// </summary>
        private void _chart_MouseLeave(object sender, EventArgs e)
        {
            // Activate parent, so chart doesn't get key messages
            if (_chart.Focused)
                _chart.Parent.Focus();
        }

        /// <summary>
        /// Wheel messages go to the focused control, so the chart takes focus on mouse enter for
        /// _chart_MouseWheel to receive them.
        /// </summary>
        private void _chart_MouseEnter(object sender, EventArgs e)
        {
            // Activate chart to enable mouse wheel event to be sent to us
            if (!_chart.Focused)
                _chart.Focus();
        }

        /// <summary>
        /// Tries an exact hit test first and shows a tooltip for a point within 10 px; otherwise
        /// enlarges the nearest visible point within 50 px without a tooltip; otherwise clears
        /// both. Example tooltip for x 12 and y 3.45678: time "12", value "3.457" with the series
        /// caption and unit.
        /// </summary>
        private void _chart_MouseMove(object sender, MouseEventArgs e)
    {
        if (_isRecording || !HasAnyData())
        {
            _tooltip.RemoveAll();
            _prevPosition = null;
            if (_highlightedPoint != null)
            {
                _highlightedPoint.MarkerStyle = MarkerStyle.None;
                _highlightedPoint = null;
            }
            return;
        }

        var currentPos = e.Location;
        // Repeated move events at the same pixel are ignored so the tooltip does not flicker.
        if (_prevPosition.HasValue && currentPos == _prevPosition.Value) return;
        _tooltip.RemoveAll();
        _prevPosition = currentPos;

        // 1) 精确命中检测优先
        var results = _chart.HitTest(currentPos.X, currentPos.Y, false, ChartElementType.DataPoint);
        foreach (var result in results)
        {
            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                var point = result.Object as DataPoint;
                if (point == null) continue;

                double pointPixelX = result.ChartArea.AxisX.ValueToPixelPosition(point.XValue);
                double pointPixelY = result.ChartArea.AxisY.ValueToPixelPosition(point.YValues[0]);

                // HitTest can report a point whose marker area covers the mouse; this 10 px window
                // in both directions is what allows the tooltip.
                if (Math.Abs(currentPos.X - pointPixelX) < 10 && Math.Abs(currentPos.Y - pointPixelY) < 10)
                {
                    // The previous marker is cleared before the new one is set so only one point
                    // keeps a highlight.
                    if (_highlightedPoint != null && _highlightedPoint != point)
                    {
                        _highlightedPoint.MarkerStyle = MarkerStyle.None;
                        _highlightedPoint = null;
                    }

                    point.MarkerStyle = MarkerStyle.Circle;
                    point.MarkerSize = 8;
                    point.MarkerColor = Color.Yellow;
                    point.MarkerBorderColor = Color.Red;
                    point.MarkerBorderWidth = 2;
                    _highlightedPoint = point;

                    string xVal = point.XValue.ToString();
                    string yVal = string.Format("{0:0.###}", point.YValues[0]);
                    string LZ_Time = LZ("UI.Time");
                    string LZ_Second = LZ("UI.Second");
                    // Tag holds "caption|unit", as set in SelectChartGroup. Index 0 is the caption
                    // and index 1 is the unit. A series loaded from a file has no Tag (the chart
                    // file keeps none), so its legend text stands in as the caption.
                    string[] _tags = (_seriesMap[result.Series.Name].Tag ?? result.Series.LegendText + "|").ToString().Split('|');
                    _tooltip.Show($"{LZ_Time}: {xVal} {LZ_Second}\n{_tags[0]}: {yVal} {_tags[1]}",
                                  _chart, currentPos.X + 15, currentPos.Y - 15);
                    return;
                }
            }
        }

        // 2) 没有精确命中，做全局“最近点”搜索（在当前视口范围内）
        const int maxPixel = 50; // 可调：在多远处算“靠近曲线”。50px 比较友好
        DataPoint nearestPoint;
        ChartArea nearestArea;
        Series nearestSeries;
        if (TryFindNearestPoint(currentPos, maxPixel, out nearestPoint, out nearestArea, out nearestSeries))
        {
            // 先清掉上一次高亮
            if (_highlightedPoint != null && _highlightedPoint != nearestPoint)
            {
                _highlightedPoint.MarkerStyle = MarkerStyle.None;
                _highlightedPoint = null;
            }

            nearestPoint.MarkerStyle = MarkerStyle.Circle;
            nearestPoint.MarkerSize = 6;
            nearestPoint.MarkerColor = nearestSeries.Color;     // 用系列颜色以示区分
            nearestPoint.MarkerBorderColor = nearestSeries.Color;
            nearestPoint.MarkerBorderWidth = 1;
            _highlightedPoint = nearestPoint;

            // 不显示 Tooltip，靠近就把点变大
            return;
        }

        // 3) 都没有命中：清除 tooltip & 高亮
        _tooltip.RemoveAll();
        if (_highlightedPoint != null)
        {
            _highlightedPoint.MarkerStyle = MarkerStyle.None;
            _highlightedPoint = null;
        }
    }

    // 只在当前坐标系可视范围内搜索最近点
    private bool TryFindNearestPoint(
        Point mouse,
        int maxPixel,
        out DataPoint nearestPoint,
        out ChartArea nearestArea,
        out Series nearestSeries)
    {
        // Searches only the first chart area and, when all four view bounds are set, only points
        // inside the visible window. Distance is measured in pixels; the strict comparison keeps
        // the first point found on a tie. Example: a point 30 px right and 40 px below the mouse
        // is 50 px away and still counts with maxPixel 50.
        nearestPoint = null;
        nearestArea = _chart.ChartAreas.Count > 0 ? _chart.ChartAreas[0] : null;
        nearestSeries = null;

        if (nearestArea == null) return false;

        double bestDist = double.MaxValue;

        foreach (Series series in _chart.Series)
        {
            // Series hidden through the settings dialog have Enabled false and are never
            // highlighted.
            if (!series.Enabled) continue;
            if (series.Points.Count == 0) continue;

            var axisX = nearestArea.AxisX;
            var axisY = nearestArea.AxisY;

            // 只在当前 ScaleView 可见范围内考虑点（也可以改成全部点）
            double viewMinX = axisX.ScaleView.ViewMinimum;
            double viewMaxX = axisX.ScaleView.ViewMaximum;
            double viewMinY = axisY.ScaleView.ViewMinimum;
            double viewMaxY = axisY.ScaleView.ViewMaximum;
            bool hasView = !double.IsNaN(viewMinX) && !double.IsNaN(viewMaxX) &&
                           !double.IsNaN(viewMinY) && !double.IsNaN(viewMaxY);

            foreach (DataPoint dp in series.Points)
            {
                double xVal = dp.XValue;
                double yVal = dp.YValues != null && dp.YValues.Length > 0
                    ? dp.YValues[0]
                    : double.NaN;

                if (double.IsNaN(yVal)) continue;

                if (hasView)
                {
                    if (xVal < viewMinX || xVal > viewMaxX ||
                        yVal < viewMinY || yVal > viewMaxY)
                        continue;
                }

                double px = axisX.ValueToPixelPosition(xVal);
                double py = axisY.ValueToPixelPosition(yVal);

                double dx = mouse.X - px;
                double dy = mouse.Y - py;
                double dist = Math.Sqrt(dx * dx + dy * dy);

                if (dist <= maxPixel && dist < bestDist)
                {
                    bestDist = dist;
                    nearestPoint = dp;
                    nearestSeries = series;
                }
            }
        }

        return nearestPoint != null;
    }

        #region File access functions

        private void _btnOpenChartFile_Click(object sender, EventArgs e)
        {
            OpenChartFile();
        }

        /// <summary>
        /// Asks to save unsaved changes first; Cancel there, or in the file dialog, leaves the
        /// current chart as it is.
        /// </summary>
        public void OpenChartFile()
        {
            DialogResult dr = SaveUnsavedChartFile();
            if (dr != DialogResult.Cancel)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = LZ("UI.OpenChartFile");
                ofd.Filter = LZ("UI.ChartFileFilter");
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    OpenChartFile(ofd.FileName);
                }
            }
        }

        /// <summary>
        /// Loads a file into a cleared chart. Loaded series do not pass through AddSeries, so the
        /// map is rebuilt from the chart and speed settings are not applied to them. If Load
        /// throws, the chart has already been emptied by ResetForNewChart.
        /// </summary>
        public void OpenChartFile(string projectName)
        {
            ResetForNewChart();

            _chart.Serializer.Load(projectName);
            ReindexSeriesMap();                 // 加载后统一重建索引

            // 读到“坏点”(如 65535) 先从 Points 里删掉
            RemoveInvalidPointsInLoadedChart();

            ProjectFileName = projectName;
            IsModified = false;
            _chart.Invalidate();
            EnforceZoomLimits(_chart.ChartAreas[0]);
            UpdateXAxisLabelFormatSmart();
            UpdateUIForData();
        }
        /// <summary>
        /// Uses the indexer rather than Add, so two series with the same name overwrite each other
        /// instead of throwing.
        /// </summary>
        private void ReindexSeriesMap()
        {
            _seriesMap.Clear();
            foreach (Series s in _chart.Series)
                _seriesMap[s.Name] = s;
        }

        /// <summary>
        /// Returns Yes when nothing is modified, No when the user declines to save, and Cancel when
        /// the user cancels the prompt or the save does not complete; callers go on for anything
        /// but Cancel.
        /// </summary>
        public DialogResult SaveUnsavedChartFile()
        {
            DialogResult dr = DialogResult.Yes;
            if (IsModified)
            {
                dr = MessageBox.Show(LZ("Prompt.SaveUnsavedChartFile"), LZ("UI.ChartFileUnsaved"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    SaveChartFile(false);
                    // A save dialog cancelled here leaves the chart unsaved, so callers stop too.
                    if (IsModified)
                    {
                        dr = DialogResult.Cancel;
                    }
                }
            }
            return dr;
        }

        /// <summary>
        /// Shows a dialog for Save As or when no file name is known yet; a cancelled dialog leaves
        /// the file name and modified flag as they were. After a Save As, later plain saves write
        /// to the new path.
        /// </summary>
        public void SaveChartFile(bool isSaveAs = false)
        {
            DialogResult dr = DialogResult.OK;
            if (isSaveAs || string.IsNullOrEmpty(ProjectFileName))
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = isSaveAs ? LZ("UI.SaveChartFileAs") : LZ("UI.SaveChartFile");
                sfd.Filter = LZ("UI.ChartFileFilter");
                dr = sfd.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    ProjectFileName = sfd.FileName;
                }
            }
            if (dr == DialogResult.OK)
            {
                _chart.Serializer.Save(ProjectFileName);
                IsModified = false;
            }
        }

        private void _mnuSaveChartFile_Click(object sender, EventArgs e)
        {
            SaveChartFile(false);
        }

        private void _mnuSaveChartFileAs_Click(object sender, EventArgs e)
        {
            SaveChartFile(true);
        }

        #endregion

        /// <summary>
        /// Edits the current group's series list; on OK each listed series is shown or hidden, in
        /// the legend and plot together, and recolored by name.
        /// </summary>
        private void _btnSettings_Click(object sender, EventArgs e)
        {
            // Graph Settings
            GraphSettingsDialog dlg = new GraphSettingsDialog();
            dlg.ChartSeriesList = _chartGroupMap[CurrentChartGroupName].Series;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (ChartSeries cs in dlg.ChartSeriesList)
                {
                    _chart.Series[cs.Name].IsVisibleInLegend = cs.Visible;
                    _chart.Series[cs.Name].Enabled = cs.Visible;
                    _chart.Series[cs.Name].Color = cs.Color;
                }
            }
        }

        #region Resize

        /// <summary>
        /// The chart is laid out below the toolbar first, because the label format and view
        /// clamping depend on the chart's new size.
        /// </summary>
        private void ChartView_SizeChanged(object sender, EventArgs e)
        {
            ChartSize();
            EnforceZoomLimits(_chart.ChartAreas[0]);
            UpdateXAxisLabelFormatSmart();
            UpdateUIForData();
        }


        /// <summary>
        /// Fills the space under the toolbar; when the control is no taller than the toolbar, the
        /// chart keeps its old bounds. Example: client 800x533 with a 38 px toolbar puts the chart
        /// at (0,38) with size 800x495.
        /// </summary>
        private void ChartSize()
        {
            if (this.ClientSize.Height - _toolbar.Height > 0)
            {
                Point p = new Point(0, _toolbar.Height);
                Size s = new Size(this.ClientSize.Width, this.ClientSize.Height - _toolbar.Height);

                _chart.Location = p;
                _chart.Size = s;
            }
        }

        private void _toolbar_SizeChanged(object sender, EventArgs e)
        {
            ChartSize();
            EnforceZoomLimits(_chart.ChartAreas[0]);
            UpdateXAxisLabelFormatSmart();
            UpdateUIForData();
        }

        /// <summary>
        /// 计算某个宿主（ToolStrip/StatusStrip）在指定控件（combo）的右侧还剩多少可用像素。
        /// 通过把“其它可见控件”的宽度按显示顺序从宿主总宽度里逐个扣除，剩下的就是可用宽度。
        /// 这个函数解决在 ToolStrip/StatusStrip 内不能简单用 Parent/Parent 的客户区减 cbo.Left 的问题。
        /// </summary>
        /// <param name="toolStrip">宿主 ToolStrip 或 StatusStrip</param>
        /// <param name="exclude">要排除在剩余计算中的控件（例如：combo 本身）</param>
        /// <param name="minWidth">最小返回宽度，避免返回 0 或负数以导致不可见</param>
        /// <returns>建议的宽度（像素），保证 >= minWidth</returns>
        private int GetRemainingWidth(ToolStrip toolStrip, ToolStripItem exclude = null, int minWidth = 30)
        {
            // Subtracts the width and margins of every other visible item, then the excluded
            // item's own margin. Example: display width 800, other items using 600 and a margin of
            // 2 leave 198; a result below minWidth is raised to minWidth.
            if (toolStrip == null) return minWidth;

            // 使用 DisplayRectangle 而非 ClientSize，以避免 padding/offset 问题
            int remain = toolStrip.DisplayRectangle.Width;

            // 遍历宿主中的可见项（按当前 Items 顺序），把其宽度和 margin 从 remain 中扣除
            foreach (ToolStripItem item in toolStrip.Items)
            {
                if (item == exclude) continue;
                if (!item.Visible) continue;

                // Width 是项当前宽度；Margin.Horizontal 包含左右 margin
                remain -= (item.Width + item.Margin.Horizontal);
            }

            // combo 自己可能也有 Margin，把自己的 margin 也扣掉（确保留给 combo 的实际像素）
            if (exclude != null)
            {
                remain -= exclude.Margin.Horizontal;
            }

            // 保证不为负数/过小
            if (remain < minWidth) remain = minWidth;
            return remain;
        }

/// <summary>
/// 安全地把像素坐标转换为数值坐标：
/// 优先使用 Axis.PixelPositionToValue（推荐），若失败则基于 ViewMinimum/ViewMaximum 与 ValueToPixelPosition 做线性插值
/// 并在无法计算时返回 fallbackValue（通常是起点值）。
/// </summary>
private double SafePixelToValue(Axis axis, double pixel, double fallbackValue)
{
    // 1) 最优先：尝试用库自带的转换（有时会抛异常或返回非预期）
    try
    {
        // Falls back in two steps: a linear mapping between the view ends, then fallbackValue when
        // the view is unset or zero-width or the mapping throws.
        return axis.PixelPositionToValue(pixel);
    }
    catch
    {
        // 忽略，继续 fallback 计算
    }

    // 2) 获取当前视口范围（数值单位）并检查有效性
    double vmin = axis.ScaleView.ViewMinimum;
    double vmax = axis.ScaleView.ViewMaximum;
    if (double.IsNaN(vmin) || double.IsNaN(vmax) || Math.Abs(vmax - vmin) < 1e-12)
    {
        // 视口无效则直接返回 fallback（通常是 down 点的数值）
        return fallbackValue;
    }

    // 3) 用当前视口的数值端点对应像素位置，推算线性映射：
    //    p = pixelMin + t*(pixelMax - pixelMin)
    //    t = (pixel - pixelMin)/(pixelMax - pixelMin)
    try
    {
        double pixelMin = axis.ValueToPixelPosition(vmin);
        double pixelMax = axis.ValueToPixelPosition(vmax);

        // 防止除以 0
        if (Math.Abs(pixelMax - pixelMin) < 1e-6)
            return fallbackValue;

        // Works for axes whose pixels run either way. Example on Y: value 0 at pixel 400, 10 at
        // pixel 0; pixel 100 gives t = 0.75 and the value 7.5.
        double t = (pixel - pixelMin) / (pixelMax - pixelMin);
        return vmin + t * (vmax - vmin);
    }
    catch
    {
        return fallbackValue;
    }
}

        #endregion

        /// <summary>
        /// The group combo has AutoSize off in the designer, so the width set here lasts until the
        /// next resize.
        /// </summary>
        private void ChartView_Resize(object sender, EventArgs e)
        {
            _cboChartGroup.Width = GetRemainingWidth(_toolbar, _cboChartGroup, 30);
            EnforceZoomLimits(_chart.ChartAreas[0]);
            UpdateXAxisLabelFormatSmart();
            UpdateUIForData();
        }

/// <summary>
/// Gives the context-menu items radio-button behaviour: the clicked item ends checked and every
/// other menu item in the same menu is unchecked, so a second click on the checked item keeps it
/// checked. Separators are skipped by the type test.
/// </summary>
private void UpdateMenuCheckState(object sender, EventArgs e)
{
    var clicked = sender as ToolStripMenuItem;
    if (clicked == null) return;

    var parent = clicked.OwnerItem as ToolStripMenuItem;
    // The zoom and pan items sit directly on the context menu with no owner item, so the menu
    // itself is found through GetCurrentParent.
    var dropdown = (parent?.DropDown) ?? clicked.GetCurrentParent();
    if (dropdown == null) return;

    foreach (var item in dropdown.Items)
    {
        if (item is ToolStripMenuItem mi)
            mi.Checked = (mi == clicked);
    }
}

/// <summary>
/// Each menu handler updates the check marks first, then switches the mode; the mode decides which
/// mouse handlers act on the next drag or wheel event.
/// </summary>
private void _mnuZoom_Click(object sender, EventArgs e)
{
    UpdateMenuCheckState(sender, e);
    SetMode(InteractionMode.Zoom);

}

private void _mnuZoomX_Click(object sender, EventArgs e)
{
    UpdateMenuCheckState(sender, e);
    SetMode(InteractionMode.ZoomX);
}

private void _mnuZoomY_Click(object sender, EventArgs e)
{
    UpdateMenuCheckState(sender, e);
    SetMode(InteractionMode.ZoomY);
}

private void _mnuPan_Click(object sender, EventArgs e)
{
    UpdateMenuCheckState(sender, e);
    SetMode(InteractionMode.PanXY);

}

private void _mnuPanX_Click(object sender, EventArgs e)
{
    UpdateMenuCheckState(sender, e);
    SetMode(InteractionMode.PanX);
}

private void _mnuPanY_Click(object sender, EventArgs e)
{
    UpdateMenuCheckState(sender, e);
    SetMode(InteractionMode.PanY);
}


// ===== 模式：严格区分 缩放 vs 平移 =====
private enum InteractionMode
{
    /// <summary>
    /// Zoom modes use cursor selection and the wheel; pan modes use the left-button drag handlers,
    /// and the X or Y variants limit either one to a single axis.
    /// </summary>
    Zoom,
    ZoomX,
    ZoomY,
    PanXY,
    PanX,
    PanY,
}
/// <summary>
/// Starts as Zoom, matching the menu item the designer checks.
/// </summary>
private InteractionMode _mode = InteractionMode.Zoom;

/// <summary>
/// Setting the mode that is already active does nothing.
/// </summary>
private void SetMode(InteractionMode mode)
{
    if (_mode == mode) return;
    _mode = mode;
    ApplyMode(mode);
}

/// <summary>
/// Enables the chart's own selection cursors only on the axes the zoom mode covers, sets a cross or
/// hand mouse cursor, and hides the cursor lines until a zoom drag starts. Pan modes turn on the
/// axis scrollbars and set up a view so the first drag has a window to move.
/// </summary>
private void ApplyMode(InteractionMode mode)
{
    if (_chart.ChartAreas.Count == 0) return;
    foreach (ChartArea a in _chart.ChartAreas)
    {
        bool isZoomMode = (mode == InteractionMode.Zoom || mode == InteractionMode.ZoomX || mode == InteractionMode.ZoomY);
        a.CursorX.IsUserEnabled = (mode == InteractionMode.Zoom || mode == InteractionMode.ZoomX);
        a.CursorY.IsUserEnabled = (mode == InteractionMode.Zoom || mode == InteractionMode.ZoomY);
        a.CursorX.IsUserSelectionEnabled = (mode == InteractionMode.Zoom || mode == InteractionMode.ZoomX);
        a.CursorY.IsUserSelectionEnabled = (mode == InteractionMode.Zoom || mode == InteractionMode.ZoomY);
        _chart.Cursor = isZoomMode ? Cursors.Cross : Cursors.Hand;

        a.CursorX.LineColor = Color.Transparent;
        a.CursorY.LineColor = Color.Transparent;

        if (!isZoomMode)
        {
            if (HasAnyData())
            {
                EnsureViewWindow(a);
            }
            a.AxisX.ScrollBar.Enabled = true;
            a.AxisY.ScrollBar.Enabled = true;
        }
    }
}
/// <summary>
/// Gives an unset view on each axis a window equal to the axis bounds, when those bounds are set
/// and ordered; if the X view cannot be set up, Y is left alone too.
/// </summary>
private void EnsureViewWindow(ChartArea area)
{
    if (!HasAnyData()) return;
    var ax = area.AxisX;
    var ay = area.AxisY;

    if (ax.ScaleView.Size <= 0 || double.IsNaN(ax.ScaleView.ViewMinimum) || double.IsNaN(ax.ScaleView.ViewMaximum))
    {
        if (!double.IsNaN(ax.Minimum) && !double.IsNaN(ax.Maximum) && ax.Maximum > ax.Minimum)
            ax.ScaleView.Zoom(ax.Minimum, ax.Maximum);
        else return;
    }

    if (ay.ScaleView.Size <= 0 || double.IsNaN(ay.ScaleView.ViewMinimum) || double.IsNaN(ay.ScaleView.ViewMaximum))
    {
        if (!double.IsNaN(ay.Minimum) && !double.IsNaN(ay.Maximum) && ay.Maximum > ay.Minimum)
            ay.ScaleView.Zoom(ay.Minimum, ay.Maximum);
    }
}

/// <summary>
/// 通过一次 HitTest 找“坐标点所在的那个 ChartArea”。
/// 如果只有一个区域也没关系，保留兼容。
/// </summary>
private ChartArea GetAreaAt(Point pt)
{
    // Takes the area under the point and falls back to the first area, or null when there are
    // none.
    var ht = _chart.HitTest(pt.X, pt.Y);
    if (ht?.ChartArea != null) return ht.ChartArea;

    // 兜底：当有区域时返回第一个，否则返回 null
    return _chart.ChartAreas.Count > 0 ? _chart.ChartAreas[0] : null;
}


//保存进入拖动时的基准（屏幕坐标 & 视图窗口）

/// <summary>
/// 按下鼠标准备拖动：记录起点和当前视图窗口
/// </summary>
private void Chart_MouseDown_Pan(object sender, MouseEventArgs e)
{
    // Starts a drag only in a pan mode, with data, not recording, and with the left button. The
    // view window is stored at this moment and mouse capture keeps move and up events coming even
    // when the cursor leaves the chart.
    if (_isRecording) return;
    if (!HasAnyData())
        return;

    if (_mode == InteractionMode.Zoom || _mode == InteractionMode.ZoomX || _mode == InteractionMode.ZoomY)
        return;

    if (e.Button != MouseButtons.Left) return;

    var area = GetAreaAt(e.Location);
    if (area == null) return;

    EnsureViewWindow(area);

    _isPanning = true;
    _downPoint = e.Location;

    _xViewMinAtDown = area.AxisX.ScaleView.ViewMinimum;
    _yViewMinAtDown = area.AxisY.ScaleView.ViewMinimum;
    _xViewSize = area.AxisX.ScaleView.ViewMaximum - area.AxisX.ScaleView.ViewMinimum;
    _yViewSize = area.AxisY.ScaleView.ViewMaximum - area.AxisY.ScaleView.ViewMinimum;

    _chart.Capture = true;
}

/// <summary>
/// 拖动过程中，根据鼠标移动的像素差计算数值差，并重新设置可视窗口（X 和 Y）
/// </summary>
private void Chart_MouseMove_Pan(object sender, MouseEventArgs e)
{
    // Turns the pixel distance since mouse-down into a value distance and moves the stored window
    // by it, so the content follows the mouse. Because the view size stays fixed during the drag,
    // both points convert at the same scale after earlier moves. Example: view 0..100, dragging
    // right by 20 units' worth gives -20..80.
    if (_isRecording) return;
    if (!HasAnyData())
        return;

    if (_mode == InteractionMode.Zoom || _mode == InteractionMode.ZoomX || _mode == InteractionMode.ZoomY)
        return;

    if (!_isPanning) return;

    // The area is looked up at the press point, so the whole drag works on the area where it
    // started.
    var area = GetAreaAt(_downPoint) ?? (_chart.ChartAreas.Count > 0 ? _chart.ChartAreas[0] : null);
    if (area == null) return;

    // 1) 像素转换：使用更稳健的转换方法（见 SafePixelToValue）
    double vminDown = SafePixelToValue(area.AxisX, _downPoint.X, _xViewMinAtDown);
    double vminNow  = SafePixelToValue(area.AxisX, e.Location.X, _xViewMinAtDown);
    double dx = vminDown - vminNow;

    double vminDownY = SafePixelToValue(area.AxisY, _downPoint.Y, _yViewMinAtDown);
    double vminNowY  = SafePixelToValue(area.AxisY, e.Location.Y, _yViewMinAtDown);
    double dy = vminDownY - vminNowY;

    var xAxis = area.AxisX;
    var yAxis = area.AxisY;

    double newXMin = _xViewMinAtDown + (_mode==InteractionMode.PanY ? 0:dx);
    // PanX leaves Y where it was and PanY leaves X, so single-axis pans move only one view.
    double newYMin = _yViewMinAtDown + (_mode==InteractionMode.PanX? 0:dy);

    // 2) 如果存在真实边界（设计器中设置的 Axis.Minimum / Axis.Maximum），强制裁剪
    double xMin = xAxis.Minimum;
    // Subtracting the view size keeps the whole window, not just its left edge, within
    // Axis.Minimum..Maximum.
    double xMax = xAxis.Maximum - _xViewSize;
    double yMin = yAxis.Minimum;
    double yMax = yAxis.Maximum - _yViewSize;

    if (!double.IsNaN(xMin) && !double.IsNaN(xMax))
        newXMin = Math.Max(xMin, Math.Min(xMax, newXMin));

    if (!double.IsNaN(yMin) && !double.IsNaN(yMax))
        newYMin = Math.Max(yMin, Math.Min(yMax, newYMin));

    // 3) 设置 ScaleView
    try
    {
        if(_mode!=InteractionMode.PanY)
            xAxis.ScaleView.Zoom(newXMin, newXMin + _xViewSize);
        if(_mode!=InteractionMode.PanX)
            yAxis.ScaleView.Zoom(newYMin, newYMin + _yViewSize);
    }
    catch
    {
        // 若某轴变化导致另一轴为空，这里简单容错保护
    }
}


/// <summary>
/// 松开鼠标，确认/清理拖动状态
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void Chart_MouseUp_Pan(object sender, MouseEventArgs e)
{
    // Ends the drag and releases capture, then applies the span limits once rather than on every
    // move.
    if (_isRecording) return;
    if (!HasAnyData())
        return;

    if (_mode == InteractionMode.Zoom || _mode == InteractionMode.ZoomX || _mode == InteractionMode.ZoomY)
        return;

    if (e.Button != MouseButtons.Left) return;
    _isPanning = false;
    _chart.Capture = false;
    EnforceZoomLimits(_chart.ChartAreas[0]);   // 选完再生效
    UpdateXAxisLabelFormatSmart();
    UpdateUIForData();

}
// 缩放窗口 默认绿色十字坐标
private static readonly Color ZoomCrosshairColor = Color.LimeGreen;

/// <summary>
/// In a zoom mode, shows green cursor lines on the axes being zoomed while the user drags out a
/// selection.
/// </summary>
private void Chart_MouseDown_ZoomLine(object sender, MouseEventArgs e)
{
    if (_isRecording) return;
    if (!HasAnyData()) return;
    if (_mode != InteractionMode.Zoom && _mode != InteractionMode.ZoomX && _mode != InteractionMode.ZoomY) return;

    var area = GetAreaAt(e.Location);
    if (area == null) return;

    if (_mode == InteractionMode.Zoom || _mode == InteractionMode.ZoomX)
        area.CursorX.LineColor = ZoomCrosshairColor;   // 显示绿色竖线
    if (_mode == InteractionMode.Zoom || _mode == InteractionMode.ZoomY)
        area.CursorY.LineColor = ZoomCrosshairColor;   // 显示绿色横线
}

/// <summary>
/// Has no mode or recording check, so every mouse-up hides both cursor lines, including after a
/// pan.
/// </summary>
private void Chart_MouseUp_ZoomLine(object sender, MouseEventArgs e)
{
    var area = GetAreaAt(e.Location) ?? (_chart.ChartAreas.Count > 0 ? _chart.ChartAreas[0] : null);
    if (area == null) return;
    area.CursorX.LineColor = Color.Transparent;
    area.CursorY.LineColor = Color.Transparent;
}
    }
}
