/*
 * Holds the plugin's serial settings, which are shown in a property grid with localized category,
 * name and description keys and are marked serializable. Defaults for baud rate, parity, data
 * bits, stop bits, panel shortcut and device search timeout come from field initializers that
 * match their DefaultValue attributes. This lets the grid and XML serialization recognize
 * untouched values as defaults. The search timeout setter clamps its input, while the other
 * setters store values unchanged.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using JaltaVik.SerialManager.Resources;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

namespace JaltaVik.SerialManager
{
	[Serializable()]
	public class Settings
	{

		private int _defaultBaudRate = 115200;
		[DefaultValue(115200)]
		[LocalizedCategory("Category.Serial")]
		[LocalizedDisplayName("Disp.DefautBaudRate")]
		[LocalizedDescription("Desc.DefautBaudRate")]
		public int DefaultBaudRate
		{
			get { return _defaultBaudRate; }
			set { _defaultBaudRate = value; }
		}

		/// <summary>
		/// Left without an initializer, so it starts at Parity.None, the enum's zero value, which
		/// matches its DefaultValue.
		/// </summary>
		private Parity _defaultParity;
		[DefaultValue(Parity.None)]
		[LocalizedCategory("Category.Serial")]
		[LocalizedDisplayName("Disp.DefaultParity")]
		[LocalizedDescription("Desc.DefaultParity")]
		public Parity DefaultParity
		{
			get { return _defaultParity; }
			set { _defaultParity = value; }
		}

		private int _defaultDataBits = 8;
		[DefaultValue(8)]
		[LocalizedCategory("Category.Serial")]
		[LocalizedDisplayName("Disp.DefaultDataBits")]
		[LocalizedDescription("Desc.DefaultDataBits")]
		public int DefaultDataBits
		{
			get { return _defaultDataBits; }
			set { _defaultDataBits = value; }
		}

		private StopBits _defaultStopBits = StopBits.One;
		[DefaultValue(StopBits.One)]
		[LocalizedCategory("Category.Serial")]
		[LocalizedDisplayName("Disp.DefaultStopBits")]
		[LocalizedDescription("Desc.DefaultStopBits")]
		public StopBits DefaultStopBits
		{
			get { return _defaultStopBits; }
			set { _defaultStopBits = value; }
		}

		/// <summary>
		/// The combined flag value is Ctrl+Alt+S, and the attribute repeats the same expression so
		/// the initial value counts as the default.
		/// </summary>
		private Keys _panelShortcut = Keys.Control | Keys.Alt | Keys.S;
		[DefaultValue(Keys.Control | Keys.Alt | Keys.S)]
		[LocalizedDisplayName("Disp.PanelShortcut")]
		[LocalizedDescription("Desc.PanelShortcut")]
		public Keys PanelShortcut
		{
			get { return _panelShortcut; }
			set { _panelShortcut = value; }
		}

		private int _searchDeviceTimeout = 5;
		[DefaultValue(5)]
		[LocalizedDisplayName("Disp.SearchDeviceTimeout")]
		[LocalizedDescription("Desc.SearchDeviceTimeout")]
		public int SearchDeviceTimeout
		{
			get { return _searchDeviceTimeout; }
			set
			{
				// Clamps into 1..30, so 0 or -5 becomes 1, 45 becomes 30, and 12 is kept.
				if (value < 1)
					_searchDeviceTimeout = 1;
				else if (value > 30)
					_searchDeviceTimeout = 30;
				else
					_searchDeviceTimeout = value;
			}
		}

		/// <summary>
		/// Has neither a DefaultValue nor an initializer, so it starts null. The grid shows and
		/// edits it through the given converter and modal collection editor.
		/// </summary>
		[LocalizedDisplayName("Disp.AutoStart")]
		[LocalizedDescription("Desc.AutoStart")]
		[TypeConverter(typeof(ClientParametersConverter))]
		[Editor(typeof(ClientParametersCollectionModalEditor), typeof(UITypeEditor))]
		public ClientParameters[] ClientParameters { get; set; }

		[DefaultValue(false)]
		[LocalizedDisplayName("Disp.IsPortListIndicated")]
		[LocalizedDescription("Desc.IsPortListIndicated")]
		public bool IsPortListIndicated { get; set; }

		/// <summary>
		/// Starts null, which matches its DefaultValue.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedDisplayName("Disp.PortList")]
		[LocalizedDescription("Desc.PortList")]
		public String[] PortList { get; set; }

		[DefaultValue(false)]
		[LocalizedDisplayName("Disp.IsNamedPipeOn")]
		[LocalizedDescription("Desc.IsNamedPipeOn")]
		public Boolean IsNamedPipeOn { get; set; }
	}
}
