/*
 * Splits text on a regular expression and can drop trailing empty pieces: "a,b,," split on ","
 * gives four pieces, trimmed to "a" and "b". An all-empty result such as ",," keeps all three
 * pieces.
 */
using System;
using System.Text.RegularExpressions;

    internal static class StringHelperClass
    {
        #region split

        // Split
        internal static string[] StringSplit(string source, string regexDelimiter, bool trimTrailingEmptyStrings) 
        {
            string[] splitArray = Regex.Split(source, regexDelimiter);

            if (trimTrailingEmptyStrings) 
		    {
                if (splitArray.Length > 1) 
				{ 
					for (int i = splitArray.Length; i > 0; i--) 
					{
						if (splitArray[i-1].Length > 0) 
						{
							if (i < splitArray.Length)
                                Array.Resize(ref splitArray, i);

							break;
						}
					}
				}
            }

            return splitArray;
        }

        #endregion
    }
