using GspServer;
using Newtonsoft.Json;

namespace GspServer
{
    /// <summary>
    /// This table contains the details of over statement/ under statement of ITC during earlier tax periods detected during the current tax period based on instances noticed online for reporting)
    /// </summary>
    public class Table10
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// Debit notes (absolute amounts)
        /// </summary>
        [JsonProperty("dbn_amd")]
        public ItmDet dbn_amd { get; set; }

        /// <summary>
        /// Credit notes (absolute amounts)
        /// </summary>
        [JsonProperty("cdn_amd")]
        public ItmDet cdn_amd { get; set; }

        /// <summary>
        /// ITC Reversal
        /// </summary>
        [JsonProperty("itc_rvsl")]
        public ItmDet itc_rvsl { get; set; }

        /// <summary>
        /// ITC Reclaim (should not be availed earlier; as per Section 16(4))
        /// </summary>
        [JsonProperty("itc_availd")]
        public ItmDet itc_availd { get; set; }

        /// <summary>
        /// Total Turnover as per Col5 + Col11 (A+B)
        /// </summary>
        [JsonProperty("total_turnover")]
        public ItmDet total_turnover { get; set; }
    }
}
