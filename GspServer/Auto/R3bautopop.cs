/*
 * Holds a GSTR-3B period's auto-calculated liability and ITC, keyed by gstin and ret_period. The
 * stub in this document answers AUTOLIAB with such an object under r3bautopop, after writing the
 * requested gstin and period into it.
 */
namespace GspServer.Auto
{
    /// <summary>
    /// The auto-calculated liability and ITC of a GSTR-3B period.
    /// </summary>
    public class R3bautopop
    {
        public string gstin { get; set; }
        public string ret_period { get; set; }
        public Osup31a osup_3_1a { get; set; }
        public Osup31b osup_3_1b { get; set; }
        public Osup31c osup_3_1c { get; set; }
        public Isup31d isup_3_1d { get; set; }
        public Osup31e osup_3_1e { get; set; }
        public InterSup inter_sup { get; set; }
        public Itc4a1 itc4a1 { get; set; }
        public Itc4a3 itc4a3 { get; set; }
        public Itc4a4 itc4a4 { get; set; }
        public Itc4a5 itc4a5 { get; set; }
        public Itc4b2 itc4b2 { get; set; }
    }
}
