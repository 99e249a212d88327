/*
 * The stub in this document fills one of these per kept section: ttl_rec counts invoices, notes or
 * rows, ttl_val sums val or else txval, and ttl_tax sums txval.
 */
namespace GspServer
{
    /// <summary>
    /// One section of the GSTR-1 return summary.
    /// </summary>
    public class SecSum
    {
        public string sec_nm { get; set; }
        public string chksum { get; set; }
        public int ttl_rec { get; set; }
        public double ttl_val { get; set; }
        public double ttl_tax { get; set; }
        public double ttl_igst { get; set; }
        public double ttl_cgst { get; set; }
        public double ttl_sgst { get; set; }
        public double ttl_cess { get; set; }
    }
}
