using System;
using System.ComponentModel;
using JaltaVik.FirmwareOTA.Resources;

namespace JaltaVik.FirmwareOTA
{
    /// <summary>
    /// Settings of the firmware update, saved by the host in Settings.fsdb and edited in its
    /// property grid. The window writes VerificationCode and UserName on login and clears them on
    /// logout.
    /// </summary>
    [Serializable]
    public class Settings
    {
        /// <summary>
        /// The firmware web service; "/wp-json/sfota/v1" is added to it.
        /// </summary>
        [LocalizedDisplayName("Disp.BaseUrl")]
        [LocalizedDescription("Desc.BaseUrl")]
        [DefaultValue("http://127.0.0.1:8090")]
        public string BaseUrl { get; set; } = "http://127.0.0.1:8090";

        [LocalizedDisplayName("Disp.VerificationCode")]
        [LocalizedDescription("Desc.VerificationCode")]
        [DefaultValue(null)]
        public string VerificationCode { get; set; }

        [LocalizedDisplayName("Disp.UserName")]
        [LocalizedDescription("Desc.UserName")]
        [DefaultValue(null)]
        public string UserName { get; set; }

        /// <summary>
        /// The scan pings IDs 0 to ScanIdMax (the window keeps it within 0 to 254).
        /// </summary>
        [LocalizedDisplayName("Disp.ScanIdMax")]
        [LocalizedDescription("Desc.ScanIdMax")]
        [DefaultValue(10)]
        public int ScanIdMax { get; set; } = 10;
    }
}
