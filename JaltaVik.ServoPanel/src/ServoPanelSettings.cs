/*
 * Holds serializable servo panel settings whose properties carry localized display names and
 * descriptions, and a localizing type converter for the enum settings. The two numeric settings
 * guard their setters differently: the scan ID limit ignores out-of-range input, while the monitor
 * interval clamps it into range.
 */
using System;
using System.ComponentModel;
using BrightJade;
using JaltaVik.ServoPanel.Resources;
using JaltaVik.Servo;

namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// 舵机面板插件软件设置
    /// </summary>
    [Serializable]
    public class Settings
    {
        /// <summary>
        /// The initializer supplies the real starting value, while the DefaultValue attribute of
        /// 254 only describes it, so the two must stay equal.
        /// </summary>
        private int _scanIDMax = 254;

        /// <summary>
        /// 最大的扫描ID(1~254)
        /// </summary>
        [DefaultValue(254)]
        [LocalizedDisplayName("Disp.ScanIDMax")]
        [LocalizedDescription("Desc.ScanIDMax")]
        public int ScanIDMax
        {
            get { return _scanIDMax; }
            set
            {
                // Values outside 0 to 254 are dropped silently and the previous value is kept, so
                // setting 300 leaves 254 in place, while 0 is accepted.
                if (value >= 0 && value <= 254)
                {
                    _scanIDMax = value;
                }
            }
        }

        /// <summary>
        /// 启用微调
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDisplayName("Disp.EnableFineAngleAdjustment")]
        [LocalizedDescription("Desc.EnableFineAngleAdjustment")]
        public bool EnableFineAngleAdjustment { get; set; }



        /// <summary>
        /// 默认的传输协议.
        /// </summary>
        [DefaultValue(ProtocolType.UART)]
        [LocalizedDisplayName("Disp.DefaultProtocolType")]
        [LocalizedDescription("Desc.DefaultProtocolType")]
        [TypeConverter(typeof(EnumLocalizationTypeConverter))]
        public ProtocolType DefaultProtocolType { get; set; }


        /// <summary>
        /// 默认的波特率.
        /// </summary>
        [DefaultValue(AdapterRate.BAUD_2M)]
        [LocalizedDisplayName("Disp.DefaultAdapterRate")]
        [LocalizedDescription("Desc.DefaultAdapterRate")]
        [TypeConverter(typeof(EnumLocalizationTypeConverter))]
        public AdapterRate DefaultAdapterRate { get; set; } = AdapterRate.BAUD_2M;

        /// <summary>
        /// UART 批量读取时的时间间隔.
        /// </summary>
        [DefaultValue(40)]
        [LocalizedDisplayName("Disp.DefaultMonitorInterval")]
        [LocalizedDescription("Desc.DefaultMonitorInterval")]
        public int DefaultMonitorInterval { 
            get => _defaultMonitorInterval;
            set 
            {
                // Out-of-range input is clamped to 10..100 rather than rejected: 5 becomes 10, 150
                // becomes 100, and 40 is kept as is.
                if (value < 10)
                {
                    _defaultMonitorInterval = 10;
                   
                } else if(value > 100)
                {
                    _defaultMonitorInterval = 100;

                } else
                {
                    _defaultMonitorInterval = value;
                }
            }
        }

        /// <summary>
        /// This starting value of 40 must match the DefaultValue attribute, which does not assign
        /// anything by itself.
        /// </summary>
        private int _defaultMonitorInterval = 40;
    }
}
