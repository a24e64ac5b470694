using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IXMEBEX.Aurora.LuceneLibrary
{
    /// <summary>
    /// Normalises raw search text before it reaches the parser, by rewriting operator words and
    /// symbols.
    /// </summary>
    public class QueryFormatter
    {
        public static string FormatInputQuery(string input) 
        {
            List<string> strSplitList = new List<string>();

            // Matches either a double-quoted phrase, taken whole and lazily up to the next quote
            // (optionally preceded by a prefix such as a field name or bracket), or a run of
            // non-whitespace. Trailing whitespace is consumed, so phrases survive intact and
            // their spaces are kept.
            string strRegex = "([^\"\\s]+\".+?\"\\S*|[^\"]\\S*|\".+?\")\\s*";

            MatchCollection myMatch = Regex.Matches(input, strRegex);

            foreach(Match m in myMatch)
            {
                string str = m.Value;
                // Only whole tokens are rewritten, so "a&b" or a quoted "and" stays as typed. "x
                // and y || z" becomes "x AND y OR z".
                str=FormatOperators(str);
                strSplitList.Add(str.Trim());
            }
            return (FormatReturnString(strSplitList));
        }

        static string FormatOperators(string val)
        {
            // Matching ignores case, so "And", "AND" and "and" all become AND. The symbol "!="
            // maps to NOT.
            switch (val.ToLower().Trim())
            {
                case "and":
                case "&":
                            val = "AND";
                    break;
                case "or":
                case "||":
                        val = "OR";
                    break;
                case "not":
                case "!=":
                        val = "NOT";
                    break;
            }

            return val;
        }

        /// <summary>
        /// Joins tokens with single spaces, collapsing runs of whitespace between them. An empty
        /// list yields an empty string.
        /// </summary>
        static string FormatReturnString(List<string> list)
        {
            string retString = string.Empty;

            for (int i = 0; i < list.Count; i++)
            {
                retString += list[i];
                if (i < list.Count - 1)
                {
                    retString += " ";
                }
            }

            return retString;
        }
    }
}
