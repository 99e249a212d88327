/*
 * Section types of a return, built from TxtDetails, TxPy and Pdcash_Pditc values. Some sections
 * hold a single entry and others a list, and the JSON must match each shape.
 */
using System.Collections.Generic;

namespace GspServer
{
  public class SupDetails
  {
    public TxtDetails osup_det { get; set; }
    public TxtDetails osup_zero { get; set; }
    public TxtDetails osup_nil_exmp { get; set; }
    public TxtDetails isup_rev { get; set; }
    public TxtDetails osup_nongst { get; set; }
  }
  public class InterSup
  {
    public List<TxtDetails> unreg_details { get; set; }
    public List<TxtDetails> comp_details { get; set; }
    public List<TxtDetails> uin_details { get; set; }
  }
  public class ItcElg
  {
    public List<TxtDetails> itc_avl { get; set; }
    public List<TxtDetails> itc_rev { get; set; }
    public TxtDetails itc_net { get; set; }
    public List<TxtDetails> itc_inelg { get; set; }
  }
  public class InwardSup
  {
    public List<TxtDetails> isup_details { get; set; }
  }
  public class TxPmt
  {
    public List<TxPy> tx_py { get; set; }
    public List<Pdcash_Pditc> pdcash { get; set; }
    /// <summary>
    /// pdcash is a list but pditc is a single object, though both use Pdcash_Pditc, so the JSON
    /// must give an array for one and an object for the other.
    /// </summary>
    public Pdcash_Pditc pditc { get; set; }
  }
  public class IntrLtfee
  {
    public TxtDetails intr_details { get; set; }
    public TxtDetails ltfee_details { get; set; }
  }
}
