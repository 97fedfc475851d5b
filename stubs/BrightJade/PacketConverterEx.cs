// Stands in for the maker's library BrightJade (not in the repo): turns [PacketSerializable]
// objects into wire bytes and back.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BrightJade
{
    /// <summary>
    /// Writes and reads the [PacketField] members of an object, ordered by Order (ties in
    /// declaration order, base class first). Values go out exactly as the object holds them;
    /// multi-byte values are least significant byte first, whatever the flag says.
    /// </summary>
    public static class PacketConverterEx
    {
        private static readonly ConcurrentDictionary<Type, PacketMember[]> _members =
            new ConcurrentDictionary<Type, PacketMember[]>();

        public static byte[] GetBytes(object packet, bool isToLittleEndian = true)
        {
            ByteBuffer buffer = new ByteBuffer();
            Write(buffer, packet, packet.GetType());
            return buffer.ToArray(0, buffer.Length);
        }

        public static int GetSize(object packet)
        {
            return GetBytes(packet).Length;
        }

        /// <summary>
        /// Creates a T and fills its members from the buffer's cursor on, moving the cursor by
        /// exactly the bytes read. No length or checksum is checked.
        /// </summary>
        public static T GetObject<T>(ByteBuffer buffer, bool isToLittleEndian = true) where T : new()
        {
            T packet = new T();
            Read(buffer, packet);
            return packet;
        }

        #region members
        internal class PacketMember
        {
            public string Name;
            public Type Type;
            public PacketFieldAttribute Attribute;
            public Func<object, object> Get;
            public Action<object, object> Set;
        }

        internal static PacketMember[] GetMembers(Type type)
        {
            return _members.GetOrAdd(type, t =>
            {
                List<Type> chain = new List<Type>();
                for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
                {
                    chain.Insert(0, c);
                }
                List<PacketMember> list = new List<PacketMember>();
                const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                foreach (Type c in chain)
                {
                    foreach (FieldInfo f in c.GetFields(flags).OrderBy(m => m.MetadataToken))
                    {
                        var attr = f.GetCustomAttribute<PacketFieldAttribute>();
                        if (attr != null)
                        {
                            list.Add(new PacketMember { Name = f.Name, Type = f.FieldType, Attribute = attr,
                                Get = f.GetValue, Set = f.SetValue });
                        }
                    }
                    foreach (PropertyInfo p in c.GetProperties(flags).OrderBy(m => m.MetadataToken))
                    {
                        var attr = p.GetCustomAttribute<PacketFieldAttribute>();
                        if (attr != null)
                        {
                            MethodInfo setter = p.GetSetMethod(true);
                            list.Add(new PacketMember { Name = p.Name, Type = p.PropertyType, Attribute = attr,
                                Get = o => p.GetValue(o, null),
                                Set = setter == null ? (Action<object, object>)((o, v) => { }) : (o, v) => p.SetValue(o, v, null) });
                        }
                    }
                }
                // OrderBy is stable, so equal orders keep the declaration order built above.
                return list.OrderBy(m => m.Attribute.Order).ToArray();
            });
        }
        #endregion

        #region write
        private static void Write(ByteBuffer buffer, object packet, Type type)
        {
            if (packet == null)
            {
                packet = Activator.CreateInstance(type, true);
            }
            foreach (PacketMember member in GetMembers(packet.GetType()))
            {
                object value = member.Get(packet);
                Type memberType = member.Type;
                if (memberType.IsArray)
                {
                    Type elementType = memberType.GetElementType();
                    IList items = (IList)value ?? Array.CreateInstance(elementType, 0);
                    int count = member.Attribute.Count > 0 ? member.Attribute.Count : items.Count;
                    for (int i = 0; i < count; i++)
                    {
                        object item = i < items.Count ? items[i] : DefaultOf(elementType);
                        WriteValue(buffer, item, elementType, member.Attribute);
                    }
                }
                else
                {
                    WriteValue(buffer, value, memberType, member.Attribute);
                }
            }
        }

        private static void WriteValue(ByteBuffer buffer, object value, Type type, PacketFieldAttribute attr)
        {
            if (type == typeof(string))
            {
                buffer.WriteBytes(EncodeString((string)value, attr.Size));
                return;
            }
            int size = PrimitiveSize(type);
            if (size > 0)
            {
                ulong raw = ToRaw(value, type);
                byte[] bytes = new byte[size];
                for (int i = 0; i < size; i++)
                {
                    bytes[i] = (byte)(raw >> (8 * i));
                }
                buffer.WriteBytes(bytes);
                return;
            }
            // Anything else is a nested packet object, written inline without a prefix.
            Write(buffer, value, type);
        }

        private static byte[] EncodeString(string text, int size)
        {
            text = text ?? string.Empty;
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            // Cut whole characters until the text fits, then pad with zeros.
            while (bytes.Length > size && text.Length > 0)
            {
                text = text.Substring(0, text.Length - 1);
                bytes = Encoding.UTF8.GetBytes(text);
            }
            byte[] result = new byte[size];
            Buffer.BlockCopy(bytes, 0, result, 0, Math.Min(size, bytes.Length));
            return result;
        }
        #endregion

        #region read
        private static void Read(ByteBuffer buffer, object packet)
        {
            foreach (PacketMember member in GetMembers(packet.GetType()))
            {
                Type memberType = member.Type;
                if (memberType.IsArray)
                {
                    Type elementType = memberType.GetElementType();
                    int count = member.Attribute.Count > 0 ? member.Attribute.Count
                        : !string.IsNullOrEmpty(member.Attribute.CountBy) ? Evaluate(member.Attribute.CountBy, packet)
                        : 0;
                    Array array = Array.CreateInstance(elementType, Math.Max(0, count));
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(ReadValue(buffer, elementType, member.Attribute), i);
                    }
                    member.Set(packet, array);
                }
                else
                {
                    member.Set(packet, ReadValue(buffer, memberType, member.Attribute));
                }
            }
        }

        private static object ReadValue(ByteBuffer buffer, Type type, PacketFieldAttribute attr)
        {
            if (type == typeof(string))
            {
                byte[] bytes = buffer.ReadBytes(attr.Size);
                int end = Array.IndexOf(bytes, (byte)0);
                return Encoding.UTF8.GetString(bytes, 0, end < 0 ? bytes.Length : end);
            }
            int size = PrimitiveSize(type);
            if (size > 0)
            {
                return FromRaw(buffer.ReadUnsigned(size), type);
            }
            object nested = Activator.CreateInstance(type, true);
            Read(buffer, nested);
            return nested;
        }

        /// <summary>
        /// Evaluates a count expression: names of members of the object, integers, + - * with the
        /// usual precedence.
        /// </summary>
        private static int Evaluate(string expression, object packet)
        {
            List<string> tokens = new List<string>();
            StringBuilder token = new StringBuilder();
            foreach (char c in expression)
            {
                if (c == '+' || c == '-' || c == '*')
                {
                    tokens.Add(token.ToString().Trim());
                    tokens.Add(c.ToString());
                    token.Clear();
                }
                else
                {
                    token.Append(c);
                }
            }
            tokens.Add(token.ToString().Trim());

            long total = 0;
            long term = Operand(tokens[0], packet);
            int sign = 1;
            for (int i = 1; i < tokens.Count; i += 2)
            {
                long operand = Operand(tokens[i + 1], packet);
                if (tokens[i] == "*")
                {
                    term *= operand;
                }
                else
                {
                    total += sign * term;
                    sign = tokens[i] == "+" ? 1 : -1;
                    term = operand;
                }
            }
            total += sign * term;
            return (int)total;
        }

        private static long Operand(string token, object packet)
        {
            long number;
            if (long.TryParse(token, out number))
            {
                return number;
            }
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            Type type = packet.GetType();
            FieldInfo field = type.GetField(token, flags);
            object value = field != null ? field.GetValue(packet) : type.GetProperty(token, flags)?.GetValue(packet, null);
            if (value == null)
            {
                throw new FormatException(string.Format("CountBy names no member: {0} in {1}", token, type.Name));
            }
            return Convert.ToInt64(value);
        }
        #endregion

        #region primitives
        private static int PrimitiveSize(Type type)
        {
            if (type.IsEnum)
            {
                type = Enum.GetUnderlyingType(type);
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.SByte:
                    return 1;
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Char:
                    return 2;
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Single:
                    return 4;
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Double:
                    return 8;
                default:
                    return 0;
            }
        }

        private static ulong ToRaw(object value, Type type)
        {
            if (type.IsEnum)
            {
                type = Enum.GetUnderlyingType(type);
                value = Convert.ChangeType(value, type);
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return (bool)value ? 1UL : 0UL;
                case TypeCode.Single: return BitConverter.ToUInt32(BitConverter.GetBytes((float)value), 0);
                case TypeCode.Double: return (ulong)BitConverter.DoubleToInt64Bits((double)value);
                case TypeCode.Char: return (char)value;
                case TypeCode.SByte: return (ulong)(sbyte)value;
                case TypeCode.Int16: return (ulong)(short)value;
                case TypeCode.Int32: return (ulong)(int)value;
                case TypeCode.Int64: return (ulong)(long)value;
                default: return Convert.ToUInt64(value);
            }
        }

        private static object FromRaw(ulong raw, Type type)
        {
            Type target = type.IsEnum ? Enum.GetUnderlyingType(type) : type;
            object value;
            switch (Type.GetTypeCode(target))
            {
                case TypeCode.Boolean: value = raw != 0; break;
                case TypeCode.Byte: value = (byte)raw; break;
                case TypeCode.SByte: value = (sbyte)raw; break;
                case TypeCode.Int16: value = (short)raw; break;
                case TypeCode.UInt16: value = (ushort)raw; break;
                case TypeCode.Char: value = (char)raw; break;
                case TypeCode.Int32: value = (int)raw; break;
                case TypeCode.UInt32: value = (uint)raw; break;
                case TypeCode.Int64: value = (long)raw; break;
                case TypeCode.Single: value = BitConverter.ToSingle(BitConverter.GetBytes((uint)raw), 0); break;
                case TypeCode.Double: value = BitConverter.Int64BitsToDouble((long)raw); break;
                default: value = raw; break;
            }
            return type.IsEnum ? Enum.ToObject(type, value) : value;
        }

        private static object DefaultOf(Type type)
        {
            return type == typeof(string) ? string.Empty : Activator.CreateInstance(type, true);
        }
        #endregion

        /// <summary>Text of a packet's members, for dumps: "Name=value" pairs, arrays in hex.</summary>
        internal static string Describe(object packet)
        {
            if (packet == null)
            {
                return "null";
            }
            List<string> parts = new List<string>();
            foreach (PacketMember member in GetMembers(packet.GetType()))
            {
                parts.Add(member.Name + "=" + DescribeValue(member.Get(packet), member.Type));
            }
            return string.Join(", ", parts);
        }

        private static string DescribeValue(object value, Type type)
        {
            if (value == null)
            {
                return "null";
            }
            if (value is byte[] bytes)
            {
                return "[" + BitConverter.ToString(bytes).Replace('-', ' ') + "]";
            }
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                return "[" + string.Join("; ", ((IList)value).Cast<object>().Select(v => DescribeValue(v, elementType))) + "]";
            }
            if (value is string || PrimitiveSize(type) > 0)
            {
                return value.ToString();
            }
            return "{" + Describe(value) + "}";
        }
    }
}
