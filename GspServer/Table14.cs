using GspServer;
using Newtonsoft.Json;

namespace GspServer
{
    /// <summary>
    /// This table contains the details of taxes paid in advance, if any, and the advance tax paid that is available for set off against the liabilities to be reported in column 4
    /// </summary>
    public class Table14
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// Integrated Tax to be paid
        /// </summary>
        [JsonProperty("iamt")]
        public CommanAmt iamt { get; set; }

        /// <summary>
        /// Central Tax to be paid
        /// </summary>
        [JsonProperty("camt")]
        public CommanAmt camt { get; set; }

        /// <summary>
        /// State/UT tax to be paid
        /// </summary>
        [JsonProperty("samt")]
        public CommanAmt samt { get; set; }

        /// <summary>
        /// 9(D) – Cess
        /// </summary>
        [JsonProperty("csamt")]
        public CommanAmt csamt { get; set; }

        /// <summary>
        /// Interest Payble
        /// </summary>
        [JsonProperty("intr")]
        public CommanAmt intr { get; set; }
    }
}
