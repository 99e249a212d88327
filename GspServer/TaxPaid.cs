namespace GspServer
{
    /// <summary>
    /// Tax, interest, penalty and fee paid against demands (GSTR-9 table 15).
    /// </summary>
    public class TaxPaid : ItmDet
    {
        public double intr { get; set; }
        public double pen { get; set; }
        public double fee { get; set; }
    }
}
