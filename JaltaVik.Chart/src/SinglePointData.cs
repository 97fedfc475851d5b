namespace Jaltavik.Chart
{
    /// <summary>
    /// Pairs one point with the name of the chart it belongs to.
    /// </summary>
    public class SinglePointData
    {
        /// <summary>
        /// 状态量名称
        /// </summary>
        public string ChartName { get; set; }

        /// <summary>
        /// 状态量数据
        /// </summary>
        public SeriesPoint Point { get; set; }
    }
}
