// Stands in for the servos' bootloader on the wire: answers the firmware update packets of the
// OTA plug-in (JaltaVik.FirmwareOTA.Protocol) for a simulated servo. In application mode the
// firmware info reads "CODE"; ResetSoftware starts the bootloader ("BOOT"), which writes each
// SendBinaryImage block into its flash and answers Result 1. When the last block of the
// application area is written the servo runs the new image: its version is the word the image
// holds at 0x1004.
//   ServoSimulator.exe [--model HEX] [--version HEX] ...   model and version of every servo
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using BrightJade;
using JaltaVik.FirmwareOTA.Protocol;

namespace ServoSimulator
{
    public static class Bootloader
    {
        private const int FlashBase = 0x08000000;
        /// <summary>The application area this (non-EEPROM) bootloader writes.</summary>
        private const int AppStart = 0x08001000, AppEnd = 0x08007800;
        private const int VersionOffset = 0x1004;

        private class State
        {
            public bool IsBoot;
            public readonly byte[] Flash = new byte[AppEnd - FlashBase];
        }

        private static readonly ConditionalWeakTable<SimServo, State> _states = new ConditionalWeakTable<SimServo, State>();
        private static ushort? _model, _version;

        /// <summary>Takes --model HEX or --version HEX at args[i]; false for any other argument.</summary>
        public static bool TakeArg(string[] args, ref int i)
        {
            if ((args[i] != "--model" && args[i] != "--version") || i + 1 >= args.Length)
            {
                return false;
            }
            ushort value = ushort.Parse(args[i + 1].Replace("0x", ""), NumberStyles.HexNumber);
            if (args[i] == "--model") _model = value; else _version = value;
            i++;
            return true;
        }

        /// <summary>Gives the bus's servos the model and version from the arguments.</summary>
        public static void Apply(ServoBus bus)
        {
            foreach (SimServo servo in bus.Servos.Values)
            {
                servo.Model = _model ?? servo.Model;
                servo.Version = _version ?? servo.Version;
            }
        }

        /// <summary>The reply to a firmware update request (servo header 0x4C12), or null.</summary>
        public static object Handle(SimServo servo, byte[] frame)
        {
            State state = _states.GetOrCreateValue(servo);
            byte id = servo.User.ID;
            ByteBuffer buffer = new ByteBuffer(frame, true);
            switch ((AddressOTA)frame[2])
            {
                case AddressOTA.GetFirmwareInfo:
                    string info = (state.IsBoot ? "BOOT" : "CODE") + servo.Version.ToString("X4");
                    return new GetFirmwareInfoResponse { ID = id, Data = Encoding.ASCII.GetBytes(info) };

                case AddressOTA.ResetSoftware:
                    state.IsBoot = true;
                    return null;

                case AddressOTA.SendBinaryImage:
                    {
                        SendBinaryImageRequest r = PacketConverterEx.GetObject<SendBinaryImageRequest>(buffer, false);
                        int address = FlashBase | r.FlashAddress[0] | r.FlashAddress[1] << 8 | r.FlashAddress[2] << 16;
                        int length = r.ImageData.Length;
                        if (!state.IsBoot || address < AppStart || address + length > AppEnd)
                        {
                            return new SendBinaryImageResponse { ID = id, Result = 0 };
                        }
                        Buffer.BlockCopy(r.ImageData, 0, state.Flash, address - FlashBase, length);
                        if (address + length == AppEnd)
                        {
                            state.IsBoot = false;
                            servo.Version = BitConverter.ToUInt16(state.Flash, VersionOffset);
                        }
                        return new SendBinaryImageResponse { ID = id, Result = 1 };
                    }
            }
            return null;
        }
    }
}
