/*
 * These tests drive the servo library directly, without a host. Frame builds reply byte arrays the
 * way requests are framed, and the decoder is fed them whole, split across two calls, or behind a
 * stray byte and an unknown frame. Other tests check the UART-to-CAN address tables, CAN frame
 * layout, ServoDataModel's keyed collection, a parameter project's save-and-load round trip and
 * the temperature conversion.
 */
using System;
using System.IO;
using System.Linq;
using BrightJade;
using JaltaVik.Servo;
using JaltaVik.Servo.Protocol;
using JaltaVik.Servo.Protocol.Can;
using Xunit;
using static JaltaVik.Tests.Ui;

namespace JaltaVik.Tests
{
    /// <summary>JaltaVik.Servo: servo packets, decoder, address maps, data models.</summary>
    public class ServoLibraryTests
    {
        /// <summary>
        /// Frames a reply as DataTransmitter frames a request: GetBytes, length byte = total - 5,
        /// checksum into the last byte.
        /// </summary>
        private static byte[] Frame(object packet)
        {
            // Serializes the packet with the false option; the header and checksum bytes are then
            // set below.
            byte[] bytes = PacketConverterEx.GetBytes(packet, false);
            // For a 6-byte ping reply the length byte is 6 - 5 = 1, the fourth byte of the
            // expected dump.
            bytes[3] = (byte)(bytes.Length - 5);
            // Done after the length byte is written, so the checksum is computed over the final
            // header.
            bytes.AppendCheckSum();
            return bytes;
        }

        [Fact]
        public void Decoder_DumpsPacketsAcrossContinuedCalls()
        {
            byte[] ping = Frame(new PingResponse { ID = 1 });
            byte[] read = Frame(new ReadDataResponse { ID = 1, DataID = DataConst.Version, Data = new byte[] { 0x13, 0x02 } });
            byte[] angle = Frame(new ReadAngleResponse { ID = 1, Angle = 900 });
            byte[] stream = ping.Concat(read).Concat(angle).ToArray();
            // The cut falls three bytes into the angle frame, so the first call ends mid-frame.
            int cut = ping.Length + read.Length + 3;

            Decoder decoder = new Decoder();
            // Cleared so no bytes from earlier use sit in front of the stream; the decoder keeps a
            // partial frame between calls.
            decoder.ClearBuffer();
            string first = decoder.DumpFromData(stream.Take(cut).ToArray(), true);
            string second = decoder.DumpFromData(stream.Skip(cut).ToArray(), true);

            string[] lines = first.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Only the two complete frames are dumped; the partial angle frame waits for the
            // second call.
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("[main] PingResponse <05 1C 01 01 01 24>", lines[0]);
            Assert.Contains("ReadDataResponse", lines[1]);
            Assert.Contains("Data=[13 02]", lines[1]);
            Assert.Contains("ReadAngleResponse", second);
            Assert.Contains("Angle=900", second);
            // Bytes already decoded are not decoded again when the rest arrives.
            Assert.DoesNotContain("Ping", second);
        }

        [Fact]
        public void Decoder_SkipsWholeFrameOfUnknownNumber()
        {
            // An unknown number whose body looks like the start of another frame: only the frame
            // after it is decoded.
            byte[] unknown = Hex("05 1C 30 03 05 1C 01 00");
            // The unknown frame gets a valid checksum, so it is skipped as a frame of unknown
            // number, not for a bad checksum.
            unknown.AppendCheckSum();
            // A stray byte comes first, then the unknown frame, then a real ping reply.
            byte[] stream = Hex("FF").Concat(unknown).Concat(Frame(new PingResponse { ID = 9 })).ToArray();

            // The third argument becomes the line prefix, shown as "[servo]", where the default is
            // "[main]".
            string dump = new Decoder().DumpFromData(stream, false, "servo");

            string[] lines = dump.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Neither the stray byte nor anything inside the unknown frame produces a line.
            Assert.Single(lines);
            Assert.StartsWith("[servo] PingResponse", lines[0]);
            Assert.Contains("ID=9", lines[0]);
        }

