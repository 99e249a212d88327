using GspServer;
using Newtonsoft.Json;

namespace GspServer
{
    /// <summary>
    /// Table 4 contains the details of outward supplies of goods or services or both, on which reverse charge is applicable made during the said period and tax is payable on reverse charge basis.
    /// </summary>
    public class Table4
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// 4(A)- Invoices for inward supplies from registered supplier
        /// </summary>
        [JsonProperty("b2c")]
        public ItmDet b2c { get; set; }

        /// <summary>
        /// 4(A)- Invoices for inward supplies from registered supplier
        /// </summary>
        [JsonProperty("b2b")]
        public ItmDet b2b { get; set; }

        /// <summary>
        /// 4(A)- Invoices for inward supplies from registered supplier
        /// </summary>
        [JsonProperty("exp")]
        public ItmDet exp { get; set; }

        /// <summary>
        /// 4(A)- Invoices for inward supplies from registered supplier
        /// </summary>
        [JsonProperty("sez")]
        public ItmDet sez { get; set; }

        /// <summary>
        /// 4(A)- Invoices for inward supplies from registered supplier
        /// </summary>
        [JsonProperty("deemed")]
        public ItmDet deemed { get; set; }

        /// <summary>
        /// 4(B) - Credit/Debit Notes (Applicable for inward supplies liable to reverse charge made on or before 30th September, 2017).
        /// </summary>
        [JsonProperty("at")]
        public ItmDet at { get; set; }

        /// <summary>
        /// 4(C) – Inward supplies from unregistered persons liable to reverse charge
        /// </summary>
        [JsonProperty("rchrg")]
        public ItmDet rchrg { get; set; }

        /// <summary>
        /// 4(E) – Credit notes (Reverse Charge)
        /// </summary>
        [JsonProperty("cr_nt")]
        public ItmDet cr_nt { get; set; }

        /// <summary>
        /// 4(F) – Debit notes (Reverse Charge)
        /// </summary>
        [JsonProperty("dr_nt")]
        public ItmDet dr_nt { get; set; }

        /// <summary>
        /// 4(G)(i) – Amendments to Debit Notes (Reverse Charge)
        /// </summary>
        [JsonProperty("db_nt")]
        public ItmDet db_nt { get; set; }

        /// <summary>
        /// 4(G)(ii) – Amendments to Debit Notes (Positive)
        /// </summary>
        [JsonProperty("amd_pos")]
        public ItmDet amd_pos { get; set; }

        /// <summary>
        /// 4(G)(ii) – Amendments to Debit Notes (Negative)
        /// </summary>
        [JsonProperty("amd_neg")]
        public ItmDet amd_neg { get; set; }

        /// <summary>
        /// Sub Total (A to G)
        /// </summary>
        [JsonProperty("sub_totalAG")]
        public ItmDet sub_totalAG { get; set; }

        /// <summary>
        /// 4(L)- ITC on inward supplies liable to reverse charge other than ISD (H+I+J+K)
        /// </summary>
        [JsonProperty("sub_totalIL")]
        public ItmDet sub_totalIL { get; set; }

        /// <summary>
        /// 4(K)- Advances paid
        /// </summary>
        [JsonProperty("sup_adv")]
        public ItmDet sup_adv { get; set; }
    }
}
