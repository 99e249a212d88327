/*
 * A GSTR-3B return for one gstin and ret_period, with its supplies, ITC, inward supplies, interest
 * and late fee, and tax payment sections.
 */
namespace GspServer
{
    public class GSTR3B
    {
        public string gstin { get; set; }
        public string ret_period { get; set; }
        public SupDetails sup_details { get; set; }
        public InterSup inter_sup { get; set; }
        public ItcElg itc_elg { get; set; }
        public InwardSup inward_sup { get; set; }
        public IntrLtfee intr_ltfee { get; set; }
        public TxPmt tx_pmt { get; set; }
    }
}
