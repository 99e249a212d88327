/*
 * Maps a GSTR1 return as JSON: one list per section, single objects for nil, hsn and doc_issue,
 * plus the header values gstin, fp, gt and cur_gt. Property names match the JSON keys exactly, so
 * renaming one breaks the mapping.
 */
using System.Collections.Generic;

namespace GspServer
{
  public class GSTR1
  {
    public List<B2b> b2b { get; set; }
    /// <summary>
    /// Each suffixed list reuses its base section's element type, so amended entries carry the same
    /// fields as the originals.
    /// </summary>
    public List<B2b> b2ba { get; set; }
    public List<B2cl> b2cl { get; set; }
    public List<B2cl> b2cla { get; set; }
    public List<B2cs> b2cs { get; set; }
    public List<B2cs> b2csa { get; set; }
    public List<Exp> exp { get; set; }
    public List<Exp> expa { get; set; }
    public List<Cdnr> cdnr { get; set; }
    public List<Cdnr> cdnra { get; set; }
    public List<Cdnur> cdnur { get; set; }
    public List<Cdnur> cdnura { get; set; }
    public List<At> at { get; set; }
    public List<At> ata { get; set; }
    public List<Txpd> txp { get; set; }
    public List<Txpd> txpa { get; set; }
    public List<Txpd> txpd { get; set; }
    public List<Txpd> txpda { get; set; }
    public List<Ecom> ecom { get; set; }
    public Nil nil { get; set; }
    public Hsn hsn { get; set; }
    public DocIssue doc_issue { get; set; }

    public string gstin { get; set; }
    public string fp { get; set; }
    public double gt { get; set; }
    public double cur_gt { get; set; }
  }
}
