// Stands in for the maker's library BrightJade (not in the repo): a growable byte array with a
// read cursor, as the decoders use it.
using System;

namespace BrightJade
{
    /// <summary>
    /// Bytes with a read cursor. Writes always append after the last written byte and never move
    /// the cursor. Reading past the written bytes yields zeros and still moves the cursor, so a
    /// caller that reads ahead and then steps back with Previous ends where it started.
    /// All multi-byte values are read least significant byte first.
    /// </summary>
    public class ByteBuffer
    {
        private byte[] _data;
        private int _length;
        private int _position;

        public ByteBuffer() : this(new byte[0], false)
        {
        }

        /// <param name="data">The initial content.</param>
        /// <param name="isCopied">True keeps a private copy of data; false uses the array itself
        /// until the buffer has to grow.</param>
        public ByteBuffer(byte[] data, bool isCopied = true)
        {
            data = data ?? new byte[0];
            _data = isCopied ? (byte[])data.Clone() : data;
            _length = data.Length;
        }

        /// <summary>A mark the decoders keep at the start of the packet being decoded.</summary>
        public int Flag { get; set; }

        /// <summary>The read cursor.</summary>
        public int Position
        {
            get { return _position; }
            set { _position = Math.Max(0, value); }
        }

        /// <summary>Number of bytes written.</summary>
        public int Length
        {
            get { return _length; }
        }

        /// <summary>Unread bytes.</summary>
        public int BytesAvailable
        {
            get { return Math.Max(0, _length - _position); }
        }

        public void Next(int count)
        {
            Position = _position + count;
        }

        public void Previous(int count)
        {
            Position = _position - count;
        }

        /// <summary>Makes room for count more bytes.</summary>
        public void Extend(int count)
        {
            if (_length + count > _data.Length)
            {
                byte[] grown = new byte[Math.Max(_length + count, _data.Length * 2)];
                Buffer.BlockCopy(_data, 0, grown, 0, _length);
                _data = grown;
            }
        }

        /// <summary>Appends bytes after the last written byte.</summary>
        public void WriteBytes(byte[] data)
        {
            if (data == null)
            {
                return;
            }
            Extend(data.Length);
            Buffer.BlockCopy(data, 0, _data, _length, data.Length);
            _length += data.Length;
        }

        public byte ReadByte()
        {
            byte value = _position < _length ? _data[_position] : (byte)0;
            _position++;
            return value;
        }

        public byte[] ReadBytes(int count)
        {
            byte[] result = new byte[Math.Max(0, count)];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = ReadByte();
            }
            return result;
        }

        /// <summary>Reads a 16-bit value, low byte first (the flag does not change that).</summary>
        public ushort ReadUShort(bool isLittleEndian = true)
        {
            return (ushort)ReadUnsigned(2);
        }

        public short ReadShort()
        {
            return (short)ReadUnsigned(2);
        }

        public int ReadInt()
        {
            return (int)ReadUnsigned(4);
        }

        public uint ReadUInt()
        {
            return (uint)ReadUnsigned(4);
        }

        internal ulong ReadUnsigned(int size)
        {
            ulong value = 0;
            for (int i = 0; i < size; i++)
            {
                value |= (ulong)ReadByte() << (8 * i);
            }
            return value;
        }

        /// <summary>Reads a packet object at the cursor (see PacketConverterEx.GetObject).</summary>
        public T GetObject<T>() where T : new()
        {
            return PacketConverterEx.GetObject<T>(this);
        }

        /// <summary>Drops the bytes before the cursor; the cursor and Flag move back with them.</summary>
        public void CompactUnread()
        {
            int start = Math.Min(_position, _length);
            Buffer.BlockCopy(_data, start, _data, 0, _length - start);
            _length -= start;
            Flag = Math.Max(0, Flag - _position);
            _position = 0;
        }

        /// <summary>Empties the buffer.</summary>
        public void Reset()
        {
            _length = 0;
            _position = 0;
            Flag = 0;
        }

        /// <summary>Copy of the written bytes from start, count long.</summary>
        public byte[] ToArray(int start, int count)
        {
            start = Math.Max(0, Math.Min(start, _length));
            count = Math.Max(0, Math.Min(count, _length - start));
            byte[] result = new byte[count];
            Buffer.BlockCopy(_data, start, result, 0, count);
            return result;
        }
    }
}
