/*
 * Turns plausibility exceptions into display text. The list form of Build starts with a localized
 * heading line and joins one text per error with ", ". BuildForPrint starts with "Hinweis " and
 * merges repeated too-low and proportion errors. The single-exception Build uses the full wording.
 * Every path goes through the private build method, which puts the field name from getFieldName in
 * front of a phrase chosen by the error kind. All texts come from TextHelper.GetText, and passing
 * a PatientInfo both sets its isFieldName flag and changes the proportion wording.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System;
using BelvaLor.BusinessLogic;
using BelvaLor.Info;

namespace BelvaLor.Helpers
{
	public static class ErrorTextBuilder
	{
        #region TextLengthStyle
        /// <summary>
        /// Controls how much detail build and getFieldName produce: FullText gives a "Field: name"
        /// prefix plus the localized too-high or too-low text with "(Limit: x)", ShortText gives
        /// the plain name with "&gt; x" or "&lt; x", and SummaryForField also cuts the name down to
        /// its first word.
        /// </summary>
        public enum TextLengthStyle
        {
            FullText,
            ShortText,
            SummaryForField
        }
        #endregion

        #region Build
        /// <summary>
        /// An empty list gives an empty string, with no heading. Null patient info is passed on, so
        /// texts are looked up without the field-name flag.
        /// </summary>
        public static string Build(List<PlausibilityException> errors, TextLengthStyle textLengthStyle)
        {
            if (0 == errors.Count)
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}{1}", getText(null, "PlausibilityError", "PlausibilityException"), System.Environment.NewLine);
            foreach (PlausibilityException item in errors)
            {
                builder.Append(build(item, textLengthStyle, null));
                builder.Append(", ");
            }

            // TrimEnd removes every trailing comma and space, which drops the last ", " separator
            // together with any such characters that end the last error text.
            return builder.ToString().TrimEnd(new char[] { ',', ' ' });
        }
        /// <summary>
        /// Only the first too-low error is printed, and only the first proportion error; errors of
        /// any other kind are each printed in ShortText.
        /// </summary>
        public static string BuildForPrint(PatientInfo patientInfo, List<PlausibilityException> errors)
        {
            if (0 == errors.Count)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append("Hinweis ");
            bool nameSpecified = false;
            bool valueSpecified = false;
            // The number of too-low errors decides the style of the single too-low entry: with 3
            // of them the first is written as SummaryForField (first word of the field name only),
            // and with exactly 1 it is written as ShortText.
            int countValues = errors.Where<PlausibilityException>(error => PlausibilityErrorTypeEnum.toLow == error.BoundError).Count<PlausibilityException>();
            foreach (PlausibilityException item in errors)
            {
                if (PlausibilityErrorTypeEnum.toLow == item.BoundError && !valueSpecified)
                {
                    valueSpecified = true;
                    string name = string.Empty;
                    if (1 < countValues)
                    {
                        name = build(item, TextLengthStyle.SummaryForField, patientInfo);
                    }
                    else
                    {
                        name = build(item, TextLengthStyle.ShortText, patientInfo);
                    }
                    builder.Append(name);
                    builder.Append(", ");
                }

                // Too-low errors fail both conditions, so they never reach this write and only
                // appear through the block above.
                if ((PlausibilityErrorTypeEnum.proportion == item.BoundError && !nameSpecified) ||
                    (PlausibilityErrorTypeEnum.proportion != item.BoundError && PlausibilityErrorTypeEnum.toLow != item.BoundError))
                {
                    builder.Append(build(item, TextLengthStyle.ShortText, patientInfo));
                    builder.Append(", ");
                }
                // The flag is set after the write check, so the first proportion error is still
                // printed and later ones are skipped.
                if (PlausibilityErrorTypeEnum.proportion == item.BoundError)
                {
                    nameSpecified = true;
                }
            }

            return builder.ToString().TrimEnd(new char[] { ',', ' ' });
        }
        /// <summary>
        /// Uses FullText without patient info, and nothing is trimmed afterwards.
        /// </summary>
        public static string Build(PlausibilityException ex)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}{1}", getText(null, "PlausibilityError", "PlausibilityException"), System.Environment.NewLine);
            builder.Append(build(ex, TextLengthStyle.FullText, null));
            return builder.ToString();
        }
        private static string build(PlausibilityException ex, TextLengthStyle textLengthStyle, PatientInfo patientInfo)
        {
            StringBuilder builder = new StringBuilder();

            // The field name already ends in a space, so the phrase appended below follows it
            // directly.
            string fieldName = getFieldName(ex, textLengthStyle, patientInfo);
            builder.Append(fieldName);

            // The limit suffix is used only by the FullText too-high and too-low branches.
            string limitString = string.Empty;
            if (!string.IsNullOrEmpty(ex.ValueLimit))
            {
                limitString = string.Format(" (Limit: {0})", ex.ValueLimit);
            }

            switch (ex.BoundError)
            {
                case PlausibilityErrorTypeEnum.empty:
                    builder.AppendFormat("{0}", getText(patientInfo, "PlausibilityError", "ValuesEmpty"));
                    break;
                case PlausibilityErrorTypeEnum.proportion:
                    // With patient info (the print path) a fixed German phrase is written instead
                    // of the localized text.
                    if (patientInfo != null)
                    {
                        builder.Append("Verhältnis auffällig");
                    }
                    else
                    {
                        builder.AppendFormat("{0}", getText(patientInfo, "PlausibilityError", "ProportionInvalid"));
                    }
                    break;
                case PlausibilityErrorTypeEnum.toHigh:
                    // Short forms write only the comparison: a ValueLimit of "30" gives "> 30"
                    // after the field name.
                    if (textLengthStyle != TextLengthStyle.FullText)
                    {
                        builder.AppendFormat("> {0}", ex.ValueLimit);
                    }
                    else
                    {
                        builder.AppendFormat("{0}", getText(patientInfo, "PlausibilityError", "ToHigh") + limitString);
                    }
                    break;
                case PlausibilityErrorTypeEnum.toLow:
                    // The short too-low form adds a fixed German hint after the limit.
                    if (textLengthStyle != TextLengthStyle.FullText)
                        builder.AppendFormat("< {0} - Ödeme prüfen?", ex.ValueLimit);
                    else
                        builder.AppendFormat("{0}", getText(patientInfo, "PlausibilityError", "ToLow") + limitString);

                    break;
                case PlausibilityErrorTypeEnum.targetweight:
                    builder.AppendFormat("{0}", getText(patientInfo, "DerWertIstNichtPlausibel"));
                    break;
                case PlausibilityErrorTypeEnum.invalid:
                default:
                    // Only argument {1} appears in the format, so the output is just the localized
                    // invalid text.
                    builder.AppendFormat("{1}", ex.InvalidField, getText(patientInfo, "PlausibilityError", "Invalid"));
                    break;
            }

            return builder.ToString();
        }
        private static string getFieldName(PlausibilityException ex, TextLengthStyle textLengthStyle, PatientInfo patientInfo)
        {
            StringBuilder builder = new StringBuilder();
            // Target weight uses a fixed "Field: name" label whatever the style.
            if (PlausibilityFieldsEnum.targetweight == ex.InvalidField)
            {
                builder.AppendFormat("{0}: {1} ", getText(patientInfo, "PlausibilityError", "Field"), getText(patientInfo, "Zielgewicht"));
            }
            else
            {
                // The text key is "PlausibilityError.Field_" followed by the enum member name.
                string partName = getText(patientInfo, "PlausibilityError", "Field_" + ex.InvalidField.ToString());
                if (Channel.Nothing != ex.InvalidChannel)
                {
                    // The channel's enum name with every 'B' changed to 'F' is used as its own
                    // text key.
                    string partChannel = getText(patientInfo, ex.InvalidChannel.ToString().Replace('B', 'F'));
                    partName = string.Format("{0} {1}", partName, partChannel);
                }

                // SummaryForField keeps only the text before the first space: "X Y" gives "X ",
                // and a name without spaces is kept whole.
                if (TextLengthStyle.SummaryForField == textLengthStyle)
                {
                    string[] parts = partName.Split(new char[] { ' ' });
                    builder.AppendFormat("{0} ", parts[0]);
                }
                else if (TextLengthStyle.ShortText == textLengthStyle)
                {
                    builder.AppendFormat("{0} ", partName);
                }
                else
                {
                    builder.AppendFormat("{0}: {1} ", getText(patientInfo, "PlausibilityError", "Field"), partName);
                }
            }
            return builder.ToString();
        }
        #endregion

        #region Help methods
        /// <summary>
        /// Joins form name and text with a dot, for example "PlausibilityError" and "ToHigh" become
        /// "PlausibilityError.ToHigh".
        /// </summary>
        private static string getText(PatientInfo patientInfo, string formname, string text)
        {
            return getText(patientInfo, formname + "." + text);
        }

        private static string getText(PatientInfo patientInfo, string text)
        {
            // The field-name flag is true whenever patient info is supplied, which is only on the
            // BuildForPrint path.
            bool isFieldName = null != patientInfo;
            return TextHelper.GetText(patientInfo, text, isFieldName);
        }
        #endregion
    }
}
