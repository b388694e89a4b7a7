/*
 * Splits strings on delimiter characters; the second overload also keeps text between a pair of
 * compound delimiters as one unsplit token, passing only the stretches outside such pairs to the
 * first overload.
 */
using System.Collections.Generic;

namespace EvmeVan.Utilities
{
    public class StringTokenizer
    {
        /// <summary>
        /// Null or empty input gives an empty array, but whitespace-only input trims to "" and
        /// gives one empty token; adjacent delimiters also produce empty tokens.
        /// </summary>
        public static string[] TokenizeString(string value, params char[] delimiter)
        {
            var tokenizedStrings = new List<string>();
            if (!string.IsNullOrEmpty(value))
            {
                var fields = value.Trim().Split(delimiter);
                
                foreach (var field in fields)
                {
                    tokenizedStrings.Add(field);
                }
            }
            return tokenizedStrings.ToArray();
        }

        public static string[] TokenizeString(string value, char[] delimiter, char compoundDelimiter)
        {
            var tokenizedStrings = new List<string>();

            if (!string.IsNullOrEmpty(value))
            {
                int i = 0;
                do
                {
                    // With ',' and '\'', "a,'b c',d" gives "a", "", "b c", "", "d": plain
                    // stretches are trimmed then split, and quoted text is added unchanged.
                    int indexOfCompoundDelimiter = value.IndexOf(compoundDelimiter, i);

                    if (indexOfCompoundDelimiter >= 0)
                    {
                        tokenizedStrings.AddRange(TokenizeString(value.Substring(i, indexOfCompoundDelimiter - i).Trim(), delimiter));

                        int indexOfRightDelimiter = value.IndexOf(compoundDelimiter, indexOfCompoundDelimiter + 1);
                        if (indexOfRightDelimiter > 0)
                        {
                            tokenizedStrings.Add(value.Substring(indexOfCompoundDelimiter + 1, indexOfRightDelimiter - indexOfCompoundDelimiter - 1));
                            i = indexOfRightDelimiter + 1;
                        }
                        else
                        {
                            // An unclosed compound delimiter ends the scan and keeps the rest with
                            // an added closing delimiter, so "x 'y" split on spaces gives "x" and
                            // "'y'".
                            tokenizedStrings.Add(value.Substring(indexOfCompoundDelimiter) + compoundDelimiter);
                            break;
                        }
                    }
                    else
                    {
                        tokenizedStrings.AddRange(TokenizeString(value.Substring(i), delimiter));
                        break; // quit
                    }
                } while (i > 0);
            }

            return tokenizedStrings.ToArray();
        }
    }
}
