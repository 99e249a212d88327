using System.Collections.Generic;

namespace GspServer
{
    /// <summary>
    /// Advances received (at); its items carry the advance in ad_amt.
    /// </summary>
    public class At
    {
        public string chksum { get; set; }
        public string pos { get; set; }
        public string sply_ty { get; set; }
        public double? diff_percent { get; set; }
        public List<ItmDet> itms { get; set; }
        public string error_msg { get; set; }
        public string error_cd { get; set; }
    }
}
