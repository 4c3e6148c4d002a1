// Plain stand-in of the Feudals 2 game server: builds the protocol's binary messages from JSON with the project's own
// message classes (002_Comsynelixproto): each JSON key names a property of the message.
using System;
using System.Collections;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Com.synelix.proto;

namespace GameServer
{
    /// <summary>
    /// Builds protocol messages by reflection: ToBytes finds the named type in the assembly of
    /// Server, and Convert fills its properties from the JSON keys, recursing into nested messages
    /// and lists; InlineMessages walks an answer and replaces each object tagged "$proto" with the
    /// base64 of that message.
    /// </summary>
    public static class ProtoJson
    {
        public static byte[] ToBytes(string type, JsonNode json)
        {
            return ((Message)Convert(typeof(Server).Assembly.GetType("Com.synelix.proto." + type, true), json)).toByteArray();
        }

        // An answer's object written as {"$proto": "DataPack", ...} is sent as the base64 of that message.
        public static string InlineMessages(string text)
        {
            JsonNode root = JsonNode.Parse(text);
            return Inline(root).ToJsonString();
        }

        static JsonNode Inline(JsonNode node)
        {
            if (node is JsonObject obj)
            {
                if (obj["$proto"] != null)
                {
                    string type = (string)obj["$proto"];
                    obj.Remove("$proto");
                    return JsonValue.Create(System.Convert.ToBase64String(ToBytes(type, obj)));
                }
                foreach (string key in obj.Select(kv => kv.Key).ToList()) obj[key] = Inline(obj[key]?.DeepClone());
            }
            else if (node is JsonArray array)
                for (int i = 0; i < array.Count; i++) array[i] = Inline(array[i]?.DeepClone());
            return node;
        }

        static object Convert(Type type, JsonNode node)
        {
            if (typeof(Message).IsAssignableFrom(type))
            {
                object message = Activator.CreateInstance(type);
                foreach (var field in node.AsObject())
                {
                    var property = type.GetProperty(field.Key) ?? throw new ArgumentException(type.Name + " has no field " + field.Key);
                    property.SetValue(message, Convert(property.PropertyType, field.Value));
                }
                return message;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (JsonNode item in node.AsArray()) list.Add(Convert(type.GetGenericArguments()[0], item));
                return list;
            }
            JsonElement value = node.GetValue<JsonElement>();
            if (type.IsEnum)
                return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt32());
            if (type == typeof(string)) return value.ValueKind == JsonValueKind.String ? value.GetString() : node.ToJsonString();
            if (type == typeof(byte[])) return System.Convert.FromBase64String(value.GetString());
            if (type == typeof(bool)) return value.GetBoolean();
            return System.Convert.ChangeType(value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText(),
                type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
