/*
 * Translates between two byte address spaces: Map keys each old address to a new address and its
 * data type, and an index inverted from Map answers lookups from the new side. UInt and Int
 * entries claim two new addresses, their own and the next one, so either resolves to the same old
 * address.
 */
using System;
using System.Collections.Generic;

namespace JaltaVik.Servo {
    public class AddressEntry {
        public byte Address { get; set; }
        public AddressDataType DataType { get; set; }
        /// <summary>
        /// DataType defaults to UShort, so every Map entry that names no type is treated as UShort.
        /// </summary>
        public AddressEntry(byte newAddress, AddressDataType dataType = AddressDataType.UShort) {
            Address = newAddress;
            DataType = dataType;
        }
    }
    public static class AddressTable {
        /// <summary>
        /// Keyed by old address; for example, old 8 goes to new 3 as UInt.
        /// </summary>
        public static readonly Dictionary<byte, AddressEntry> Map = new Dictionary<byte, AddressEntry> {
            { 1, new AddressEntry(16) },
            { 2, new AddressEntry(17) },
            { 3, new AddressEntry(18) },
            { 4, new AddressEntry(19) },
            { 5, new AddressEntry(20, AddressDataType.Byte) },
            { 6, new AddressEntry(1) },
            { 7, new AddressEntry(2) },
            { 8, new AddressEntry(3, AddressDataType.UInt) },
            { 33, new AddressEntry(128, AddressDataType.Byte) },
            { 34, new AddressEntry(129, AddressDataType.Byte) },
            { 36, new AddressEntry(130, AddressDataType.Byte) },
            { 37, new AddressEntry(131, AddressDataType.Byte) },
            { 38, new AddressEntry(132) },
            { 39, new AddressEntry(133) },
            { 40, new AddressEntry(134) },
            { 41, new AddressEntry(135) },
            { 42, new AddressEntry(136) },
            { 43, new AddressEntry(137) },
            { 44, new AddressEntry(138, AddressDataType.Byte) },
            { 45, new AddressEntry(139, AddressDataType.Byte) },
            { 46, new AddressEntry(140, AddressDataType.Byte) },
            { 47, new AddressEntry(141, AddressDataType.Byte) },
            { 48, new AddressEntry(142, AddressDataType.Byte) },
            { 49, new AddressEntry(143, AddressDataType.Byte) },
            { 50, new AddressEntry(144) },
            { 51, new AddressEntry(145) },
            { 52, new AddressEntry(146) },
            { 53, new AddressEntry(147) }
        };

        /// <summary>
        /// Must stay below Map because static field initializers run in textual order, and
        /// BuildCoverageIndex reads Map.
        /// </summary>
        private static readonly Dictionary<byte, byte> NewToOldCoverage = BuildCoverageIndex();

        public static bool MappingUartAddressFor(byte canAddress, out AddressEntry uartEntry) {
            if (NewToOldCoverage.TryGetValue(canAddress, out var legacyAddress)) {
                var resolved = Map[legacyAddress];
                // The result holds the old address with Map's type; for example, new 3 and new 4
                // both give (8, UInt).
                uartEntry = new AddressEntry(legacyAddress, resolved.DataType);
                return true;
            }
            // Addresses with no coverage, such as 0, give null and false.
            uartEntry = null;
            return false;
        }

        private static Dictionary<byte, byte> BuildCoverageIndex() {
            var coverage = new Dictionary<byte, byte>();
            foreach (var entry in Map) {
                var legacy = entry.Key;
                var descriptor = entry.Value;
                var newAddress = descriptor.Address;
                // When two entries reach the same new address, the first one enumerated keeps it,
                // and later ones are skipped instead of throwing.
                if (!coverage.ContainsKey(newAddress)) {
                    coverage.Add(newAddress, legacy);
                }
                if (descriptor.DataType == AddressDataType.UInt || descriptor.DataType == AddressDataType.Int) {
                    if (newAddress != 0xFF) {
                        // The 0xFF check above keeps this cast from wrapping to 0.
                        var shadow = (byte)(newAddress + 1);
                        if (!coverage.ContainsKey(shadow)) {
                            coverage.Add(shadow, legacy);
                        }
                    }
                }
            }
            return coverage;
        }
    }
}
