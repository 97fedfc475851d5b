// Stands in for the maker's library BrightJade (not in the repo): the base of stream decoders
// that turn received bytes into a text dump, one buffer per pipe.
using System;
using System.Collections.Generic;
using System.Text;

namespace BrightJade
{
    /// <summary>
    /// Keeps a byte buffer per pipe so that a packet cut between two calls can be finished by the
    /// next continued call, and collects one dump line per decoded packet.
    /// </summary>
    public abstract class DecoderBase
    {
        /// <summary>Pipe name used when none is given.</summary>
        protected const string MainPipe = "main";

        protected ByteBuffer DataBuffer { get; set; }

        protected StringBuilder DumpContainer { get; } = new StringBuilder();

        protected Dictionary<string, ByteBuffer> ByteBufferMap { get; } = new Dictionary<string, ByteBuffer>();

        /// <summary>Decodes data and returns the dump of the packets found in it.</summary>
        public abstract string DumpFromData(byte[] data, bool isContinued = false, string pipe = null);

        /// <summary>
        /// A continued call appends data to what the pipe has left over; any other call starts a
        /// fresh buffer with the cursor and Flag at 0.
        /// </summary>
        protected ByteBuffer GetDataBuffer(byte[] data, bool isContinued, string pipe)
        {
            ByteBuffer buffer;
            if (isContinued && ByteBufferMap.TryGetValue(PipeName(pipe), out buffer))
            {
                buffer.WriteBytes(data);
                return buffer;
            }
            return new ByteBuffer(data, true);
        }

        /// <summary>
        /// Appends one line for a decoded packet: pipe, packet type, its raw bytes (from Flag to
        /// the cursor) and its members. Flag then moves to the cursor, the start of the next packet.
        /// </summary>
        protected void AppendDump(object packet, string pipe)
        {
            byte[] raw = DataBuffer.ToArray(DataBuffer.Flag, DataBuffer.Position - DataBuffer.Flag);
            DumpContainer.AppendFormat("[{0}] {1} <{2}> {3}", PipeName(pipe), packet == null ? "null" : packet.GetType().Name,
                BitConverter.ToString(raw).Replace('-', ' '), PacketConverterEx.Describe(packet));
            DumpContainer.AppendLine();
            DataBuffer.Flag = DataBuffer.Position;
        }

        /// <summary>Forgets every pipe's left-over bytes.</summary>
        public void ClearBuffer()
        {
            ByteBufferMap.Clear();
            DataBuffer = null;
        }

        private static string PipeName(string pipe)
        {
            return string.IsNullOrEmpty(pipe) ? MainPipe : pipe;
        }
    }
}
