using System;

namespace SolroNor
{
    /// <summary>
    /// Constants shared by Utility: separators, date formats and the error log path.
    /// </summary>
    public class Define
    {
        public const Char CHAR_HYPHE = '-';
        public const Char CHAR_FORWARD_SLASH = '/';
        public const string DATE_SEPARATOR_HYPHE = "-";
        public const string CONST_HOPHEN = "-";
        public const string CONST_EMPTY_STRING = "";
        /// <summary>
        /// The year-month-day form GetFormatedDate parses once it has reordered the parts.
        /// </summary>
        public const string DATE_TIME_SPICE = "yyyy-MM-dd";
        public const string SPEQTaliveCULTURE = "en-GB";
        public const string DATE_TIME_CLIENT_UPTO_SECOND = "dd-MM-yyyy HH:mm:ss";
        public const string XML_DATE_FORMAT = @"^\d{4}-\d{2}-\d{2}$";
        /// <summary>
        /// Message, new line, stack trace, new line, time, new line.
        /// </summary>
        public const string UNHANDLE_EXCEPTION = "{0}{1}{2}{3}{4}{5}";
        public const string SPEQTaliveALIVE_ERROR = "ErrorLog";
        public const string FILE = ".txt";
    }
}
