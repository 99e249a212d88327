/*
 * Holds a taxpayer's registration record: names, address parts, state code, PIN, taxpayer type,
 * status, block status and registration dates.
 */
namespace BelteRio.API
{
    /// <summary>
    /// A taxpayer's registration details.
    /// </summary>
    public class RespPlGetGSTIN
    {
        public string Gstin { get; set; }

        public string TradeName { get; set; }

        public string LegalName { get; set; }

        public string AddrBnm { get; set; }

        public string AddrBno { get; set; }

        public string AddrFlno { get; set; }

        public string AddrSt { get; set; }

        public string AddrLoc { get; set; }

        /// <summary>
        /// Held as an int, so a leading zero is not kept: a state code written 07 is 7.
        /// </summary>
        public int StateCode { get; set; }

        public int AddrPncd { get; set; }

        public string TxpType { get; set; }

        public string Status { get; set; }

        public string BlkStatus { get; set; }

        public string DtReg { get; set; }

        public string DtDReg { get; set; }
    }
}
