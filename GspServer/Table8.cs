using GspServer;
using Newtonsoft.Json;

namespace GspServer
{
    /// <summary>
    /// Table 8 fetches data from FORM GSTR 2A trigger with regards to the suppliers. The FORM GSTR 2A is fetched ONLY for the tax period for which the FORM GSTR 3B is being filed. ELIGIBLE ITC = (6K - 7J)
    /// </summary>
    public class Table8
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// 8(A)- ITC as per GSTR-2A (Table 3 & 5 thereof)
        /// </summary>
        [JsonProperty("itc_2a")]
        public ItmDet itc_2a { get; set; }

        /// <summary>
        /// 8(B) - ITC auto populated
        /// </summary>
        [JsonProperty("itc_tot")]
        public ItmDet itc_tot { get; set; }

        /// <summary>
        /// 8(C) - ITC availed for the period
        /// </summary>
        [JsonProperty("itc_inwd_supp")]
        public ItmDet itc_inwd_supp { get; set; }

        /// <summary>
        /// 8(D) - ITC as per GSTR-2A but not availed in GSTR-3B
        /// </summary>
        [JsonProperty("itc_nt_availd")]
        public ItmDet itc_nt_availd { get; set; }

        /// <summary>
        /// 8(E) - Ineligible ITC available as per GSTR-2A
        /// </summary>
        [JsonProperty("itc_nt_eleg")]
        public ItmDet itc_nt_eleg { get; set; }

        /// <summary>
        /// 8(F) - Tax Paid On Outward Supplies
        /// </summary>
        [JsonProperty("iog_taxpaid")]
        public ItmDet iog_taxpaid { get; set; }

        /// <summary>
        /// 8(F) - Tax Paid On Outward Supplies
        /// </summary>
        [JsonProperty("iog_itc_availd")]
        public ItmDet iog_itc_availd { get; set; }

        /// <summary>
        /// 8(F) - Tax Paid On Outward Supplies
        /// </summary>
        [JsonProperty("iog_itc_ntavaild")]
        public ItmDet iog_itc_ntavaild { get; set; }

        /// <summary>
        /// 8(G)- Difference of ABC
        /// </summary>
        [JsonProperty("differenceABC")]
        public ItmDet differenceABC { get; set; }

        /// <summary>
        /// 8(H)- Difference of GH
        /// </summary>
        [JsonProperty("differenceGH")]
        public ItmDet differenceGH { get; set; }

        /// <summary>
        /// 8(J)- Total ITC lapsed in current financial year
        /// </summary>
        [JsonProperty("tot_itc_lapsed")]
        public ItmDet tot_itc_lapsed { get; set; }
    }
}
