using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace BelvaLor.Helpers
{
    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
    {
        public NumberCaseInsensitiveComparer()
            : base()
        {
        }

        /// <summary>
        /// This hides the base method rather than overriding it. Calls through IComparer or a
        /// CaseInsensitiveComparer reference use plain text comparison.
        /// </summary>
        public new int Compare(object x, object y)
        {
            if (x is string)
            {
                // The pattern is unanchored, so a dd.mm.yyyy date anywhere in the text counts.
                // DateTime.Parse then uses the current culture.
                if (IsDateFormat((string)x) &&
                    y is string && IsDateFormat((string)y))
                {
                    return base.Compare(DateTime.Parse((string)x), DateTime.Parse((string)y));
                }
                else if (IsWholeNumber((string)x))
                {
                    if (y is string && IsWholeNumber((string)y))
                    {
                        // Digit strings above int.MaxValue, e.g. "3000000000", make
                        // Convert.ToInt32 throw.
                        return base.Compare(Convert.ToInt32(x), Convert.ToInt32(y));
                    }
                }
            }
            // Mixed pairs such as a date and a number compare as text.
            return base.Compare(x, y);
        }

        private bool IsWholeNumber(String strNumber)
        {
            if (strNumber == null || strNumber.Length == 0)
            {
                return false;
            }
            // Only ASCII digits qualify, so "-5" compares as text.
            Regex objNotWholePattern = new Regex("[^0-9]");
            return !objNotWholePattern.IsMatch(strNumber);
        }

        private bool IsDateFormat(String text)
        {
            if (text == null || text.Length == 0)
                return false;

            Regex objNotDatePattern = new Regex("(0[1-9]|[12][0-9]|3[01])[- /.](0[1-9]|1[012])[- /.](19|20)\\d\\d");
            return objNotDatePattern.IsMatch(text);
        }
    }
}
