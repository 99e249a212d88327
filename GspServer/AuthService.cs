/*
 * Wraps three authenticate actions of a remote API (an OTP request, a token request with the OTP,
 * and a token refresh) as GET requests built on BaseUrl. Each method URL-encodes its arguments
 * into the query string, sets the TLS protocols, sends the request through Util.GetApi, and parses
 * the reply text with Json.NET into a Response. The class keeps no state but BaseUrl, so the
 * caller must carry any token from one call to the next.
 */
using Newtonsoft.Json;
using System;
using System.Net;
using System.Threading.Tasks;

namespace GspServer
{
    public class AuthService : IAuthService
    {
        /// <summary>
        /// Prefix for every request. The appended paths start with a slash, so a trailing slash
        /// here would give a double slash.
        /// </summary>
        public string BaseUrl = "";
        public AuthService(string _baseUrl)
        {
            BaseUrl = _baseUrl;
        }
        public async Task<Response<Object>> SentOTP(string aspid, string password, string gstin, string username)
        {
            Response<Object> obj = new Response<Object>();
            // This is a process-wide setting: it changes the protocols for every later
            // HttpWebRequest in the application, not just this one.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Each value is URL-encoded so that characters such as & or = in the password cannot
            // split the query.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.0/authenticate?action=OTPREQUEST&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username));
            var res = await Util.GetApi(request);
            // An empty reply skips parsing, so the caller gets a Response with status_cd 0 and a
            // null error and data.
            if (res != "")
                obj = JsonConvert.DeserializeObject<Response<Object>>(res);
            return obj;
        }
        public async Task<Response<AuthToken>> VerifyOTP(string aspid, string password, string gstin, string username, string OTP)
        {
            Response<AuthToken> obj = new Response<AuthToken>();
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.0/authenticate?action=AUTHTOKEN&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&OTP=" + WebUtility.UrlEncode(OTP));
            var res = await Util.GetApi(request);
            if (res != "")
            {
                obj=JsonConvert.DeserializeObject<Response<AuthToken>>(res);
                // The token fields are read from the top level of the same JSON and replace
                // whatever the nested data object held.
                obj.data = JsonConvert.DeserializeObject<AuthToken>(res);
            }
            return obj;
        }
        public async Task<Response<AuthToken>> RefreshToken(string aspid, string password, string gstin, string username, string AuthToken)
        {
            Response<AuthToken> obj = new Response<AuthToken>();
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.0/authenticate?action=REFRESHTOKEN&aspid=" + WebUtility.UrlEncode(aspid) + "&password=" + WebUtility.UrlEncode(password) + "&gstin=" + WebUtility.UrlEncode(gstin) + "&username=" + WebUtility.UrlEncode(username) + "&AuthToken=" + WebUtility.UrlEncode(AuthToken));
            var res = await Util.GetApi(request);
            if (res != "")
            {
                obj = JsonConvert.DeserializeObject<Response<AuthToken>>(res);
                // This is the same flat re-read of the reply as in VerifyOTP.
                obj.data = JsonConvert.DeserializeObject<AuthToken>(res);
            }
            return obj;

        }
    }
}
