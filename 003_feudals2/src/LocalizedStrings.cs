/*
 * Holds the localized text table as a static id-to-string map. It is filled in bulk from a proto
 * message or one entry at a time, and read by key with an optional single format parameter.
 */
using System;
using System.Collections.Generic;

namespace feudals2
{

	public class LocalizedStrings
	{
        private static Dictionary<int, string> strings = new Dictionary<int, string>();
        private static int version = -1;
        private static string locale = string.Empty;
		private static Com.synelix.proto.LocalizedStrings tempProto = null;

        internal static bool putStrings(Com.synelix.proto.LocalizedStrings p)
        {
            // A null or empty message returns false and keeps the current table untouched.
            if (p == null || p.Text.Count < 1)
                return false;

            // The table is cleared before adding, so a duplicate key in the message makes Add
            // throw and leaves the table partly filled.
            strings.Clear();
            version = p.Version;
            locale = p.Locale;

			for (var i = 0; i < p.Text.Count; i++)
            {
				strings.Add(p.Text[i].Key, p.Text[i].Value);
            }
			tempProto = p;
        
			return true;
        }

		public static void putString(int key, string value)
		{
			strings.Add (key, value);
		}

        public static string getString(int key)
        {
            if (!strings.ContainsKey(key))
                return "No such string!";

            return strings[key];
        }

		public static string getString(int key, string param1)
		{
			if (!strings.ContainsKey(key))
				return "No such string!";

			if (param1 == null || param1.Equals(string.Empty))
				return strings[key];

			try
			{
				string s = strings[key];
				// Replaces {0} with param1; for example, "Level {0}" with "5" gives "Level 5". A
				// format error is logged and null is returned.
				return string.Format(s, param1);
			}
			catch (Exception e)
			{
				Log.e("LocalizedStrings :try to get string " + key +" ["+strings[key]+"] with subst [" + param1+"]");
				Log.e(e.StackTrace);
				return null;
			}
		}

    }

}
