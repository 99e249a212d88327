using GspServer;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GspServer
{
    /// <summary>
    /// Table 7 contains the details of ITC reversed during the said period. This includes following entities: • Aadhar based biometric authentication under rule 37 • ITC required to be reversed under rule 39/42/43 • ITC reversed as per section 17 of CGST Act • ITC reversed in terms of transition provisions under the provisions of section 142 of CGST Act • Other reversals
    /// </summary>
    public class Table7
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// 7(A)(1) -Rule 37
        /// </summary>
        [JsonProperty("rule37")]
        public ItmDet rule37 { get; set; }

        /// <summary>
        /// 7(A)(2) - Rule 39(1)(e)
        /// </summary>
        [JsonProperty("rule39")]
        public ItmDet rule39 { get; set; }

        /// <summary>
        /// 7(A)(3) - Rule 42
        /// </summary>
        [JsonProperty("rule42")]
        public ItmDet rule42 { get; set; }

        /// <summary>
        /// 7(A)(4) - Rule 43
        /// </summary>
        [JsonProperty("rule43")]
        public ItmDet rule43 { get; set; }

        /// <summary>
        /// 7(B) - Sec 17
        /// </summary>
        [JsonProperty("sec17")]
        public ItmDet sec17 { get; set; }

        /// <summary>
        /// 7(C) - ITC reversed in terms of transition provisions under the provisions of section 142 of CGST Act
        /// </summary>
        [JsonProperty("revsl_tran1")]
        public ItmDet revsl_tran1 { get; set; }

        /// <summary>
        /// 7(C) - ITC reversed in terms of transition provisions under the provisions of section 142 of CGST Act
        /// </summary>
        [JsonProperty("revsl_tran2")]
        public ItmDet revsl_tran2 { get; set; }

        /// <summary>
        /// 7(D) - All other reversals
        /// </summary>
        [JsonProperty("other")]
        public List<ItmDet> other { get; set; }

        /// <summary>
        /// Total of 37+39+42+43+17+C+D
        /// </summary>
        [JsonProperty("tot_itc_revd")]
        public ItmDet tot_itc_revd { get; set; }

        /// <summary>
        /// Net ITC Availed (Table 6K-7J)
        /// </summary>
        [JsonProperty("net_itc_aval")]
        public ItmDet net_itc_aval { get; set; }
    }
}
