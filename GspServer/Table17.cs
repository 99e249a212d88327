using GspServer;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GspServer
{
    /// <summary>
    /// This table allows issue of invoices after filing of the statement. Such amendments would be allowed upto the 31st August, 2017. Thereafter amendments in respect of any outward supply shall not be allowed. These amendments are consolidated state wise and would flow to the Portal consolidated at RET-2A on a monthly basis. The Central Government shall inform state-wise the person unable to file FORM GSTR-2 beyond the () time limit provided under CGST Act for the said purpose.
    /// </summary>
    public class Table17
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// Serialized as "items"; each entry is one Itm, and a null list stays in the JSON as null
        /// unless the serializer settings drop nulls. An empty list serializes as an empty array.
        /// </summary>
        [JsonProperty("items")]
        public List<Itm> items { get; set; }
    }
}
