/*
 * Holds the section lists of a GSTR2A reply; GSTR2AService parses each raw body into it and keeps
 * only the list its action asked for.
 */
using System.Collections.Generic;

namespace GspServer
{
  class GSTR2A
  {
    public List<B2b> b2b { get; set; }
    public List<B2b> b2ba { get; set; }
    public List<Cdnr> cdn { get; set; }
    public List<Cdnr> cdna { get; set; }
    public List<Td> tds { get; set; }
    public List<Tc> tcs { get; set; }
    public List<Isd> isd { get; set; }
    public List<Impg> impg { get; set; }
    public List<Impgsez> impgsez { get; set; }
  }
}
