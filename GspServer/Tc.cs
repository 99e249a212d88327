/*
 * One row keyed by sup_gstin, sup_name and month, holding int totals for supplies, returns and
 * amounts, plus a flag and checksum.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GspServer
{
    public class Tc
    {
        /// <summary>
        /// Every amount and supply figure is an int, so these fields can hold whole numbers only.
        /// </summary>
        public int samt { get; set; }
        public string sup_gstin { get; set; }
        public string flag { get; set; }
        public int amt { get; set; }
        public int camt { get; set; }
        public int iamt { get; set; }
        public int retsupU { get; set; }
        public int supU { get; set; }
        public string sup_name { get; set; }
        public int supR { get; set; }
        public string month { get; set; }
        public int grossSup { get; set; }
        public int grossRetSup { get; set; }
        public int retsupR { get; set; }
        public string chksum { get; set; }
    }
}
