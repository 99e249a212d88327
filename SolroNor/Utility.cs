/*
 * Static helpers that turn date strings into DateTime values or reformatted strings and test them
 * against fixed formats, taking separators, culture, formats and the error log path from Define
 * constants. GetFormatedDate and IsValidDate catch exceptions, append a message to the error log
 * and fall back to a default date or false, while the other two let exceptions reach the caller.
 */
using SolroNor;
using System;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace SolroNor
{
    public class Utility
    {
        public static DateTime GetFormatedDate(string date)
        {
            DateTime dt;
            try
            {
                // The hyphen is used when present, otherwise the slash; input with neither yields
                // one part and throws at the index below.
                Char dateSplit = date.Contains(Define.DATE_SEPARATOR_HYPHE) ? Define.CHAR_HYPHE : Define.CHAR_FORWARD_SLASH;

                string[] arrUserDate = date.Split(dateSplit);

                // Reverses the parts, so 05/03/2021 becomes 2021, 03, 05 joined by the hyphen
                // separator; any fourth part is dropped.
                date = arrUserDate[2] + Define.DATE_SEPARATOR_HYPHE + arrUserDate[1] + Define.DATE_SEPARATOR_HYPHE + arrUserDate[0];

                IFormatProvider culture = new CultureInfo(Define.SPEQTaliveCULTURE, true);
                dt = DateTime.ParseExact(date, Define.DATE_TIME_SPICE, culture);
            }
            catch (Exception ex)
            {
                // Retries the parse on the string as it stands when the catch runs; if that fails
                // too, the error is logged and the default date is returned.
                IFormatProvider culture = new CultureInfo(Define.SPEQTaliveCULTURE, true);
                // After the reversal, date holds the reversed form; a failed TryParseExact leaves
                // dt as DateTime.MinValue, which is then returned.
                DateTime.TryParseExact(date, Define.DATE_TIME_SPICE, culture, DateTimeStyles.None, out dt);

                #region LOG ERROR
                string errorLog = String.Format(Define.UNHANDLE_EXCEPTION, ex.Message, System.Environment.NewLine, ex.StackTrace, System.Environment.NewLine, DateTime.Now, System.Environment.NewLine);
                // Opened in append mode, so entries accumulate across calls.
                System.IO.StreamWriter file1 = new System.IO.StreamWriter(Define.SPEQTaliveALIVE_ERROR + Define.FILE, true);
                file1.Write(errorLog);
                file1.Close();
                #endregion LOG ERROR
            }

            return dt;
        }

        public static string GetDateInddMMyyyy(string date)
        {
            // Parses with the current culture, and a bad string throws here because nothing
            // catches it.
            DateTime _DateTime = Convert.ToDateTime(date);

            // Day and month are left-padded to two digits and the year is not, so 5 March 2021
            // becomes 05, 03, 2021 joined by CONST_HOPHEN.
            date = Convert.ToString(_DateTime.Day).Trim().PadLeft(2, '0') + Define.CONST_HOPHEN
                 + Convert.ToString(_DateTime.Month).Trim().PadLeft(2, '0') + Define.CONST_HOPHEN
                 + Convert.ToString(_DateTime.Year).Trim();

            return date;

        }

        /// <summary>
        /// This method is for comparing whether date is valid in dd-mm-yyyy format or not?
        /// </summary>
        public static bool IsValidDate(string date)
        {
            try
            {
                if (Convert.ToString(date) != Define.CONST_EMPTY_STRING)
                {
                    string Format = Define.DATE_TIME_CLIENT_UPTO_SECOND;
                    DateTime _DateTime;

                    // Trims, then requires an exact match to the format constant under the
                    // invariant culture; a null that passes the comparison above throws at Trim
                    // and ends as false in the catch.
                    if (DateTime.TryParseExact(
                        date.Trim(),
                        Format,
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None,
                        out _DateTime))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                #region LOG ERROR
                string errorLog = String.Format(Define.UNHANDLE_EXCEPTION, ex.Message, System.Environment.NewLine, ex.StackTrace, System.Environment.NewLine, DateTime.Now, System.Environment.NewLine);
                System.IO.StreamWriter file1 = new System.IO.StreamWriter(Define.SPEQTaliveALIVE_ERROR + Define.FILE, true);
                file1.Write(errorLog);
                file1.Close();
                #endregion LOG ERROR

                return false;
            }
        }

        /// <summary>
        /// This method is for comparing whether date is valid in yyyy-mm-dd format or not?
        /// </summary>
        public static bool IsValidXmlDate(string date)
        {
            // A null date throws from Regex.Match and is not caught.
            System.Text.RegularExpressions.Match dateMatch =
                System.Text.RegularExpressions.Regex.Match(date, Define.XML_DATE_FORMAT);

            return dateMatch.Success;
        }
    }
}
