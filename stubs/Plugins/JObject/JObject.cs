// Replacement of the "JSON Object" library for Unity (renamed JObject in this project): parses and prints JSON; own code written from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// A JSON value: null, string, number, bool, array (list) or object (keys + list, in order).
/// A string's <c>str</c> is its plain value (escapes are undone when parsing and made when printing).
/// A number keeps its text in <c>str</c>, its value in <c>n</c> and, when it is whole and fits, in <c>i</c>
/// (<c>useInt</c>), so long ids survive a parse and a print unchanged.
/// Malformed text throws FormatException; empty text gives a NULL value.
/// </summary>
public class JObject
{
    /// <summary>
    /// The library's Type also has BAKED; this stub has only these six values.
    /// </summary>
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    public Type type = Type.NULL;
    public List<JObject> list;
    public List<string> keys;
    public string str;
    public double n;
    public long i;
    public bool useInt;
    public bool b;

    public JObject()
    {
    }

    public JObject(Type t)
    {
        type = t;
        if (t == Type.ARRAY || t == Type.OBJECT)
            list = new List<JObject>();
        if (t == Type.OBJECT)
            keys = new List<string>();
    }

    /// <summary>Parses the text. maxDepth, storeExcessLevels and strict are the library's arguments and change nothing here.</summary>
    public JObject(string text, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
    {
        if (text == null || text.Trim().Length == 0)
            return;
        int pos = 0;
        ParseValue(this, text, ref pos);
        SkipSpace(text, ref pos);
        if (pos < text.Length)
            throw new FormatException("JSON: unexpected text at " + pos);
    }

    public bool IsNull { get { return type == Type.NULL; } }
    public bool IsString { get { return type == Type.STRING; } }
    public bool IsNumber { get { return type == Type.NUMBER; } }
    public bool IsBool { get { return type == Type.BOOL; } }
    public bool IsArray { get { return type == Type.ARRAY; } }
    public bool IsObject { get { return type == Type.OBJECT; } }

    /// <summary>
    /// A value with no list (string, number, bool or null) counts 0 here, where the library gives
    /// -1.
    /// </summary>
    public int Count { get { return list == null ? 0 : list.Count; } }

    /// <summary>
    /// An index past the end throws ArgumentOutOfRangeException here, from List, where the library
    /// gives null; on a value with no list it throws NullReferenceException.
    /// </summary>
    public JObject this[int index] { get { return list[index]; } }

    public JObject this[string name] { get { return GetField(name); } }

    // ----- building -----

    private static JObject Str(string value)
    {
        if (value == null) return new JObject();
        JObject o = new JObject();
        o.type = Type.STRING;
        o.str = value;
        return o;
    }

    private static JObject Num(string text)
    {
        JObject o = new JObject();
        o.type = Type.NUMBER;
        o.str = text;
        o.n = double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        if (text.IndexOfAny(new char[] { '.', 'e', 'E' }) < 0 && long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out o.i))
            o.useInt = true;
        return o;
    }

    private static JObject Bool(bool value)
    {
        JObject o = new JObject();
        o.type = Type.BOOL;
        o.b = value;
        return o;
    }

    private static string Text(double d)
    {
        return d.ToString("R", CultureInfo.InvariantCulture);
    }

    public void Add(string value) { Add(Str(value)); }
    public void Add(int value) { Add(Num(value.ToString(CultureInfo.InvariantCulture))); }
    public void Add(long value) { Add(Num(value.ToString(CultureInfo.InvariantCulture))); }
    public void Add(float value) { Add(Num(value.ToString("R", CultureInfo.InvariantCulture))); }
    public void Add(double value) { Add(Num(Text(value))); }
    public void Add(bool value) { Add(Bool(value)); }

    /// <summary>Appends to an array (a NULL value becomes an empty array first).</summary>
    public void Add(JObject value)
    {
        if (type == Type.NULL)
        {
            type = Type.ARRAY;
            list = new List<JObject>();
        }
        // A string, number, bool or object throws here, where the library turns the value into an
        // array and appends.
        if (type != Type.ARRAY)
            throw new InvalidOperationException("JSON: Add on a " + type);
        // A null argument is stored as a NULL entry here, so it prints as null; the library skips
        // a null argument and adds nothing.
        list.Add(value ?? new JObject());
    }

    public void AddField(string name, string value) { AddField(name, Str(value)); }
    public void AddField(string name, int value) { AddField(name, Num(value.ToString(CultureInfo.InvariantCulture))); }
    public void AddField(string name, long value) { AddField(name, Num(value.ToString(CultureInfo.InvariantCulture))); }
    public void AddField(string name, float value) { AddField(name, Num(value.ToString("R", CultureInfo.InvariantCulture))); }
    public void AddField(string name, double value) { AddField(name, Num(Text(value))); }
    public void AddField(string name, bool value) { AddField(name, Bool(value)); }

    /// <summary>Appends a field to an object (a NULL value becomes an empty object first).</summary>
    public void AddField(string name, JObject value)
    {
        if (type == Type.NULL)
        {
            type = Type.OBJECT;
            list = new List<JObject>();
            keys = new List<string>();
        }
        // A value that is neither NULL nor an object throws here, where the library turns it into
        // an object, an array's indexes becoming its keys.
        if (type != Type.OBJECT)
            throw new InvalidOperationException("JSON: AddField on a " + type);
        keys.Add(name);
        // A null argument is stored as a NULL field here; the library ignores a null argument and
        // adds no field.
        list.Add(value ?? new JObject());
    }

    /// <summary>Replaces the field's value, or adds the field when it is not there.</summary>
    public void SetField(string name, JObject value)
    {
        int index = keys == null ? -1 : keys.IndexOf(name);
        if (index < 0)
            AddField(name, value);
        else
            list[index] = value ?? new JObject();
    }

