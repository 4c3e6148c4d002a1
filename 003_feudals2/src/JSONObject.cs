using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace feudals2 {
	// org.json's JSONObject over JObject, the twin of JSONArray: a getter of a missing key throws JSONException,
	// a number given as a string is converted, a null value reads as null / 0 / false.
	public class JSONObject {

		public JObject obj;

		public JSONObject() {
			obj = new JObject(JObject.Type.OBJECT);
		}

		public JSONObject(JObject obj) {
			this.obj = obj;
		}

		public JSONObject(string str) {
			obj = new JObject(str, -2, false, false);
		}

		private JObject value(string key) {
			JObject field = obj.GetField(key);
			if (field == null)
				throw new JSONException("JSONObject[\"" + key + "\"] not found.");
			return field;
		}

		public bool has(string key) {
			return obj.HasField(key);
		}

		// true when the key is missing or its value is null
		public bool isNull(string key) {
			JObject field = obj.GetField(key);
			return field == null || field.IsNull;
		}

		public List<string> getKeys() {
			return obj.keys == null ? new List<string>() : new List<string>(obj.keys);
		}

		public bool getBoolean(string key) {
			JObject field = value(key);
			if (field.IsString) {
				return bool.Parse(field.str);
			} else {
				return field.b;
			}
		}

		public int getInt(string key) {
			JObject field = value(key);
			if (field.IsString) {
				return int.Parse(field.str, CultureInfo.InvariantCulture);
			} else {
				return (int)field.n;
			}
		}

		public long getLong(string key) {
			JObject field = value(key);
			if (field.IsString) {
				return long.Parse(field.str, CultureInfo.InvariantCulture);
			} else if (field.useInt) {
				return field.i;
			} else {
				return (long)field.n;
			}
		}

		public float getFloat(string key) {
			JObject field = value(key);
			if (field.IsString) {
				return float.Parse(field.str, CultureInfo.InvariantCulture);
			} else {
				return (float)field.n;
			}
		}

		public double getDouble(string key) {
			JObject field = value(key);
			if (field.IsString) {
				return double.Parse(field.str, CultureInfo.InvariantCulture);
			} else {
				return field.n;
			}
		}

		public string getString(string key) {
			return JsonUnEscape(text(value(key)));
		}

		public string getStringWithoutEscapes(string key) {
			return text(value(key));
		}

		// a string or number as written, null for null, anything else as its JSON text
		private static string text(JObject field) {
			if (field.IsNull)
				return null;
			if (field.IsString || field.IsNumber)
				return field.str;
			return field.ToString();
		}

		public JSONObject getJSONObject(string key) {
			return new JSONObject(value(key));
		}

		public JSONArray getJSONArray(string key) {
			return new JSONArray(value(key));
		}

		public JSONObject put(string key, string value) {
			obj.SetField(key, single(v => v.Add(value)));
			return this;
		}

		public JSONObject put(string key, int value) {
			obj.SetField(key, single(v => v.Add(value)));
			return this;
		}

		public JSONObject put(string key, long value) {
			obj.SetField(key, single(v => v.Add(value)));
			return this;
		}

		public JSONObject put(string key, bool value) {
			obj.SetField(key, single(v => v.Add(value)));
			return this;
		}

		public JSONObject put(string key, JSONObject value) {
			obj.SetField(key, value.obj);
			return this;
		}

		// a lone value made by JObject (through a one-element array)
		private static JObject single(Action<JObject> add) {
			JObject array = new JObject(JObject.Type.ARRAY);
			add(array);
			return array[0];
		}

		private const string pattern = "\\\\(\\\"|\\\\|\\')";
		private const string replacement = "$1";

		// undoes the escaping of quotes, apostrophes and backslashes (\" \' \\) the server adds to texts
		public static string JsonUnEscape(string str) {
			if (str == null)
				return null;
			return Regex.Replace(str, pattern, replacement);
		}

		public override string ToString() {
			return obj.ToString();
		}
	}
}
