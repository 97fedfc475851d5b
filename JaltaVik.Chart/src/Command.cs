/*
 * Plain data classes used as payloads of chart command events. ChartCommandHeader names a device
 * by name and port. ChartEvent holds the action strings. ChartGroupData describes a chart group
 * with its series and devices. ChartStartUpData reports which group and port a graph run uses. The
 * last two get Interval from ChartParameter.
 */
using System;
using System.Collections.Generic;
using JaltaVik.Chart.Resources;
using System.Drawing;

namespace Jaltavik.Chart
{
    public class ChartCommandHeader
    {
        public String Name { get; protected set; }
        public String PortName { get; protected set; }

        /// <summary>
        /// Leaves Name and PortName null. Their setters are protected, so outside code can only
        /// fill them through the two-argument constructor.
        /// </summary>
        public ChartCommandHeader()
        {
        }

        public ChartCommandHeader(string name, string portName)
        {
            Name = name;
            PortName = portName;
        }
    }

    public class ChartEvent
    {
        /// <summary>
        /// PluginMain's HandleEvent switch matches these values exactly. Changing a string stops
        /// that action from being routed.
        /// </summary>
        public const String Register = "ChartEvent.Register";
        public const String DeviceReady = "ChartEvent.DeviceReady";
        public const String DeviceClosed = "ChartEvent.DeviceClosed";
        public const String Start = "ChartEvent.Start";
        public const String Stop = "ChartEvent.Stop";
        public const String SinglePoint = "ChartEvent.SinglePoint";
    }

    public class ChartParameter
    {
        /// <summary>
        /// PluginMain fills this from the view's PointInterval when a graph starts. Stop payloads
        /// leave it at 0.
        /// </summary>
        public Int32 Interval { get; set; }
    }

    public class ChartGroupData : ChartParameter
    {
        /// <summary>
        /// The unique id of the chart data
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// The text which will be displayed in the combobox
        /// </summary>
        public String Caption { get; set; }
        public IList<ChartSeries> Series { get; set; }
        public IList<String> Devices { get; set; }
    }

    public class ChartSeries
    {
        public String Name { get; set; }
        public String Caption { get; set; }
        public String Unit { get; set; }
        /// <summary>
        /// A new series starts visible and with Color.Empty until a caller sets otherwise.
        /// </summary>
        public Boolean Visible { get; set; } = true;
        public Color Color { get; set; } = Color.Empty;
    }

    public class ChartStartUpData:ChartParameter
    {
        /// <summary>
        /// Name of chart group
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// Port
        /// </summary>
        public String PortName { get; set; }
    }
}
