/*
 * Orders values for sorting, treating two strings that both contain a dd.mm.yyyy date as dates and
 * two pure digit strings as numbers. Every other pair, including non-strings and mixed kinds, goes
 * to the case-insensitive base comparison. Dates become a yyyymmdd integer, and digit strings are
 * compared by length after their leading zeros are stripped, so no value is parsed into a
 * fixed-size number.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace BelvaLor.Helpers
{
    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
    {
        // A dd.mm.yyyy date, with '-', ' ', '/' or '.' between its parts.
        private static readonly Regex DatePattern = new Regex("(0[1-9]|[12][0-9]|3[01])[- /.](0[1-9]|1[012])[- /.](19|20)\\d\\d");

        public NumberCaseInsensitiveComparer()
            : base()
        {
        }

        /// <summary>
        /// Declared with new, so it hides rather than overrides the base method. Calls through a
        /// NumberCaseInsensitiveComparer reference reach it, while calls through IComparer go to
        /// CaseInsensitiveComparer.Compare.
        /// </summary>
        public new int Compare(object x, object y)
        {
            if (x is string)
            {
                // The pattern is unanchored, so a dd.mm.yyyy date anywhere in the text counts.
                // The matched date is compared by year, month and day.
                if (IsDateFormat((string)x) &&
                    y is string && IsDateFormat((string)y))
                {
                    return base.Compare(DateSortKey((string)x), DateSortKey((string)y));
                }
                else if (IsWholeNumber((string)x))
                {
                    if (y is string && IsWholeNumber((string)y))
                    {
                        // Digit strings of any length compare by numeric value.
                        return CompareWholeNumbers((string)x, (string)y);
                    }
                }
            }
            return base.Compare(x, y);
        }

        private bool IsWholeNumber(String strNumber)
        {
            if (strNumber == null || strNumber.Length == 0)
            {
                return false;
            }
            Regex objNotWholePattern = new Regex("[^0-9]");
            return !objNotWholePattern.IsMatch(strNumber);
        }

        private int CompareWholeNumbers(string a, string b)
        {
            // "007" and "10" become "7" and "10", and the shorter one sorts first. "0" and "000"
            // both become empty and compare equal. For equal lengths an ordinal comparison of
            // digits matches numeric order.
            a = a.TrimStart('0');
            b = b.TrimStart('0');
            if (a.Length != b.Length)
            {
                return a.Length.CompareTo(b.Length);
            }
            return Math.Sign(string.CompareOrdinal(a, b));
        }

        private int DateSortKey(string text)
        {
            string value = DatePattern.Match(text).Value;
            // The match is always ten characters, so fixed offsets give year, month and day. For
            // example, "05.03.2021" gives 20210305.
            return int.Parse(value.Substring(6, 4)) * 10000
                + int.Parse(value.Substring(3, 2)) * 100
                + int.Parse(value.Substring(0, 2));
        }

        private bool IsDateFormat(String text)
        {
            if (text == null || text.Length == 0)
                return false;

            return DatePattern.IsMatch(text);
        }
    }
}
