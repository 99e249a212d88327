/*
 * One class covers invoices, notes and nil entries, so each kind fills its own fields and leaves
 * the rest null or 0: the sb fields for exports, ntty and the nt_ fields for notes, and the three
 * amounts for NIL. val is the whole value; for example, 1000 taxable plus 180 tax is 1180.
 */
using System.Collections.Generic;

namespace GspServer
{
    /// <summary>
    /// One invoice or note: B2B, B2CL and EXP invoices, CDNR notes and NIL entries.
    /// </summary>
    public class Inv
    {
        public string chksum { get; set; }
        public string inum { get; set; }
        public string idt { get; set; }
        public double val { get; set; }
        public string pos { get; set; }
        public string rchrg { get; set; }
        public string etin { get; set; }
        public string inv_typ { get; set; }
        public double? diff_percent { get; set; }
        public string sbpcode { get; set; }
        public string sbnum { get; set; }
        public string sbdt { get; set; }
        public string ntty { get; set; }
        public string nt_num { get; set; }
        public string nt_dt { get; set; }
        public string sply_ty { get; set; }
        public double expt_amt { get; set; }
        public double nil_amt { get; set; }
        public double ngsup_amt { get; set; }
        public List<InvItm> itms { get; set; }
    }
}
