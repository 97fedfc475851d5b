using System;
using System.Collections.Generic;
using System.Linq;
using JaltaVik.Servo;
using JaltaVik.Servo.Protocol;
using Xunit;
using static JaltaVik.Tests.Ui;

namespace JaltaVik.Tests
{
    /// <summary>JaltaVik.Servo: DataTransmitter and DataReceiver, the servo panel's wire.</summary>
    public class ServoTransportTests
    {
        [Fact]
        public void Transmitter_PatchesLengthAndChecksum()
        {
            byte[] sent = null;
            DataTransmitter tx = new DataTransmitter();
            tx.DataSent += (s, e) => sent = e.Data;

            tx.MoveOnAngleModeExByVelocity(1, -900, 3600, 100, 200, 1000);

            // Body of 11 bytes, every 16-bit field low byte first, checksum = sum of the rest.
            Assert.Equal(Hex("12 4C 0C 0B 01 7C FC 10 0E 64 00 C8 00 E8 03 23"), sent);

            // A batch write carries the ID and the 31 bytes of UserData.
            tx.WriteBatchData(2, new UserData());
            Assert.Equal(Hex("12 4C 06 20"), sent.Take(4).ToArray());
        }

        [Fact]
        public void Receiver_JoinsReplySplitAcrossChunks()
        {
            DataReceiver rx = new DataReceiver();
            List<byte> ids = new List<byte>();
            rx.PingResponsed += (s, e) => ids.Add(e.Data.ID);

            rx.AppendData(Hex("05 1C 01"));
            Assert.Empty(ids);
            rx.AppendData(Hex("01 02 25"));

            Assert.Equal(new byte[] { 2 }, ids);
        }

        [Fact]
        public void Receiver_SkipsWholeUnknownPacket()
        {
            DataReceiver rx = new DataReceiver();
            List<byte> ids = new List<byte>();
            rx.PingResponsed += (s, e) => ids.Add(e.Data.ID);

            // Number 0x30 is unknown; its body looks like a ping reply from ID 9, which must not
            // be taken for one. The real ping reply from ID 2 follows.
            rx.AppendData(Hex("05 1C 30 06 05 1C 01 01 09 2C AF 05 1C 01 01 02 25"));

            Assert.Equal(new byte[] { 2 }, ids);
        }

        [Fact]
        public void Receiver_BoxesReadDataValueAsThePanelUnboxesIt()
        {
            DataReceiver rx = new DataReceiver();
            Dictionary<byte, object> values = new Dictionary<byte, object>();
            rx.ReadDataResponsed += (s, e) => values[e.Data.DataID] = e.Data.Value;

            rx.AppendData(Hex("05 1C 03 04 02 01 D4 2E 2D 05 1C 03 04 02 04 8A 07 BF 05 1C 03 03 02 05 03 31 " +
                              "05 1C 03 04 02 07 10 03 44 05 1C 03 06 02 08 02 00 24 20 7A"));

            Assert.Equal((ushort)0x2ED4, Assert.IsType<ushort>(values[DataConst.Voltage]));
            Assert.Equal((ushort)0x078A, Assert.IsType<ushort>(values[DataConst.Temperature]));
            Assert.Equal((byte)3, Assert.IsType<byte>(values[DataConst.Status]));
            Assert.Equal((ushort)0x0310, Assert.IsType<ushort>(values[DataConst.Version]));
            Assert.Equal(0x20240002u, Assert.IsType<uint>(values[DataConst.SerialNumber]));
        }
    }
}
