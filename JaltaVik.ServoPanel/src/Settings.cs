/*
 * Serializable settings holding a scan ID limit and a fine-angle flag, each tagged with a default
 * value and localized display text.
 */
using JaltaVik.ServoPanel.Resources;
namespace JaltaVik.ServoPanel
{
    [System.Serializable]
    public class Settings
    {
        int _scanIDMax = 254;
        [System.ComponentModel.DefaultValue(254)]
        [LocalizedDisplayName("Disp.ScanIDMax")]
        [LocalizedDescription("Desc.ScanIDMax")]
        public int ScanIDMax {
            get => _scanIDMax;
            // Out-of-range values are silently ignored: setting 300 or -1 keeps the previous
            // value, so the limit always stays within 0 to 254.
            set { if (value >= 0 && value <= 254) _scanIDMax = value; } 
        }


        [System.ComponentModel.DefaultValue(false)]
        [LocalizedDisplayName("Disp.EnableFineAngleAdjustment")]
        [LocalizedDescription("Desc.EnableFineAngleAdjustment")]
        public bool EnableFineAngleAdjustment { get; set; } = false;

 
    }
}
