// Stands in for the maker's library BrightJade (not in the repo): bit and checksum helpers.
namespace BrightJade
{
    public static class ByteExtension
    {
        /// <summary>Whether bit number bit (0 = lowest) of value is set.</summary>
        public static bool Get(byte value, int bit)
        {
            return (value & (1 << bit)) != 0;
        }

        /// <summary>value with bit number bit set or cleared.</summary>
        public static byte Set(byte value, int bit, bool isOn)
        {
            return isOn ? (byte)(value | (1 << bit)) : (byte)(value & ~(1 << bit));
        }

        /// <summary>Writes into the last byte the low 8 bits of the sum of all bytes before it.</summary>
        public static void AppendCheckSum(this byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return;
            }
            int sum = 0;
            for (int i = 0; i < data.Length - 1; i++)
            {
                sum += data[i];
            }
            data[data.Length - 1] = (byte)sum;
        }

        /// <summary>The length bits of value starting at bit start (0 = lowest).</summary>
        public static int ReadBit(this int value, int start, int length)
        {
            uint mask = length >= 32 ? uint.MaxValue : (1u << length) - 1;
            return (int)(((uint)value >> start) & mask);
        }

        public static int GetHighNibble(this byte value)
        {
            return value >> 4;
        }

        public static int GetLowNibble(this byte value)
        {
            return value & 0x0F;
        }
    }
}
