/*
 * A GSTR-9 return for one gstin, whose period is fp rather than ret_period, with tables 4 to 10
 * and 14 to 18. The stub in this document keeps such records per gstin and period, and only after
 * CALRCDS has run.
 */
namespace GspServer
{
    public class GSTR9
    {
        public string gstin { get; set; }
        public string fp { get; set; }
        public Table4 table4 { get; set; }
        public Table5 table5 { get; set; }
        public Table6 table6 { get; set; }
        public Table7 table7 { get; set; }
        public Table8 table8 { get; set; }
        public Table9 table9 { get; set; }
        public Table10 table10 { get; set; }
        public Table14 table14 { get; set; }
        public Table15 table15 { get; set; }
        public Table16 table16 { get; set; }
        public Table17 table17 { get; set; }
        public Table18 table18 { get; set; }
    }
}
