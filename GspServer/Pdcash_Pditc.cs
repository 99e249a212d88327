/*
 * Ties the paid amounts to a liability ledger id, held as a long, and a transaction code. Every
 * amount is a double, so sums can carry binary rounding: 0.1 plus 0.2 gives 0.30000000000000004.
 * Unset properties read as 0, so an unpaid head and an absent one look the same.
 */
namespace GspServer
{
    /// <summary>
    /// Tax paid in cash (pdcash) or through input tax credit (pditc).
    /// </summary>
    public class Pdcash_Pditc
    {
        public long liab_ldg_id { get; set; }
        public int trancd { get; set; }
        public double ipd { get; set; }
        public double cpd { get; set; }
        public double spd { get; set; }
        public double cspd { get; set; }
        public double i_intrpd { get; set; }
        public double c_intrpd { get; set; }
        public double s_intrpd { get; set; }
        public double cs_intrpd { get; set; }
        public double c_lfeepd { get; set; }
        public double s_lfeepd { get; set; }
        public double i_pdi { get; set; }
        public double i_pdc { get; set; }
        public double i_pds { get; set; }
        public double c_pdi { get; set; }
        public double c_pdc { get; set; }
        public double s_pdi { get; set; }
        public double s_pds { get; set; }
        public double cs_pdcs { get; set; }
    }
}
