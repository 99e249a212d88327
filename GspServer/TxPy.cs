namespace GspServer
{
    /// <summary>
    /// Tax payable of one liability ledger entry.
    /// </summary>
    public class TxPy
    {
        public long liab_ldg_id { get; set; }
        public int trancd { get; set; }
        public double igst { get; set; }
        public double cgst { get; set; }
        public double sgst { get; set; }
        public double cess { get; set; }
    }
}