    public bool HasField(string name)
    {
        return type == Type.OBJECT && keys.Contains(name);
    }

    /// <summary>The field's value, or null when there is no such field.</summary>
    public JObject GetField(string name)
    {
        if (type != Type.OBJECT) return null;
        int index = keys.IndexOf(name);
        return index < 0 ? null : list[index];
    }

    // ----- printing -----

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        Print(sb);
        return sb.ToString();
    }

    private void Print(StringBuilder sb)
    {
        switch (type)
        {
            case Type.STRING:
                PrintString(sb, str);
                break;
            case Type.NUMBER:
                sb.Append(str ?? (useInt ? i.ToString(CultureInfo.InvariantCulture) : Text(n)));
                break;
            case Type.BOOL:
                sb.Append(b ? "true" : "false");
                break;
            case Type.ARRAY:
                sb.Append('[');
                for (int k = 0; k < list.Count; k++)
                {
                    if (k > 0) sb.Append(',');
                    list[k].Print(sb);
                }
                sb.Append(']');
                break;
            case Type.OBJECT:
                sb.Append('{');
                for (int k = 0; k < list.Count; k++)
                {
                    if (k > 0) sb.Append(',');
                    PrintString(sb, keys[k]);
                    sb.Append(':');
                    list[k].Print(sb);
                }
                sb.Append('}');
                break;
            default:
                sb.Append("null");
                break;
        }
    }

    private static void PrintString(StringBuilder sb, string s)
    {
        sb.Append('"');
        foreach (char c in s)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                default:
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }

    // ----- parsing -----

    private static void SkipSpace(string s, ref int pos)
    {
        while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++;
    }

    private static FormatException Error(string s, int pos, string what)
    {
        return new FormatException("JSON: " + what + " at " + pos + " in: " + (s.Length > 200 ? s.Substring(0, 200) + "..." : s));
    }

    private static void ParseValue(JObject into, string s, ref int pos)
    {
        SkipSpace(s, ref pos);
        if (pos >= s.Length) throw Error(s, pos, "value expected");
        char c = s[pos];
        if (c == '{')
        {
            into.type = Type.OBJECT;
            into.list = new List<JObject>();
            into.keys = new List<string>();
            pos++;
            SkipSpace(s, ref pos);
            if (pos < s.Length && s[pos] == '}') { pos++; return; }
            while (true)
            {
                SkipSpace(s, ref pos);
                if (pos >= s.Length || s[pos] != '"') throw Error(s, pos, "field name expected");
                string key = ParseString(s, ref pos);
                SkipSpace(s, ref pos);
                if (pos >= s.Length || s[pos] != ':') throw Error(s, pos, "':' expected");
                pos++;
                JObject value = new JObject();
                ParseValue(value, s, ref pos);
                into.keys.Add(key);
                into.list.Add(value);
                SkipSpace(s, ref pos);
                if (pos < s.Length && s[pos] == ',') { pos++; continue; }
                if (pos < s.Length && s[pos] == '}') { pos++; return; }
                throw Error(s, pos, "',' or '}' expected");
            }
        }
        if (c == '[')
        {
            into.type = Type.ARRAY;
            into.list = new List<JObject>();
            pos++;
            SkipSpace(s, ref pos);
            if (pos < s.Length && s[pos] == ']') { pos++; return; }
            while (true)
            {
                JObject value = new JObject();
                ParseValue(value, s, ref pos);
                into.list.Add(value);
                SkipSpace(s, ref pos);
                if (pos < s.Length && s[pos] == ',') { pos++; continue; }
                if (pos < s.Length && s[pos] == ']') { pos++; return; }
                throw Error(s, pos, "',' or ']' expected");
            }
        }
        if (c == '"')
        {
            into.type = Type.STRING;
            into.str = ParseString(s, ref pos);
            return;
        }
        if (c == '-' || (c >= '0' && c <= '9'))
        {
            int start = pos;
            pos++;
            while (pos < s.Length && ("0123456789.eE+-".IndexOf(s[pos]) >= 0)) pos++;
            string text = s.Substring(start, pos - start);
            double d;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                throw Error(s, start, "bad number '" + text + "'");
            JObject num = Num(text);
            into.type = Type.NUMBER;
            into.str = num.str;
            into.n = num.n;
            into.i = num.i;
            into.useInt = num.useInt;
            return;
        }
        if (string.CompareOrdinal(s, pos, "true", 0, 4) == 0) { into.type = Type.BOOL; into.b = true; pos += 4; return; }
        if (string.CompareOrdinal(s, pos, "false", 0, 5) == 0) { into.type = Type.BOOL; into.b = false; pos += 5; return; }
        if (string.CompareOrdinal(s, pos, "null", 0, 4) == 0) { into.type = Type.NULL; pos += 4; return; }
        throw Error(s, pos, "unexpected '" + c + "'");
    }

    private static string ParseString(string s, ref int pos)
    {
        pos++; // opening quote
        StringBuilder sb = new StringBuilder();
        while (pos < s.Length)
        {
            char c = s[pos++];
            if (c == '"') return sb.ToString();
            if (c != '\\') { sb.Append(c); continue; }
            if (pos >= s.Length) break;
            char e = s[pos++];
            switch (e)
            {
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'u':
                    if (pos + 4 > s.Length) throw Error(s, pos, "bad \\u escape");
                    sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    pos += 4;
                    break;
                default: sb.Append(e); break; // \" \\ \/ and the rest as themselves
            }
        }
        throw Error(s, pos, "unterminated string");
    }
}
