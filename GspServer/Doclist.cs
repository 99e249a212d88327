/*
 * An ISD document: its type, number and date as strings, ITC eligibility, and four tax amounts as
 * doubles, with the last one named cess rather than csamt.
 */
namespace GspServer
{
    /// <summary>
    /// An ISD document (GSTR-2A isd).
    /// </summary>
    public class Doclist
    {
        public string chksum { get; set; }
        public string isd_docty { get; set; }
        public string docnum { get; set; }
        public string docdt { get; set; }
        public string itc_elg { get; set; }
        public double iamt { get; set; }
        public double camt { get; set; }
        public double samt { get; set; }
        public double cess { get; set; }
    }
}
