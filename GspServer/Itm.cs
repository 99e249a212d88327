namespace GspServer
{
    /// <summary>
    /// A row of an HSN-wise summary (GSTR-9 tables 17 and 18).
    /// </summary>
    public class Itm : ItmDet
    {
        public string hsn_sc { get; set; }
        public string desc { get; set; }
        public string uqc { get; set; }
        public double qty { get; set; }
        public string isconcesstional { get; set; }
    }
}
