/*
 * Calls GSTR3B endpoints on the BaseUrl server: two GETs that read a return summary and an
 * auto-calculated liability, and a PUT that saves return content. Each builds its URL as
 * GSTR2AService does, with URL-encoded parameters, and sends it through Util. Unlike the GSTR2A
 * calls, the GETs parse the whole body into the data type itself rather than picking out a child
 * key.
 */
using GspServer.Auto;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace GspServer
{
  public class GSTR3BService : IGSTR3BService
  {
    public GSTR3BService()
    {

    }
    public string BaseUrl { get; set; }

    /// <summary>
    /// Uses action RETSUM on the v0.3 path, while the other two calls use v2.0.
    /// </summary>
    public async Task<Response<GSTR3B>> GSTR3B(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<GSTR3B>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v0.3/returns/gstr3b?action=RETSUM&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<GSTR3B>>(res);
        // The top-level keys of the body map directly onto GSTR3B, so the envelope fields and the
        // return fields sit side by side in one JSON object.
        obj.data = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR3B>(res);
      }
      return obj;
    }

    public async Task<Response<GSTR3BAutoCalc>> AUTOLIAB(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<GSTR3BAutoCalc>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr3b?action=AUTOLIAB&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<GSTR3BAutoCalc>>(res);
        // Same pattern as GSTR3B: the whole body is read a second time, here as GSTR3BAutoCalc.
        obj.data = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR3BAutoCalc>(res);
      }
      return obj;
    }

    /// <summary>
    /// Content is sent unchanged as the request body, so it must already be the JSON the server
    /// expects; Util.PutApi sets the method and content type.
    /// </summary>
    public async Task<Response<GSTR3B>> RETSAVE(string aspid, string password, string gstin, string username, string ret_period, string authtoken, string Content)
    {
      var obj = new Response<GSTR3B>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.0/returns/gstr3b?action=RETSAVE&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.PutApi(request, Content);
      if (res != "")
      {
        // Only the envelope is parsed here; data keeps whatever that parse found under its key,
        // with no second pass.
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<GSTR3B>>(res);
      }
      return obj;
    }

   
  }
}
