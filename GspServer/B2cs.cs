/*
 * A B2CS row: ItmDet's amounts plus supply details. diff_percent is nullable, so an absent value
 * stays distinct from 0.
 */
namespace GspServer
{
    public class B2cs : ItmDet
    {
        public string chksum { get; set; }
        public string sply_ty { get; set; }
        public string typ { get; set; }
        public string etin { get; set; }
        public string pos { get; set; }
        public double? diff_percent { get; set; }
        public string error_msg { get; set; }
        public string error_cd { get; set; }
    }
}
