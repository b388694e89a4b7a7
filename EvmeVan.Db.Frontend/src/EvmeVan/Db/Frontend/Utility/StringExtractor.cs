/*
 * Pulls each double-quoted phrase out of a search text into a list and returns the text left
 * outside the quotes.
 */
using System;
using System.Collections.Generic;

namespace EvmeVan.Db.Frontend.Utility
{
    class StringExtractor
    {
        public static string ExtractDoubleQuotedString (string text, IList<string> result) {
            if (text.IndexOf ("\"", StringComparison.CurrentCulture) != -1) {
                int end;
                do {
                    int begin = text.IndexOf ("\"", StringComparison.CurrentCulture);
                    // Searching from begin + 1 pairs each quote with the next one. An unpaired
                    // quote gives -1, which ends the loop and stays in the returned text.
                    end = text.IndexOf ("\"", begin + 1, StringComparison.CurrentCulture);
                    if (end != -1) {
                        string temp = text.Substring (begin, end - begin);
                        temp = temp.Replace ("\"", string.Empty).Trim ();
                        result.Add (temp);

                        // Example: a "b c" d adds b c and leaves a  d with two spaces, because
                        // only the ends are trimmed.
                        text = text.Remove (begin, end + 1 - begin).Trim ();
                    }
                } while (end != -1);
            }

            return text;
        }
    }
}
