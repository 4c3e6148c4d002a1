// Stand-in of the Unity engine (UnityEngine): AndroidJavaObject; it knows only java.util.Locale, whose default
// is the language of the environment (LANG), so that Locale.getDefault().getDisplayLanguage(Locale.US) answers e.g. "Russian".
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal string locale;

        internal AndroidJavaObject(string locale) { this.locale = locale; }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getDisplayLanguage" && locale != null)
            {
                try { return (T)(object)CultureInfo.GetCultureInfo(locale).EnglishName; }
                catch (CultureNotFoundException) { return (T)(object)(locale == "ru" ? "Russian" : "English"); }
            }
            return default(T);
        }
    }
}
