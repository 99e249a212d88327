namespace GspServer
{
    /// <summary>
    /// Taxable value and tax amounts: an invoice item's itm_det, and a GSTR-9 table row.
    /// </summary>
    public class ItmDet
    {
        public double? rt { get; set; }
        public double txval { get; set; }
        public double ad_amt { get; set; }
        public double iamt { get; set; }
        public double camt { get; set; }
        public double samt { get; set; }
        public double csamt { get; set; }
    }
}
