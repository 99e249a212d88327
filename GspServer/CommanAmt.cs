namespace GspServer
{
    /// <summary>
    /// Tax payable and paid of one tax head (GSTR-9 tables 9 and 14).
    /// </summary>
    public class CommanAmt
    {
        public double txpyble { get; set; }
        public double txpaid_cash { get; set; }
        public double tax_paid_itc_iamt { get; set; }
        public double tax_paid_itc_camt { get; set; }
        public double tax_paid_itc_samt { get; set; }
        public double tax_paid_itc_csamt { get; set; }
    }
}
