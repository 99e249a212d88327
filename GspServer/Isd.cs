/*
 * Groups a Doclist under one ctin, with a cfs value alongside.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GspServer
{
    public class Isd
    {
        public string ctin { get; set; }
        public string cfs { get; set; }
        public List<Doclist> doclist { get; set; }   
    } 
}
