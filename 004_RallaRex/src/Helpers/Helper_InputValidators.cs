/*
 * Two character-class checks on user-entered text. Both reject null or empty strings and return
 * false at the first character outside the allowed set.
 */
using System;
using System.Linq;
using System.Security.Policy;

namespace RallaRex.Helpers
{
    internal static class Helper_InputValidators
    {
        // Printable characters: printable ASCII only (from space to tilde)
        public static Boolean ValidateString_IsAsciiPrintable(String s)
        {
            if (s == null || s == String.Empty)
            {
                return false;
            }
            for (int i = 0; i < s.Length; i++)
            {
                // Allowed codes are 32 to 126 inclusive, so tab, newline and any non-ASCII letter
                // such as 'é' fail.
                if (s[i] < 32 || s[i] >= 127)
                {
                    return false;
                }
            }
            return true;
        }

        // Alphanumeric characters and space
        public static Boolean ValidateString_IsAlphanumericOnly(String s)
        {
            if (s == null || s == String.Empty)
            {
                return false;
            }
            for (int i = 0; i < s.Length; i++)
            {
                // A character passes if its code is in 65–122, in 48–57 (digits), or is exactly 32
                // (space). For example, "Zone 2" passes and "Zone-2" fails on '-' (45).
                if (((s[i] < 65 || s[i] >= 123) && (s[i] < 48 || s[i] >= 58) && s[i] != 32))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
