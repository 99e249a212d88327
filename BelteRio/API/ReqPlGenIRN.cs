using System.Collections.Generic;

namespace BelteRio.API
{
    /// <summary>
    /// An invoice to register, after the public e-invoice schema (its mandatory fields).
    /// </summary>
    public class ReqPlGenIRN
    {
        public string Version { get; set; } = "1.1";

        public TranDtls TranDtls { get; set; }

        public DocDtls DocDtls { get; set; }

        public SellerDtls SellerDtls { get; set; }

        public BuyerDtls BuyerDtls { get; set; }

        public List<ItemDtls> ItemList { get; set; }

        public ValDtls ValDtls { get; set; }
    }

    public class TranDtls
    {
        public string TaxSch { get; set; } = "GST";

        /// <summary>
        /// B2B, SEZWP, SEZWOP, EXPWP, EXPWOP or DEXP.
        /// </summary>
        public string SupTyp { get; set; }

        /// <summary>
        /// Reverse charge: "Y" or "N".
        /// </summary>
        public string RegRev { get; set; }
    }

    public class DocDtls
    {
        /// <summary>
        /// INV, CRN or DBN.
        /// </summary>
        public string Typ { get; set; }

        public string No { get; set; }

        /// <summary>
        /// dd/MM/yyyy.
        /// </summary>
        public string Dt { get; set; }
    }

    public class SellerDtls
    {
        public string Gstin { get; set; }

        public string LglNm { get; set; }

        public string Addr1 { get; set; }

        public string Loc { get; set; }

        public int Pin { get; set; }

        public string Stcd { get; set; }
    }

    public class BuyerDtls : SellerDtls
    {
        /// <summary>
        /// State code of the place of supply.
        /// </summary>
        public string Pos { get; set; }
    }

    public class ItemDtls
    {
        public string SlNo { get; set; }

        /// <summary>
        /// "Y" for a service, "N" for goods.
        /// </summary>
        public string IsServc { get; set; }

        public string HsnCd { get; set; }

        public double Qty { get; set; }

        /// <summary>
        /// A unit code such as NOS, KGS or BOX.
        /// </summary>
        public string Unit { get; set; }

        public double UnitPrice { get; set; }

        public double TotAmt { get; set; }

        public double AssAmt { get; set; }

        public double GstRt { get; set; }

        public double IgstAmt { get; set; }

        public double CgstAmt { get; set; }

        public double SgstAmt { get; set; }

        public double TotItemVal { get; set; }
    }

    public class ValDtls
    {
        public double AssVal { get; set; }

        public double CgstVal { get; set; }

        public double SgstVal { get; set; }

        public double IgstVal { get; set; }

        public double TotInvVal { get; set; }
    }
}
