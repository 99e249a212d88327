/*
 * Section holding a list of Datum rows, with a flag, checksum, error code and message.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GspServer
{
    public class Hsn
    {
        public string flag { get; set; }
        public string chksum { get; set; }
        public List<Datum> data { get; set; }
        public string error_msg { get; set; }
        public string error_cd { get; set; }
    }
}
