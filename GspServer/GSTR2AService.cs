/*
 * Fetches GSTR2A sections from the BaseUrl server, with one method per action. Every method first
 * widens the allowed TLS versions. It then builds a GET URL from BaseUrl, the action and the six
 * URL-encoded parameters, and reads the body through Util.GetApi. It parses that body twice, once
 * as the Response envelope and once as GSTR2A, and copies the matching list into the envelope's
 * data. BaseUrl is the only state and must be set before any call; an empty body yields a new
 * Response with its fields left at their defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace GspServer
{
  public class GSTR2AService : IGSTR2AService
  {
    /// <summary>
    /// Scheme and host prefix for every request; paths are appended directly, so a trailing slash
    /// here gives a doubled one. If left null, the concatenation yields a relative string and
    /// WebRequest.Create throws UriFormatException.
    /// </summary>
    public string BaseUrl { get; set; }

    public GSTR2AService()
    {

    }

    /// <summary>
    /// Returns the b2b list. The envelope parse supplies the status fields, and the GSTR2A parse of
    /// the same text picks the top-level b2b key, so a body like {"b2b":[...]} ends up in data. If
    /// the key is absent, data is null.
    /// </summary>
    public async Task<Response<List<B2b>>> B2B(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<B2b>>();
      // Sets a process-wide ServicePointManager flag, so it governs every HttpWebRequest in the
      // application, not only this one; it must run before the request connects.
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      // Each value is URL-encoded so that characters such as & or = in the password cannot split
      // the query or add parameters to it.
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=B2B&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      // Util.GetApi also returns the body of HTTP error replies, so res may hold an error payload;
      // only a reply that yields no text skips parsing.
      var res = await Util.GetApi(request);
      if (res != "")
      {
        // Parsing the whole body as the envelope fills its own fields; anything it puts in data is
        // overwritten two lines down.
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<B2b>>>(res);
        // Deserializes the same text again; if the body is the JSON literal null, Newtonsoft
        // returns null here and the next line throws NullReferenceException.
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.b2b;
      }
      return obj;
    }
    /// <summary>
    /// Returns credit and debit notes: the action is CDN and the JSON key read is cdn, though the
    /// element type is Cdnr.
    /// </summary>
    public async Task<Response<List<Cdnr>>> CDN(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<Cdnr>>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=CDN&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      // An empty string is what GetApi returns when its response cast yields null, so that case
      // gets a default envelope rather than a parse error.
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<Cdnr>>>(res);
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.cdn;
      }
      return obj;
    }


    /// <summary>
    /// Returns the impg list; the flow is the same as in B2B, and only the action value and the key
    /// copied into data differ.
    /// </summary>
    public async Task<Response<List<Impg>>> IMPG(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<Impg>>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=IMPG&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      // Newtonsoft ignores keys that GSTR2A lacks by default, so other content in the body does
      // not break this parse.
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<Impg>>>(res);
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.impg;
      }
      return obj;
    }

    /// <summary>
    /// Returns the impgsez list, fetched with action IMPGSEZ; otherwise the flow is as in B2B.
    /// </summary>
    public async Task<Response<List<Impgsez>>> IMPGSEZ(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<Impgsez>>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=IMPGSEZ&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<Impgsez>>>(res);
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.impgsez;
      }
      return obj;
    }
    /// <summary>
    /// Returns the isd list for action ISD; a body without an isd key leaves data null even when
    /// the envelope parse succeeds.
    /// </summary>
    public async Task<Response<List<Isd>>> ISD(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<Isd>>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=ISD&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<Isd>>>(res);
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.isd;
      }
      return obj;
    }

    /// <summary>
    /// Returns the tcs list, typed as Tc elements, for action TCS.
    /// </summary>
    public async Task<Response<List<Tc>>> TCS(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<Tc>>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=TCS&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<Tc>>>(res);
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.tcs;
      }
      return obj;
    }
    /// <summary>
    /// Returns the tds list, typed as Td elements, for action TDS.
    /// </summary>
    public async Task<Response<List<Td>>> TDS(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<Td>>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=TDS&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<Td>>>(res);
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.tds;
      }
      return obj;
    }
    /// <summary>
    /// Returns the b2ba list. Its elements share the B2b type with those from B2B, so both results
    /// can be handled by the same code.
    /// </summary>
    public async Task<Response<List<B2b>>> B2BA(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<B2b>>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=B2BA&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<B2b>>>(res);
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.b2ba;
      }
      return obj;
    }

    /// <summary>
    /// Returns the cdna list for action CDNA; as in CDN, its elements are Cdnr.
    /// </summary>
    public async Task<Response<List<Cdnr>>> CDNA(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<List<Cdnr>>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr2a?action=CDNA&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<List<Cdnr>>>(res);
        var Gstr2a = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR2A>(res);
        obj.data = Gstr2a.cdna;
      }
      return obj;
    }
  }
}
