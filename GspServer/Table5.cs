using GspServer;
using Newtonsoft.Json;

namespace GspServer
{
    /// <summary>
    /// Table 5 contains the details of outward supplies of goods or services or both made to registered, unregistered persons and to SEZ Units/SEZ Developers, exempted, Nil-rated , Non-GST supplies, during the said period and triggers interest liability if returns are filed after due date.
    /// </summary>
    public class Table5
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// 5(A)- Zero rated supply (Export)
        /// </summary>
        [JsonProperty("zero_rtd")]
        public ItmDet zero_rtd { get; set; }

        /// <summary>
        /// 5(B)- Supply to Supply to SEZ unit/developer
        /// </summary>
        [JsonProperty("sez")]
        public ItmDet sez { get; set; }

        /// <summary>
        /// 5(C)- Supplies on which tax is to be paid by the recipient on reverse charge basis
        /// </summary>
        [JsonProperty("rchrg")]
        public ItmDet rchrg { get; set; }

        /// <summary>
        /// 5(D)- Exempted (other than zero rated, Nil-rated and non-GST supply)
        /// </summary>
        [JsonProperty("exmt")]
        public ItmDet exmt { get; set; }

        /// <summary>
        /// 5(E)- Nil-Rated supplies
        /// </summary>
        [JsonProperty("nil")]
        public ItmDet nil { get; set; }

        /// <summary>
        /// 5(F)- Non GST Outward supplies
        /// </summary>
        [JsonProperty("non_gst")]
        public ItmDet non_gst { get; set; }

        /// <summary>
        /// 5(G)(i)- Credit notes (Net, adjustment with amendments made)
        /// </summary>
        [JsonProperty("cr_nt")]
        public ItmDet cr_nt { get; set; }

        /// <summary>
        /// 5(G)(ii)- Debit notes (Net, adjustment with amendments made)
        /// </summary>
        [JsonProperty("dr_nt")]
        public ItmDet dr_nt { get; set; }

        /// <summary>
        /// 5(H)(i)- Amendments to credit/debit notes-decrease in tax liability
        /// </summary>
        [JsonProperty("db_nt")]
        public ItmDet db_nt { get; set; }

        /// <summary>
        /// 5(H)(ii)- Amendments to credit/debit notes-increase in tax liability
        /// </summary>
        [JsonProperty("amd_pos")]
        public ItmDet amd_pos { get; set; }

        /// <summary>
        /// 5(H)(ii)- Amendments to credit/debit notes-increase in tax liability
        /// </summary>
        [JsonProperty("amd_neg")]
        public ItmDet amd_neg { get; set; }

        /// <summary>
        /// Sub Total (A to H)
        /// </summary>
        [JsonProperty("sub_totalAF")]
        public ItmDet sub_totalAF { get; set; }

        /// <summary>
        /// Sub Total (H+I+J)
        /// </summary>
        [JsonProperty("sub_totalHK")]
        public ItmDet sub_totalHK { get; set; }

        /// <summary>
        /// Turnover Tax (Number field)
        /// </summary>
        [JsonProperty("tover_tax_np")]
        public ItmDet tover_tax_np { get; set; }

        /// <summary>
        /// Total Turnover (L)
        /// </summary>
        [JsonProperty("total_tover")]
        public ItmDet total_tover { get; set; }
    }
}
