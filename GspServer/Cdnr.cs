/*
 * One counterparty's credit and debit notes, held in nt as Inv entries.
 */
using System.Collections.Generic;

namespace GspServer
{
    public class Cdnr
    {
        public string ctin { get; set; }
        public string cfs { get; set; }
        public List<Inv> nt { get; set; }
        public string error_msg { get; set; }
        public string error_cd { get; set; }
    }
}