        [Fact]
        public void AddressTables_MapUartAndCanAddresses()
        {
            // Map is indexed by UART address and holds the matching CAN address.
            Assert.Equal(CanBusAddressMap.ServoId, AddressTable.Map[UartAddressMap.ServoId].Address);
            Assert.Equal(CanBusAddressMap.StallPowerLimit, AddressTable.Map[UartAddressMap.StallPowerLimit].Address);

            AddressEntry entry;
            // The reverse lookup, CAN to UART, also returns the register's data type.
            Assert.True(AddressTable.MappingUartAddressFor(CanBusAddressMap.ControlResponse, out entry));
            Assert.Equal(UartAddressMap.ControlResponse, entry.Address);
            Assert.Equal(AddressDataType.Byte, entry.DataType);
            // The serial number is a 4-byte register at 3, so 4 belongs to it too.
            Assert.True(AddressTable.MappingUartAddressFor(CanBusAddressMap.ServoSerial_H, out entry));
            Assert.Equal(UartAddressMap.ServoSerial_L, entry.Address);
            // An address with no mapping returns false and sets entry to null.
            Assert.False(AddressTable.MappingUartAddressFor(CanBusAddressMap.Reserved, out entry));
            Assert.Null(entry);

            // ProtectedAddressTable has its own mapping, read through the same lookup.
            Assert.True(ProtectedAddressTable.MappingUartAddressFor(208, out entry));
            Assert.Equal(10, entry.Address);
        }

        [Fact]
        public void CanFrames_HaveFormatByteIdAndEnd()
        {
            // CAN frames are compared to exact bytes, including the ID and end bytes.
            Assert.Equal(Hex("AA C3 21 03 01 10 72 55"),
                PacketConverterEx.GetBytes(new ReadSingleRegisterRequest { ID = 1, Address = 0x10 }, false));
            // A fixed Count pads the value to two bytes.
            Assert.Equal(Hex("AA C5 21 03 01 20 2C 00 77 55"),
                PacketConverterEx.GetBytes(new WriteSingleRegisterRequest { ID = 1, Address = 0x20, Value = new byte[] { 0x2C } }, false));

            UsbCanAConfigPacket config = new UsbCanAConfigPacket();
            // The checksum is computed before serializing so the last byte holds it.
            config.DoChecksum();
            byte[] bytes = PacketConverterEx.GetBytes(config, false);
            Assert.Equal(20, bytes.Length);
            // The last byte is the sum of bytes 2 to 18 (17 bytes), truncated to a byte, so only
            // the low 8 bits count.
            Assert.Equal((byte)bytes.Skip(2).Take(17).Sum(b => b), bytes[19]);
        }

        [Fact]
        public void ServoDataModel_AddsFindsRenamesAndRemoves()
        {
            ServoDataModel model = new ServoDataModel();
            ServoData one = new ServoData();
            one.UserData.ID = 1;
            ServoData two = new ServoData();
            two.UserData.ID = 2;
            // Entries are keyed by UserData.ID, so the model holds keys 1 and 2.
            model.AddRange(new[] { one, two });

            Assert.True(model.Exist(1));
            // Changing to an ID already taken fails and leaves the model unchanged.
            Assert.False(model.ChangeID(2, one));
            // Moves the entry from key 1 to key 5 and updates the servo's own ID too.
            Assert.True(model.ChangeID(5, one));
            Assert.False(model.Exist(1));
            Assert.Same(one, model[5]);
            Assert.Equal(5, one.ID);

            model.Remove(5);
            // Only key 2 remains after 5 is removed.
            Assert.Equal(new byte[] { 2 }, model.Keys);
        }

        [Fact]
        public void ServoParameterProject_SavesAndLoads()
        {
            // A unique temporary file, deleted in finally whether or not the asserts pass.
            string path = Path.GetTempFileName();
            try
            {
                ServoParameterProject project = new ServoParameterProject();
                project.ParameterSet.ID = 7;
                project.ParameterSet.AngleLowerLimit = -900;
                project.InternalParameterSet.Kp = 123;
                project.Save(path);

                ServoParameterProject loaded = ServoParameterProject.Load<ServoParameterProject>(path);
                // The project has a nonzero ID, and it survives the file round trip.
                Assert.NotEqual(0, project.ID);
                Assert.Equal(project.ID, loaded.ID);
                Assert.Equal(7, loaded.ParameterSet.ID);
                Assert.Equal(-900, loaded.ParameterSet.AngleLowerLimit);
                Assert.Equal(123, loaded.InternalParameterSet.Kp);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TemperatureConverter_IsInverseAndFallsWithHeat()
        {
            // Every whole degree from 0 to 120 must survive a round trip through the ADC value.
            for (int degree = 0; degree <= 120; degree++)
            {
                Assert.Equal(degree, TemperatureConverter.AdcToDegree((ushort)TemperatureConverter.DegreeToAdc(degree)));
            }
            // The ADC value falls as the temperature rises: 80 degrees gives a smaller value than
            // 25.
            Assert.True(TemperatureConverter.DegreeToAdc(80) < TemperatureConverter.DegreeToAdc(25));
            // BasicData derives Temperature from TemperatureAdc with the same conversion.
            Assert.Equal(25, new BasicData { TemperatureAdc = (ushort)TemperatureConverter.DegreeToAdc(25) }.Temperature);
        }
    }
}
