using GspServer;
using Newtonsoft.Json;

namespace GspServer
{
    /// <summary>
    /// This table contains the details all claims of refund pending for set off or refund, all demands outstanding (under this or any earlier and pending for payment), payment of such demand which may have been adjusted in terms of agreement under the provisions of Section of ACT
    /// </summary>
    public class Table15
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// Refund claim
        /// </summary>
        [JsonProperty("rfd_clmd")]
        public ItmDet rfd_clmd { get; set; }

        /// <summary>
        /// Cash refund sanctioned
        /// </summary>
        [JsonProperty("rfd_sanc")]
        public ItmDet rfd_sanc { get; set; }

        /// <summary>
        /// Refund reject
        /// </summary>
        [JsonProperty("rfd_rejt")]
        public ItmDet rfd_rejt { get; set; }

        /// <summary>
        /// Refund pending
        /// </summary>
        [JsonProperty("rfd_pend")]
        public ItmDet rfd_pend { get; set; }

        /// <summary>
        /// Demand
        /// </summary>
        [JsonProperty("tax_dmnd")]
        public ItmDet tax_dmnd { get; set; }

        /// <summary>
        /// Tax paid
        /// </summary>
        [JsonProperty("tax_paid")]
        public TaxPaid tax_paid { get; set; }

        /// <summary>
        /// Demand pending
        /// </summary>
        [JsonProperty("dmnd_pend")]
        public ItmDet dmnd_pend { get; set; }
    }
}
