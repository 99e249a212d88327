/*
 * Provides fixed lists of allowed code strings as instance properties. Each new MyConstants builds
 * its own lists, so adding or removing items through one instance leaves other instances
 * untouched. Being internal, it is visible only inside this assembly.
 */
using System.Collections.Generic;

namespace BelteRio.uiRequiredItems
{
  internal class MyConstants
  {
    public List<string> SupplyTypeLst { get; set; } = new List<string>()
    {
      "B2B",
      "SEZWP",
      "SEZWOP",
      "EXPWP",
      "EXPWOP",
      "DEXP"
    };

    public List<string> RegRevLst { get; set; } = new List<string>()
    {
      "Y",
      "N"
    };

    public List<string> TypLst { get; set; } = new List<string>()
    {
      "INV",
      "CRN",
      "DBN"
    };

    /// <summary>
    /// Kept in alphabetical order. Anything shown straight from this list loses that order if a new
    /// unit is added out of place.
    /// </summary>
    public List<string> UnitLst { get; set; } = new List<string>()
    {
      "BAG",
      "BAL",
      "BDL",
      "BKL",
      "BOU",
      "BOX",
      "BTG",
      "BUN",
      "CAN",
      "CBM",
      "CCM",
      "CMS",
      "CTN",
      "DOZ",
      "DRM",
      "GGK",
      "GMS",
      "GRS",
      "GYD",
      "KGS",
      "KLR",
      "KME",
      "LTR",
      "MLT",
      "MTR",
      "NOS",
      "PAC",
      "PAD",
      "PCS",
      "PRS",
      "QTL",
      "ROL",
      "SET",
      "SFT",
      "SQM",
      "SQY",
      "TBS",
      "TGM",
      "THD",
      "TON",
      "TUB",
      "UGS",
      "UNT",
      "VIA"
    };
  }
}
