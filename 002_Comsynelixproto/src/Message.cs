/*
 * Stores protobuf messages generically: each message class gets one cached descriptor, built from
 * the message definitions in ProtoSchema and checked against the class's properties, and each
 * instance keeps its values in an array indexed by that descriptor. Accessors pass their own
 * member name through CallerMemberName, so a property X or a method getX, hasX, setX, addX or
 * clearX reaches field X. Writing walks the fields in table order through ProtocolParser, and
 * reading dispatches on field number. Builders edit a private message and hand out copies.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using SilentOrbit.ProtocolBuffers;

namespace Com.synelix.proto
{
  // The base of every message: its fields (as ProtoSchema.Table gives them) kept in one array, null = not set.
  // Properties and Java-style methods reach a field by their own name (X, getX, hasX, setX, addX, clearX).
  public abstract class Message
  {
    readonly ProtoSchema.Descriptor d;
    /// <summary>
    /// One slot per descriptor field, at Field.Index; null means unset, and a repeated field holds
    /// a List of its element type.
    /// </summary>
    readonly object[] v;

    protected Message()
    {
      // A class missing from the table, or lacking a property for one of its table fields, throws
      // here.
      d = ProtoSchema.Of(GetType());
      v = new object[d.Fields.Length];
    }

    ProtoSchema.Field F(string name) { return d.Field(name); }

    protected T G<T>([CallerMemberName] string name = null)
    {
      var f = F(name);
      // The default is not stored, so an unset message field yields a new empty message on each
      // read, and changes made to it are lost.
      return (T)(v[f.Index] ?? f.Default());
    }

    protected List<T> L<T>([CallerMemberName] string name = null)
    {
      var f = F(name);
      // Unlike G, this stores the new list, so items added to it stay in the message; H still
      // reports false while it is empty.
      return (List<T>)(v[f.Index] ??= new List<T>());
    }

    protected void S(object value, [CallerMemberName] string name = null) { v[F(name).Index] = value; }

    protected bool H([CallerMemberName] string name = null)
    {
      var f = F(name);
      var o = v[f.Index];
      // A single field counts as set once stored, even as 0 or ""; a repeated field counts only
      // when its list has items.
      return o != null && (!f.Repeated || ((IList)o).Count > 0);
    }

    internal void Append(object value, string name)
    {
      var f = F(name);
      ((IList)(v[f.Index] ??= f.NewList())).Add(value);
    }

    internal void Put(object value, string name) { S(value, name); }

    internal Message CopyTo(Message m)
    {
      for (int i = 0; i < v.Length; i++)
        m.v[i] = d.Fields[i].Repeated && v[i] != null ? d.Fields[i].NewList((IList)v[i]) : v[i];
      return m;
    }

    public byte[] toByteArray()
    {
      var ms = new MemoryStream();
      WriteTo(ms);
      return ms.ToArray();
    }

    internal void WriteTo(Stream s)
    {
      // Only null is skipped, so a stored 0 is written; repeated values go out unpacked, one key
      // per element.
      foreach (var f in d.Fields) {
        var o = v[f.Index];
        if (o == null) continue;
        if (!f.Repeated) f.Write(s, o);
        else foreach (var x in (IList)o) f.Write(s, x);
      }
    }

    internal void ReadFrom(Stream s)
    {
      while (ProtocolParser.ReadKey(s, out int number, out Wire wire)) {
        // Unknown numbers, and known numbers arriving with the wrong wire type, are skipped and
        // leave the field as it was.
        if (!d.ByNumber.TryGetValue(number, out var f)) {
          ProtocolParser.SkipKey(s, wire);
        } else if (f.Repeated && wire == Wire.LengthDelimited && f.Wire != Wire.LengthDelimited) {
          // For int32 values 1 and 2 sent packed, the block holds bytes 01 02 and both values are
          // appended to the list.
          var packed = new MemoryStream(ProtocolParser.ReadBytes(s));   // packed repeated numbers
          var list = (IList)(v[f.Index] ??= f.NewList());
          while (packed.Position < packed.Length) list.Add(f.Read(packed));
        } else if (wire != f.Wire) {
          ProtocolParser.SkipKey(s, wire);
        } else if (f.Repeated) {
          ((IList)(v[f.Index] ??= f.NewList())).Add(f.Read(s));
        } else {
          // A later occurrence replaces an earlier one; a nested message is replaced whole, not
          // merged.
          v[f.Index] = f.Read(s);
        }
      }
    }
  }

  public abstract class Message<T> : Message where T : Message<T>, new()
  {
    public static T Deserialize(Stream s)
    {
      // A stream that cannot seek is first copied whole into memory and read from there.
      if (!s.CanSeek) {
        var ms = new MemoryStream();
        s.CopyTo(ms);
        ms.Position = 0;
        s = ms;
      }
      var m = new T();
      m.ReadFrom(s);
      return m;
    }

    public static T Deserialize(byte[] b) { return Deserialize(new MemoryStream(b)); }

    public static T fromByteArray(byte[] b) { return Deserialize(b); }

    public static void Serialize(Stream s, T m) { m.WriteTo(s); }

    internal T Copy() { return (T)CopyTo(new T()); }
  }

  // A message with a Java-style builder B.
  public abstract class Message<T, B> : Message<T> where T : Message<T, B>, new() where B : MessageBuilder<T, B>, new()
  {
    public static B newBuilder() { return new B(); }

    public B toBuilder()
    {
      var b = new B();
      // The builder works on a copy, so its changes never reach this message.
      b.m = Copy();
      return b;
    }
  }

  public abstract class MessageBuilder<T, B> where T : Message<T>, new() where B : MessageBuilder<T, B>
  {
    internal T m = new T();

    /// <summary>
    /// Hands out a copy, so later builder calls leave a built message as it is.
    /// </summary>
    public T build() { return m.Copy(); }

    // Reads the other message over this one: its set fields replace, its repeated fields add, as protobuf merges.
    public B mergeFrom(T other) { m.ReadFrom(new MemoryStream(other.toByteArray())); return (B)this; }

    /// <summary>
    /// name is the builder method's own name, such as setX or clearX, which the descriptor maps to
    /// field X; Clear stores null, so the field reads as its default again.
    /// </summary>
    protected B Set(object value, [CallerMemberName] string name = null) { m.Put(value, name); return (B)this; }
    protected B Add(object value, [CallerMemberName] string name = null) { m.Append(value, name); return (B)this; }
    protected B Clear([CallerMemberName] string name = null) { m.Put(null, name); return (B)this; }
  }

  // Reads the table into one descriptor per message class, checking it against the class's properties.
  public static partial class ProtoSchema
  {
    /// <summary>
    /// Message name to its fields in table order; adding a message name twice makes Dictionary.Add
    /// throw.
    /// </summary>
    static readonly Dictionary<string, List<(string type, string name, int number, bool repeated)>> messages = new();
    static readonly ConcurrentDictionary<Type, Descriptor> descriptors = new();
    static readonly string[] prefixes = { "", "get", "has", "set", "add", "clear" };

    static ProtoSchema() { Add(Table); }

    // Adds message definitions in the table's form (used for Table; a test may add its own).
    public static void Add(string proto)
    {
      // A message body ends at its first closing brace, so one definition cannot contain another.
      proto = Regex.Replace(proto, "//[^\n]*", "");
      lock (messages)
        foreach (Match m in Regex.Matches(proto, @"message\s+(\w+)\s*\{([^}]*)\}")) {
          var fields = new List<(string, string, int, bool)>();
          // Example: "repeated int64 ids = 3;" gives type int64, name ids, number 3, repeated
          // true.
          foreach (Match f in Regex.Matches(m.Groups[2].Value, @"(repeated\s+)?(\w+)\s+(\w+)\s*=\s*(\d+)\s*;"))
            fields.Add((f.Groups[2].Value, f.Groups[3].Value, int.Parse(f.Groups[4].Value), f.Groups[1].Success));
          messages.Add(m.Groups[1].Value, fields);
        }
    }

    internal static Descriptor Of(Type t) { return descriptors.GetOrAdd(t, t2 => new Descriptor(t2)); }

    internal sealed class Descriptor
    {
      internal readonly Field[] Fields;
      internal readonly Dictionary<int, Field> ByNumber = new();
      readonly Dictionary<string, Field> byName = new();
      readonly string type;

      internal Descriptor(Type t)
      {
        type = t.Name;
        List<(string type, string name, int number, bool repeated)> table;
        lock (messages)
          if (!messages.TryGetValue(t.Name, out table)) throw new InvalidOperationException("message " + t.Name + " is not in ProtoSchema");
        var fields = new List<Field>();
        foreach (var e in table) {
          var p = t.GetProperty(e.name) ?? throw new InvalidOperationException(t.Name + " lacks property " + e.name);
          var f = new Field(fields.Count, e.number, e.repeated, p.PropertyType, e.type, t.Name + "." + e.name);
          // A field number or a prefixed name used twice in one message throws from Add.
          ByNumber.Add(e.number, f);
          foreach (var pre in prefixes) byName.Add(pre + e.name, f);
          fields.Add(f);
        }
        Fields = fields.ToArray();
      }

      internal Field Field(string name)
      {
        return byName.TryGetValue(name, out var f) ? f : throw new InvalidOperationException(type + " has no field " + name);
      }
    }

    internal sealed class Field
    {
      internal readonly int Index, Number;
      internal readonly bool Repeated;
      internal readonly Type Type;   // of one value
      internal readonly Wire Wire;
      readonly Type listType;
      readonly object zero;

      internal Field(int index, int number, bool repeated, Type propertyType, string protoType, string where)
      {
        Index = index; Number = number; Repeated = repeated;
        Type = repeated ? propertyType.GetGenericArguments()[0] : propertyType;
        listType = repeated ? propertyType : null;
        if (repeated && propertyType != typeof(List<>).MakeGenericType(Type)) throw new InvalidOperationException(where + " must be a List");
        // int needs int32, long int64, and an enum or message its own class name; other C# types
        // give null and always fail, so a List<long> declared int32 throws.
        string expected = Type == typeof(int) ? "int32" : Type == typeof(long) ? "int64" : Type == typeof(bool) ? "bool"
          : Type == typeof(float) ? "float" : Type == typeof(double) ? "double" : Type == typeof(string) ? "string"
          : Type == typeof(byte[]) ? "bytes" : Type.IsEnum || typeof(Message).IsAssignableFrom(Type) ? Type.Name : null;
        if (expected != protoType) throw new InvalidOperationException(where + " is " + protoType + " in the table but " + Type.Name + " in C#");
        // float is fixed32, double fixed64, string, byte[] and messages length-delimited, and int,
        // long, bool and enums varint.
        Wire = Type == typeof(float) ? Wire.Fixed32 : Type == typeof(double) ? Wire.Fixed64
          : Type == typeof(string) || Type == typeof(byte[]) || !Type.IsValueType ? Wire.LengthDelimited : Wire.Varint;
        zero = Type == typeof(string) ? "" : Type == typeof(byte[]) ? Array.Empty<byte>() : Type.IsValueType ? Activator.CreateInstance(Type) : null;
      }

      // an unset field reads as 0 / false / "" / an empty message, as in Java protobuf
      internal object Default() { return zero ?? Activator.CreateInstance(Type); }

      internal IList NewList(IList from = null)
      {
        var l = (IList)Activator.CreateInstance(listType);
        if (from != null) foreach (var x in from) l.Add(x);
        return l;
      }

      internal void Write(Stream s, object o)
      {
        ProtocolParser.WriteKey(s, Number, Wire);
        switch (o) {
          case float x: ProtocolParser.WriteFixed32(s, BitConverter.SingleToUInt32Bits(x)); break;
          case double x: ProtocolParser.WriteFixed64(s, BitConverter.DoubleToUInt64Bits(x)); break;
          case bool x: ProtocolParser.WriteUInt64(s, x ? 1UL : 0UL); break;
          case string x: ProtocolParser.WriteBytes(s, Encoding.UTF8.GetBytes(x)); break;
          case byte[] x: ProtocolParser.WriteBytes(s, x); break;
          case Message x: ProtocolParser.WriteBytes(s, x.toByteArray()); break;
          default: ProtocolParser.WriteUInt64(s, (ulong)Convert.ToInt64(o)); break;   // int, long, enum (negative: 10 bytes)
        }
      }

      internal object Read(Stream s)
      {
        if (Type == typeof(float)) return BitConverter.UInt32BitsToSingle(ProtocolParser.ReadFixed32(s));
        if (Type == typeof(double)) return BitConverter.UInt64BitsToDouble(ProtocolParser.ReadFixed64(s));
        if (Type == typeof(string)) return Encoding.UTF8.GetString(ProtocolParser.ReadBytes(s));
        if (Type == typeof(byte[])) return ProtocolParser.ReadBytes(s);
        if (Wire == Wire.LengthDelimited) {
          var m = (Message)Activator.CreateInstance(Type);
          m.ReadFrom(new MemoryStream(ProtocolParser.ReadBytes(s)));
          return m;
        }
        // Values narrow from 64 bits: a negative int32 sent as ten bytes reads as all ones and
        // casts back to -1.
        ulong u = ProtocolParser.ReadUInt64(s);
        if (Type == typeof(bool)) return u != 0;
        if (Type == typeof(long)) return (long)u;
        // Enum.ToObject also takes numbers with no named member, so an unknown value is kept as a
        // bare number.
        if (Type.IsEnum) return Enum.ToObject(Type, (int)u);
        return (int)u;
      }
    }
  }
}
