/*
 * Pairs an item's line number with its ItmDet amounts.
 */
namespace GspServer
{
    public class InvItm
    {
        public int num { get; set; }
        public ItmDet itm_det { get; set; }
    }
}
