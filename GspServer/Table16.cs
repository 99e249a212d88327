using GspServer;
using Newtonsoft.Json;

namespace GspServer
{
    /// <summary>
    /// This table would ensure that the taxpayer furnishes the liability in respect of the supplies made to composition taxable persons. Input Service Distributors would furnish the details of ISD credit distributed which is flowing to column 6C of return.
    /// </summary>
    public class Table16
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// Supply u/s 10
        /// </summary>
        [JsonProperty("comp_supp")]
        public ItmDet comp_supp { get; set; }

        /// <summary>
        /// Supply u/s 9(5)
        /// </summary>
        [JsonProperty("deemed_supp")]
        public ItmDet deemed_supp { get; set; }

        /// <summary>
        /// Business to business supply not included in Table 3.1.a
        /// </summary>
        [JsonProperty("not_returned")]
        public ItmDet not_returned { get; set; }
    }
}
