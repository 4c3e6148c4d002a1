/*
 * Wraps a JObject holding a JSON array in an index-based API: put overloads append a value and
 * return the same wrapper so calls can be chained, and typed getters read an element back. Every
 * getter first checks that the index is within 0..Count-1 and throws JSONException otherwise.
 * Numeric and boolean getters parse the element's str when it is a string, and otherwise read its
 * n or b field.
 */
using System;

namespace feudals2 {
	public class JSONArray {

		/// <summary>
		/// The node behind this wrapper; every put, get and length call goes through it.
		/// </summary>
		public JObject obj;

		public JSONArray() {
			obj = new JObject(JObject.Type.ARRAY);
		}

		/// <summary>
		/// Stores the given node as is; getJSONArray uses this to wrap an element.
		/// </summary>
		public JSONArray(JObject obj) {
			this.obj = obj;
		}

        public JSONArray(string str)
		{
			obj = new JObject(str, -2, false, false);
		}

		public JSONArray put(float value) {
			obj.Add(value);
			return this;
		}

		public JSONArray put(int value) {
			obj.Add(value);
			return this;
		}

		public JSONArray put(bool value) {
			obj.Add(value);
			return this;
		}

        public JSONArray put(string value)
		{
			obj.Add(value);
			return this;
		}

		/// <summary>
		/// Adds the other wrapper's node, so a null value throws NullReferenceException.
		/// </summary>
		public JSONArray put(JSONObject value) {
			obj.Add(value.obj);
			return this;
		}

		public JSONArray put(JSONArray value) {
			obj.Add(value.obj);
			return this;
		}

		public bool getBoolean(int index) {
			// Example: with 3 elements, index 3 fails the Count > index test and the message
			// reports max index 2.
			if (index >= 0 && obj.Count > index) {
				if (obj[index].IsString) {
					// A string element such as "true" goes through bool.Parse, which throws
					// FormatException for other text.
					return bool.Parse(obj[index].str);
				} else {
					return obj[index].b;
				}
			} else throw new JSONException("Index out of range. Max index is " + (obj.Count-1) + ". This index = " + index);
		}

		public int getInt(int index) {
			if (index >= 0 && obj.Count > index) {
				if (obj[index].IsString) {
					return int.Parse(obj[index].str);
				} else {
					// The cast truncates toward zero, so a stored 2.9 gives 2.
					return (int)obj[index].n;
				}
			} else throw new JSONException("Index out of range. Max index is " + (obj.Count-1) + ". This index = " + index);
		}

		public long getLong(int index) {
			if (index >= 0 && obj.Count > index) {
				if (obj[index].IsString) {
					return long.Parse(obj[index].str);
				} else {
					return (long)obj[index].n;
				}
			} else throw new JSONException("Index out of range. Max index is " + (obj.Count-1) + ". This index = " + index);
		}

		public float getFloat(int index) {
			if (index >= 0 && obj.Count > index) {
				if (obj[index].IsString) {
					// InvariantCulture makes "1.5" parse the same way under cultures that use a
					// comma as the decimal separator.
					return float.Parse(obj[index].str, System.Globalization.CultureInfo.InvariantCulture);
				} else {
					return (float)obj[index].n;
				}
			} else throw new JSONException("Index out of range. Max index is " + (obj.Count-1) + ". This index = " + index);
		}

		public double getDouble(int index) {
			if (index >= 0 && obj.Count > index) {
				if (obj[index].IsString) {
					return double.Parse(obj[index].str, System.Globalization.CultureInfo.InvariantCulture);
				} else {
					return obj[index].n;
				}
			} else throw new JSONException("Index out of range. Max index is " + (obj.Count-1) + ". This index = " + index);
		}

        public string getString(int index)
		{
            if (index >= 0 && obj.Count > index)
            {
                // Unescapes the stored text; getStringWithoutEscapes returns the same element
                // exactly as stored.
                return JSONObject.JsonUnEscape(obj[index].str);
            }
            else throw new JSONException("Index out of range. Max index is " + (obj.Count - 1) + ". This index = " + index);
		}

        public string getStringWithoutEscapes(int index)
		{
            if (index >= 0 && obj.Count > index)
            {
                return obj[index].str;
            }
            else throw new JSONException("Index out of range. Max index is " + (obj.Count - 1) + ". This index = " + index);
		}

        private string pattern = "\\\\(\\\"|\\\\|\\')";
        private string replacement = "$1";

		public JSONObject getJSONObject(int index) {
			if (index >= 0 && obj.Count > index) {
				return new JSONObject(obj[index]);
			} else throw new JSONException("Index out of range. Max index is " + (obj.Count-1) + ". This index = " + index);
		}

		public JSONArray getJSONArray(int index) {
			if (index >= 0 && obj.Count > index) {
				return new JSONArray(obj[index]);
			} else throw new JSONException("Index out of range. Max index is " + (obj.Count-1) + ". This index = " + index);
		}

		public bool isNull(int index) {
			if (index >= 0 && obj.Count > index) {
				// Reports whether the element itself is a JSON null; an index out of range still
				// throws.
				return obj[index].IsNull;
			} else throw new JSONException("Index out of range. Max index is " + (obj.Count-1) + ". This index = " + index);
		}

		public int length() {
			return obj.Count;
		}

		public string toString() {
			return obj.ToString();
		}

        /// <summary>
        /// Matches toString, so both give the node's own text form.
        /// </summary>
        public override string ToString()
        {
            return obj.ToString();
        }

	}
}
