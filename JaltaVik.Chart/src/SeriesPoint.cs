namespace Jaltavik.Chart
{
    /// <summary>
    /// 单个点数据 (状态量名称, X, Y)
    /// </summary>
    public class SeriesPoint
    {
        public string Name { get; private set; }
        /// <summary>
        /// Values are set only in the constructor, so a point does not change after it is made.
        /// </summary>
        public double X { get; private set; }
        public double Y { get; private set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SeriesPoint(string name, double x, double y)
        {
            this.Name = name;
            this.X = x;
            this.Y = y;
        }
    }
}
