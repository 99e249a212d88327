/*
 * Summary of a return for one gstin and period, holding a checksum and per-section totals.
 */
using System.Collections.Generic;

namespace GspServer
{
  public class ReturnSummary
  {
    public string gstin { get; set; }
    public string ret_period { get; set; }
    public string chksum { get; set; }
    public List<SecSum> sec_sum { get; set; }
  }
}
