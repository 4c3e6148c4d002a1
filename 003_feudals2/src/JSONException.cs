/*
 * Exception type that prefixes any supplied message with "JSONException: ".
 */
using System;

namespace feudals2
{
	class JSONException : System.Exception {
		/// <summary>
		/// No prefix here; the base default message is used.
		/// </summary>
		public JSONException() : base() {}
        public JSONException(string message) : base("JSONException: " + message) { }
	}
}
