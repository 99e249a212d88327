/*
 * Groups invoices under one exp_typ, with an error code and message for the group.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace GspServer
{
    public class Exp
    {
        public string exp_typ { get; set; }
        public List<Inv> inv{ get; set; }
        public string error_msg { get; set; }
        public string error_cd { get; set; }
    }
}
