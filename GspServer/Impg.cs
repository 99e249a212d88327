/*
 * An imported-goods entry with its port code, bill-of-entry number and dates as strings, and its
 * taxable value and tax amounts as doubles.
 */
namespace GspServer
{
    /// <summary>
    /// Import of goods (GSTR-2A impg).
    /// </summary>
    public class Impg
    {
        public string refdt { get; set; }
        public string portcd { get; set; }
        public string benum { get; set; }
        public string bedt { get; set; }
        public double txval { get; set; }
        public double iamt { get; set; }
        public double csamt { get; set; }
        public string amd { get; set; }
    }
}
