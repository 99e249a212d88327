/*
 * Reads GSTR9 data from the BaseUrl server through two GET actions, CALRCDS and RECORDS, on the
 * v1.1 path. Both build the URL from URL-encoded parameters, fetch the body with Util.GetApi and
 * parse it twice: once as the Response envelope, and once whole as GSTR9, which becomes data.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace GspServer
{
  public class GSTR9Service : IGSTR9Service
  {
    public string BaseUrl { get; set; }

    public GSTR9Service()
    {

    }

    /// <summary>
    /// Action CALRCDS; if the body is empty, the returned Response has data left null.
    /// </summary>
    public async Task<Response<GSTR9>> CALRCDS(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<GSTR9>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.1/returns/gstr9?action=CALRCDS&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<GSTR9>>(res);
        obj.data = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR9>(res);
      }
      return obj;
    }

    /// <summary>
    /// Action RECORDS; apart from the action it matches CALRCDS, so both return the same GSTR9
    /// shape.
    /// </summary>
    public async Task<Response<GSTR9>> RECORDS(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
    {
      var obj = new Response<GSTR9>();
      System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.1/returns/gstr9?action=RECORDS&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&ret_period=" + WebUtility.UrlEncode(ret_period) + "&authtoken=" + WebUtility.UrlEncode(authtoken));
      var res = await Util.GetApi(request);
      if (res != "")
      {
        obj = Newtonsoft.Json.JsonConvert.DeserializeObject<Response<GSTR9>>(res);
        // Because the whole body is parsed as GSTR9, its fields are read from the top level, next
        // to the envelope fields.
        obj.data = Newtonsoft.Json.JsonConvert.DeserializeObject<GSTR9>(res);
      }
      return obj;
    }
  }
}
