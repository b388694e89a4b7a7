/*
 * Reports whether a string contains any character Char.IsDigit accepts, returning false for null;
 * for example "ab3" gives true and "   " gives false.
 */
using System;

namespace EvmeVan.Utilities
{
    public class StringHelper
    {
        public static bool HasDigit(string text)
        {
            if (text == null)
            {
                return false;
            }
            
            string trimmedText = text.Trim();
            for (int i = 0; i < trimmedText.Length; i++)
            {
                char c = trimmedText[i];
                if (Char.IsDigit(c))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
