using GspServer;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GspServer
{
    /// <summary>
    /// Table 6 contains the details of ITC availed for the said period, ITC reversed, Ineligible ITC. This also captures import of services, supplies liable for reverse charge including through e-Commerce operators (ECO).
    /// </summary>
    public class Table6
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// 6(A) - Validated ITC as provided by supplier in 3B of GSTR 1
        /// </summary>
        [JsonProperty("itc_3b")]
        public ItmDet itc_3b { get; set; }

        /// <summary>
        /// All values will be added in GETSUMMARY API: 6(B)- ITC as per 4(A)(i) to (v) above
        /// </summary>
        [JsonProperty("supp_non_rchrg")]
        public List<ItmDet> supp_non_rchrg { get; set; }

        /// <summary>
        /// All values will be added in GETSUMMARY API: 6(B)- ITC as per 4(A)(i) to (v) above
        /// </summary>
        [JsonProperty("supp_rchrg_unreg")]
        public List<ItmDet> supp_rchrg_unreg { get; set; }

        /// <summary>
        /// All values will be added in GETSUMMARY API: 6(B)- ITC as per 4(A)(i) to (v) above
        /// </summary>
        [JsonProperty("supp_rchrg_reg")]
        public List<ItmDet> supp_rchrg_reg { get; set; }

        /// <summary>
        /// All values will be added in GETSUMMARY API: 6(B)- ITC as per 4(A)(i) to (v) above
        /// </summary>
        [JsonProperty("iog")]
        public List<ItmDet> iog { get; set; }

        /// <summary>
        /// 6(C) - ITC as per 4 (A)(5)
        /// </summary>
        [JsonProperty("ios")]
        public ItmDet ios { get; set; }

        /// <summary>
        /// 6(D) - ITC as per 4 (B)
        /// </summary>
        [JsonProperty("isd")]
        public ItmDet isd { get; set; }

        /// <summary>
        /// 6(E) - ITC as per 4 (C)
        /// </summary>
        [JsonProperty("itc_clmd")]
        public ItmDet itc_clmd { get; set; }

        /// <summary>
        /// 6(F) - Transition ITC
        /// </summary>
        [JsonProperty("tran1")]
        public ItmDet tran1 { get; set; }

        /// <summary>
        /// 6(F) - Transition ITC
        /// </summary>
        [JsonProperty("tran2")]
        public ItmDet tran2 { get; set; }

        /// <summary>
        /// 6(G) - ITC as per Other sources
        /// </summary>
        [JsonProperty("other")]
        public ItmDet other { get; set; }

        /// <summary>
        /// Sum of  A+B+C+D+E+F+G
        /// </summary>
        [JsonProperty("sub_totalBH")]
        public ItmDet sub_totalBH { get; set; }

        /// <summary>
        /// Differential amount as per Rule 42 or Rule 43 of CGST Rules, 2017
        /// </summary>
        [JsonProperty("difference")]
        public ItmDet difference { get; set; }

        /// <summary>
        /// Sub Total
        /// </summary>
        [JsonProperty("sub_totalKM")]
        public ItmDet sub_totalKM { get; set; }

        /// <summary>
        /// Total ITC availed (5+7)
        /// </summary>
        [JsonProperty("total_itc_availed")]
        public ItmDet total_itc_availed { get; set; }
    }
}
