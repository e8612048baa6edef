using System;
using System.Text.RegularExpressions;

namespace Core
{
    public class Tools
    {
        /// <summary>
        /// if a string contains more than one/collective whitespaces, these are masked to one only.
        /// The result is returned as a new string.
        /// </summary>
        /// <param name="s">The target string.</param>
        /// <returns>The trimmed string</returns>
        public static string trimInsideString(string s)
        {
            // Trim first so leading and trailing whitespace do not turn into single spaces.
            // Example: "  big   cat " becomes "big cat". A null input throws.
            string r = s.Trim();
            // \s also matches tabs and newlines, so they turn into spaces too.
            Regex rx = new Regex(@"\s+");
            return rx.Replace(r, " ");
        }

        /// <summary>
        /// Trims the inside strings of an array. It does this by using the trimInsideString(string s) for each element.
        /// </summary>
        /// <param name="ss">An array containing strings.</param>
        /// <returns>A new array containing the trimmed strings</returns>
        public static string[] trimInsideString(string[] ss)
        {
            string[] newArray = new string[ss.Length];
            for (int i = 0; i < ss.Length; i++)
            {
                newArray[i] = trimInsideString(ss[i]);
            }
            return newArray;
        }
    }
}
