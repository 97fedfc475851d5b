/*
 * Translates between user parameter addresses and internal protected parameter addresses. Map
 * holds the forward table, with keys 1 to 8 and 10 to 15 pointing to internal addresses 200 to 213
 * along with their data types. A reverse index, built from Map when the type initializes, answers
 * lookups from an internal address back to its user address.
 */
using System.Collections.Generic;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 内部参数表和用户参数表映射关系
    /// </summary>
    public static class ProtectedAddressTable
    {
        /// <summary>
        /// [Key]用户参数地址<br/>
        /// [Value]AddressEntry(内部参数地址,数据类型)
        /// </summary>
        public static readonly Dictionary<byte, AddressEntry> Map =
            new Dictionary<byte, AddressEntry>
            {
                { 1, new AddressEntry(200, AddressDataType.UShort) },
                { 2, new AddressEntry(201, AddressDataType.UShort) },
                { 3, new AddressEntry(202, AddressDataType.UShort) },
                { 4, new AddressEntry(203, AddressDataType.UShort) },
                { 5, new AddressEntry(204, AddressDataType.UShort) },
                { 6, new AddressEntry(205, AddressDataType.UShort) },
                { 7, new AddressEntry(206, AddressDataType.UShort) },
                { 8, new AddressEntry(207, AddressDataType.UShort) },
                { 10, new AddressEntry(208, AddressDataType.UShort) },
                { 11, new AddressEntry(209, AddressDataType.Byte) },
                { 12, new AddressEntry(210, AddressDataType.Byte) },
                { 13, new AddressEntry(211, AddressDataType.Byte) },
                { 14, new AddressEntry(212, AddressDataType.Byte) },
                { 15, new AddressEntry(213, AddressDataType.Byte) },
            }; 

        /// <summary>
        /// 建立逆映射（CAN到TTL）
        /// </summary>
        private static readonly Dictionary<byte, byte> NewToOldCoverage = BuildCoverageIndex();

        /// <summary>
        /// Runs during static initialization. C# initializes static fields in text order, so Map is
        /// filled before this call, and NewToOldCoverage must stay declared after Map.
        /// </summary>
        private static Dictionary<byte, byte> BuildCoverageIndex()
        {
            Dictionary<byte, byte> coverageIndex = new Dictionary<byte, byte>();
            foreach(var pair in Map)
            {
                byte key = pair.Key;
                byte val = pair.Value.Address;
                // If two user addresses ever shared an internal address, only the first one
                // enumerated would be kept; in the current table all fourteen internal addresses
                // are distinct.
                if(!coverageIndex.ContainsKey(val))
                {
                    coverageIndex.Add(val, key);
                }
            }
            return coverageIndex;
        }

        /// <summary>
        /// 将CAN的参数寄存器映射为TTL的寄存器
        /// </summary>
        /// <param name="canAddress"></param>
        /// <param name="uartEntry"></param>
        /// <returns></returns>
        public static bool MappingUartAddressFor(byte canAddress, out AddressEntry uartEntry)
        {
            byte uartAddress;
            // Looks the internal address up in the reverse index, then reads the data type from
            // Map. Example: 209 maps back to user address 11 with type Byte.
            if(NewToOldCoverage.TryGetValue(canAddress, out uartAddress))
            {
                var entry = Map[uartAddress];
                uartEntry = new AddressEntry(uartAddress, entry.DataType);
                return true;
            }
            else
            {
                // Any address outside 200 to 213 gives false with a null entry, so callers must
                // test the return value before using uartEntry.
                uartEntry = null;
                return false;
            }
        }
    }
}
