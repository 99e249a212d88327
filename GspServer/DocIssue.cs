/*
 * Document-issue section: a flag, checksum and error pair over a list of DocDet, each of which
 * pairs a doc_num with its Doc entries.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace GspServer
{
    public class DocIssue
    {
        public string flag { get; set; }
        public string chksum { get; set; }
        public List<DocDet> doc_det  { get; set; }
        public string error_msg { get; set; }
        public string error_cd { get; set; }
    }
    public class DocDet
    {
        public int doc_num { get; set; }
        public List<Doc> docs { get; set; }   
    }
}
