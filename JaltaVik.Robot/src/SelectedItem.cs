namespace JaltaVik.Robot
{
    /// <summary>
    /// 已经被选中的宏命令或者遥控板图层
    /// </summary>
    /// <typeparam name="TItemType"></typeparam>
    public class SelectedItem<TItemType>
    {
        /// <summary>
        /// 端口的名称
        /// </summary>
        public string PortName { get; protected set; }
        /// <summary>
        /// 被选中的宏
        /// </summary>
        public TItemType[] Items { get; protected set; }
        /// <summary>
        /// 创建动作列表或者遥控板图层
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="items"></param>
        public SelectedItem(string portName, TItemType[] items)
        {
            // Port name for the selected items; it is stored without checks.
            this.PortName = portName;
            // The array is kept by reference, so later changes to it are visible through Items.
            this.Items = items;
        }
    }
}
