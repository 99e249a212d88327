/*
 * Identifies a GSTR1 by gstin, period and a reference_id value.
 */
namespace GspServer
{
  public class SubmitOrResetGSTR1
  {
    public string gstin { get; set; }
    public string ret_period { get; set; }
    public string reference_id { get; set; }
  }
}
