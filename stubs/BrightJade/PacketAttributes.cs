// Stands in for the maker's library BrightJade (not in the repo): the packet attributes that mark
// which members of a class go on the wire and in what order.
using System;

namespace BrightJade
{
    /// <summary>
    /// Marks a class whose [PacketField] members PacketConverterEx writes and reads.
    /// Multi-byte values always go least significant byte first, whatever the flag says.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
    public class PacketSerializableAttribute : Attribute
    {
        public bool IsToLittleEndian { get; private set; }

        public PacketSerializableAttribute(bool isToLittleEndian = true)
        {
            IsToLittleEndian = isToLittleEndian;
        }
    }

    /// <summary>
    /// Marks a field or property as part of a packet. Members are ordered by Order; members with
    /// the same Order keep their declaration order, base class first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
    public class PacketFieldAttribute : Attribute
    {
        /// <summary>Position key; lower goes first.</summary>
        public long Order { get; set; }
        /// <summary>Fixed element count of an array (padded or cut on write).</summary>
        public int Count { get; set; }
        /// <summary>Expression over earlier members giving an array's element count on read,
        /// e.g. "PacketLength-2", "Length*Count" or "ServoCount".</summary>
        public string CountBy { get; set; }
        /// <summary>The member is a nested packet object (or an array of them).</summary>
        public bool IsCustomType { get; set; }
        /// <summary>The nested object's size follows from its own CountBy members.</summary>
        public bool IsDynamicSize { get; set; }
        /// <summary>Fixed byte length of a string (zero padded).</summary>
        public int Size { get; set; }

        public PacketFieldAttribute()
        {
        }

        public PacketFieldAttribute(long order)
        {
            Order = order;
        }
    }
}
