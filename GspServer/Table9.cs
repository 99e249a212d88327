using GspServer;
using Newtonsoft.Json;

namespace GspServer
{
    /// <summary>
    /// Tables 9 contain the details of tax payable for the said period as derived from the details furnished above. The liability, other then RCM liability, would be auto populated in the form GSTR-3B. This table also captures interest, late fee and any other amount payable as per other provisions of the Act or the rules made there under and the manner of payment thereof. The taxable person is also required to furnish this details in their Electronic Liability Register under rule 87 of CGST Rules, 2017. It is important to note that in case the tax liability cannot be paid from input tax credit and the utilization thereof in accordance with the provisions of sub-section (5) of section 49 of the CGST Act.
    /// </summary>
    public class Table9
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
        /// Undr section 50 of CGST Act
        /// </summary>
        [JsonProperty("intr")]
        public CommanAmt intr { get; set; }

        /// <summary>
        /// Late fee payble ( Only Central tax asper RULE 163/CGST Act)
        /// </summary>
        [JsonProperty("fee")]
        public CommanAmt fee { get; set; }

        /// <summary>
        /// Fee payble under GSTR3B as per sec 47
        /// </summary>
        [JsonProperty("tee")]
        public CommanAmt tee { get; set; }

        /// <summary>
        /// Any other amoiunt as per sec 122 of GST Act.
        /// </summary>
        [JsonProperty("pen")]
        public CommanAmt pen { get; set; }

        /// <summary>
        /// 9(F) - Payment of other liabilities including by way of reversal of credits, if any or reversal of credits under Section 73 or Section 74.
        /// </summary>
        [JsonProperty("other")]
        public ItmDet other { get; set; }
    }
}
