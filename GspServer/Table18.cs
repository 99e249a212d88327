using GspServer;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GspServer
{
    /// <summary>
    /// This table shows the amendments made state-wise
    /// </summary>
    public class Table18
    {
        /// <summary>
        /// To be auto-populated by Portal: SHA256 checksum of the taxpayer's GSTIN and tax period. Complete Structure given at the end !
        /// </summary>
        [JsonProperty("chksum")]
        public string chksum { get; set; }

        /// <summary>
        /// Same "items" shape as Table17; a null list serializes as null and an empty list as an
        /// empty array.
        /// </summary>
        [JsonProperty("items")]
        public List<Itm> items { get; set; }
    }
}
