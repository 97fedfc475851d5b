/*
 * Defines the contract for a serial client object. It raises events to ask for a port to be
 * opened, opened at a baud rate, closed or force-closed, and to report sent data. It receives port
 * state changes and received or transmitted byte arrays through its methods. Alongside it sit an
 * encoding choice enum and a set of string event names grouped by purpose.
 */
using System;

namespace JaltaVik.SerialManager
{

	public interface ISerialClient
	{
		event EventHandler<SerialClientEventArgs> DataSent;
		event EventHandler<SerialPortEventArgs> OpenPortRequested;
		event EventHandler<SerialPortEventArgs> OpenPortWithBaudRequested;
		event EventHandler<SerialPortEventArgs> ClosePortRequested;
		event EventHandler<SerialPortEventArgs> ForcedClosePortRequested;
		string ID { get; }
		string PortName { get; set; }
		int Baud { get; set; }
		bool IsNullDevice { get; }

		void PortOpen();
		void PortClose();
		void PortError();
		void ProcessRx(byte[] data);
		void ProcessTx(byte[] data);
	}
    
	/// <summary>
	/// Members take the default numbering, so ANSI is 0 and UTF32 is 5, and reordering them would
	/// shift the numeric value of each later member.
	/// </summary>
	public enum EnumEncoding { ANSI, ASCII, Unicode, UTF7, UTF8, UTF32 }

	/// <summary>
	/// Each value is the constant's own name prefixed with "SerialEvent.", so all values in this
	/// class are distinct strings.
	/// </summary>
	public static class SerialEvent
	{
		public const string Open = "SerialEvent.Open";
		public const string Close = "SerialEvent.Close";
		public const string Error = "SerialEvent.Error";

		public const string OpenRequest = "SerialEvent.OpenRequest";
		public const string OpenWithBaudRequest = "SerialEvent.OpenWithBaudRequest";
		public const string CloseRequest = "SerialEvent.CloseRequest";
		public const string ForcedCloseRequest = "SerialEvent.ForcedCloseRequest";
		public const string Tx = "SerialEvent.Tx";
		public const string Rx = "SerialEvent.Rx";
		public const string ClientInvoke = "SerialEvent.ClientInvoke";
		public const string Register = "SerialEvent.Register";

		public const string DeviceList = "SerialEvent.DeviceList";
		public const string DeviceListRequest = "SerialEvent.DeviceListRequest";
		public const string DevicesRefreshed = "SerialEvent.DevicesRefreshed";


		public const string ProtocolRegister = "SerialEvent.ProtocolRegister";
		public const string ProtocolContentDump = "SerialEvent.ProtocolContentDump";
		public const string ProtocolContentDumpResponse = "SerialEvent.ProtocolContentDumpResponse";
		public const string ProtocolSerialization = "SerialEvent.ProtocolSerialization";
		public const string ProtocolSerializationResponse = "SerialEvent.ProtocolSerializationResponse";
	}
}
