namespace GspServer
{
    /// <summary>
    /// Tax deducted at source (GSTR-2A tds).
    /// </summary>
    public class Td
    {
        public string chksum { get; set; }
        public string gstin_ded { get; set; }
        public double amt_ded { get; set; }
        public double iamt { get; set; }
        public double camt { get; set; }
        public double samt { get; set; }
    }
}
