/*
 * One buyer's block of invoices, keyed by ctin, with an error message and code.
 */
using System.Collections.Generic;

namespace GspServer
{
    public class B2b
    {
        public string ctin { get; set; }
        public string cfs { get; set; }
        public List<Inv> inv { get; set; }
        public string error_msg { get; set; }
        public string error_cd { get; set; }
    }
}
