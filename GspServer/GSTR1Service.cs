using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace GspServer
{
    /// <summary>
    /// GSTR1 Service
    /// </summary>
    public class GSTR1Service: IGSTR1Service
    {

        /// <summary>
        /// This is joined directly in front of a path that starts with '/', so it must not end with
        /// a slash or the URL gets a double slash.
        /// </summary>
        public string BaseUrl { get; set; }
        /// <summary>
        /// The constructor sets nothing, so BaseUrl must be assigned before any call or the request
        /// URL starts with the path alone.
        /// </summary>
        public GSTR1Service()
        {

        }

        /// <summary>
        /// Null becomes an empty string, so the parameter is still sent, just with no value.
        /// Escaping keeps characters such as '&amp;', '=' or '+' in a password or token from
        /// splitting or changing the query string.
        /// </summary>
        private static string Encode(string value)
        {
            // Uri.EscapeDataString escapes every character outside the unreserved set, so each
            // value arrives at the gateway as exactly one parameter.
            return Uri.EscapeDataString(value ?? "");
        }

        /// <summary>
        /// Return Summary  GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<ReturnSummary>> RETSUM(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // An empty reply returns this fresh Response with every field at its default, so
            // callers cannot tell it apart from a reply that carried nothing.
            var obj = new Response<ReturnSummary>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=RETSUM&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // The body is read twice. This first pass fills the envelope fields of Response;
                // its data member is overwritten just below, so whatever it held here is
                // discarded.
                obj = JsonConvert.DeserializeObject<Response<ReturnSummary>>(res);

                // The summary fields are read from the top level of the same body, not from inside
                // the envelope, so ReturnSummary must match the body's root keys.
                ReturnSummary retsum = JsonConvert.DeserializeObject<ReturnSummary>(res);

                // If the body has no summary fields, data ends up as a ReturnSummary with default
                // values, not null.
                obj.data = retsum;
            }


            // return response
            return obj;

        }

        /// <summary>
        /// B2B/SEZWP/DEWP GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<B2b>>> B2B(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is returned unchanged when the gateway body is empty, so data is null in that
            // case.
            var obj = new Response<List<B2b>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=B2B&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // The envelope is deserialized first so its status and error fields come from the
                // gateway. The data it picks up here is replaced by the section taken from the
                // full GSTR1 shape below.
                obj = JsonConvert.DeserializeObject<Response<List<B2b>>>(res);

                // The same body is read again as a whole GSTR1, because the section arrives as a
                // top-level key such as "b2b" rather than under the envelope's data member.
                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // When the gateway sends no "b2b" key, for example for an empty period or an error
                // reply, data is left null rather than an empty list.
                obj.data = Gstr1.b2b;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// B2CL GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<B2cl>>> B2CL(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is returned as is for an empty body, leaving data null.
            var obj = new Response<List<B2cl>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=B2CL&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Only the envelope fields survive from this pass; data is replaced from the
                // "b2cl" key below.
                obj = JsonConvert.DeserializeObject<Response<List<B2cl>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "b2cl" key.
                obj.data = Gstr1.b2cl;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// B2CS GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<B2cs>>> B2CS(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is returned as is for an empty body.
            var obj = new Response<List<B2cs>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=B2CS&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "b2cs" section below.
                obj = JsonConvert.DeserializeObject<Response<List<B2cs>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "b2cs" key.
                obj.data = Gstr1.b2cs;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// EXP GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<Exp>>> EXP(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is returned as is for an empty body.
            var obj = new Response<List<Exp>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=EXP&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "exp" section below.
                obj = JsonConvert.DeserializeObject<Response<List<Exp>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "exp" key.
                obj.data = Gstr1.exp;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// CDNR GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<Cdnr>>> CDNR(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is returned as is for an empty body.
            var obj = new Response<List<Cdnr>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=CDNR&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "cdnr" section below.
                obj = JsonConvert.DeserializeObject<Response<List<Cdnr>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "cdnr" key.
                obj.data = Gstr1.cdnr;
            }


            // return response
            return obj;
        }

        /// <summary>
        ///  CDNUR GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<Cdnur>>> CDNUR(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is returned as is for an empty body.
            var obj = new Response<List<Cdnur>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=CDNUR&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "cdnur" section below.
                obj = JsonConvert.DeserializeObject<Response<List<Cdnur>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "cdnur" key.
                obj.data = Gstr1.cdnur;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// NIL GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<Nil>> NIL(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // The nil section is a single object, not a list, unlike most other sections.
            var obj = new Response<Nil>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=NIL&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "nil" object below.
                obj = JsonConvert.DeserializeObject<Response<Nil>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "nil" key.
                obj.data = Gstr1.nil;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// AT GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<At>>> AT(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is returned as is for an empty body.
            var obj = new Response<List<At>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=AT&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "at" section below.
                obj = JsonConvert.DeserializeObject<Response<List<At>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "at" key.
                obj.data = Gstr1.at;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// TXP GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<Txpd>>> TXP(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // The method is named TXP, but the section it reads is the GSTR1 member txpd.
            var obj = new Response<List<Txpd>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=TXP&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "txpd" section below.
                obj = JsonConvert.DeserializeObject<Response<List<Txpd>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "txpd" key.
                obj.data = Gstr1.txpd;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// HSN GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<Hsn>> HSN(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // The gateway action for this method is HSNSUM, not HSN, and the result is a single
            // Hsn object rather than a list.
            var obj = new Response<Hsn>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=HSNSUM&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "hsn" object below.
                obj = JsonConvert.DeserializeObject<Response<Hsn>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "hsn" key.
                obj.data = Gstr1.hsn;
            }


            // return response
            return obj;
        }

        /// <summary>
        ///  DOC_ISSUE GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<DocIssue>> DOCISS(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // Document issue data is a single object, read from the doc_issue member.
            var obj = new Response<DocIssue>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=DOCISS&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "doc_issue" object below.
                obj = JsonConvert.DeserializeObject<Response<DocIssue>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "doc_issue" key.
                obj.data = Gstr1.doc_issue;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// B2BA, SEZWPA, DEWPA
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<B2b>>> B2BA(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // Amendments share the B2b element type with B2B but come from the separate b2ba
            // member, so the two results must not be merged by type alone.
            var obj = new Response<List<B2b>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=B2BA&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "b2ba" section below.
                obj = JsonConvert.DeserializeObject<Response<List<B2b>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "b2ba" key.
                obj.data = Gstr1.b2ba;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// B2CSA GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<B2cs>>> B2CSA(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This reuses the B2cs element type, read from the b2csa member.
            var obj = new Response<List<B2cs>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=B2CSA&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "b2csa" section below.
                obj = JsonConvert.DeserializeObject<Response<List<B2cs>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "b2csa" key.
                obj.data = Gstr1.b2csa;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// CDNRA
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<Cdnr>>> CDNRA(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This reuses the Cdnr element type, read from the cdnra member.
            var obj = new Response<List<Cdnr>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=CDNRA&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "cdnra" section below.
                obj = JsonConvert.DeserializeObject<Response<List<Cdnr>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "cdnra" key.
                obj.data = Gstr1.cdnra;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// B2B E-Invoice GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<B2b>>> EINV_B2B(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // The e-invoice calls go to the v1.0 einvoice path with action EINV. The section is
            // chosen by the trailing sec parameter, and the reply is still read as the GSTR1
            // shape.
            var obj = new Response<List<B2b>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.0/returns/einvoice?action=EINV&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken) + "&sec=b2b");

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "b2b" section below.
                obj = JsonConvert.DeserializeObject<Response<List<B2b>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // The e-invoice reply uses the same "b2b" key as the return, so this reads the
                // same member as B2B.
                obj.data = Gstr1.b2b;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// CDNR E-Invoice GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<Cdnr>>> EINV_CDNR(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is the same endpoint as EINV_B2B; only the sec value differs, here "cdnr".
            var obj = new Response<List<Cdnr>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.0/returns/einvoice?action=EINV&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken) + "&sec=cdnr");

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "cdnr" section below.
                obj = JsonConvert.DeserializeObject<Response<List<Cdnr>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "cdnr" key.
                obj.data = Gstr1.cdnr;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// CDNUR E-Invoice GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<Cdnur>>> EINV_CDNUR(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is the same endpoint with sec set to "cdnur".
            var obj = new Response<List<Cdnur>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.0/returns/einvoice?action=EINV&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken) + "&sec=cdnur");

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "cdnur" section below.
                obj = JsonConvert.DeserializeObject<Response<List<Cdnur>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "cdnur" key.
                obj.data = Gstr1.cdnur;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// Exp E-Invoice GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <returns></returns>
        public async Task<Response<List<Exp>>> EINV_EXP(string aspid, string password, string gstin, string username, string ret_period, string authtoken)
        {
            // This is the same endpoint with sec set to "exp".
            var obj = new Response<List<Exp>>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v1.0/returns/einvoice?action=EINV&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken) + "&sec=exp");

            // get api
            var res = await Util.GetApi(request);

            // if respose not empty response. 
            if (res != "")
            {
                // Envelope fields only; data is replaced by the "exp" section below.
                obj = JsonConvert.DeserializeObject<Response<List<Exp>>>(res);

                GSTR1 Gstr1 = JsonConvert.DeserializeObject<GSTR1>(res);

                // This is null when the body has no "exp" key.
                obj.data = Gstr1.exp;
            }


            // return response
            return obj;
        }

        /// <summary>
        /// RETSAVE GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <param name="Content">Request content</param>
        /// <returns></returns>
        public async Task<Response<GSTR1>> RETSAVE(string aspid, string password, string gstin, string username, string ret_period, string authtoken, string Content)
        {
            //object of type Response
            var obj = new Response<GSTR1>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=RETSAVE&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.PutApi(request, Content);

            // if respose not empty response. 
            if (res != "")
            {
                // The save reply is read only as the envelope; there is no second pass, so data
                // holds whatever the envelope's data member carries. Content is sent through
                // PutApi exactly as given.
                obj = JsonConvert.DeserializeObject<Response<GSTR1>>(res);
            }


            // return response
            return obj;
        }

        /// <summary>
        /// RESET GSTR1
        /// </summary>
        /// <param name="aspid">ASP username</param>
        /// <param name="password">ASP password</param>
        /// <param name="gstin">Gstin Number</param>
        /// <param name="username">Gstin related username</param>
        /// <param name="ret_period">Return Period </param>
        /// <param name="authtoken">authtoken </param>
        /// <param name="Content">Request content</param>
        /// <returns></returns>
        public async Task<Response<SubmitOrResetGSTR1>> RESET(string aspid, string password, string gstin, string username, string ret_period, string authtoken, string Content)
        {
            //object of type Response
            var obj = new Response<SubmitOrResetGSTR1>();

            // allow security TLS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // set request url
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/taxpayerapi/dec/v2.2/returns/gstr1?action=RESET&aspid=" + Encode(aspid) + "&password=" + Encode(password) + "&gstin=" + Encode(gstin) + "&username=" + Encode(username) + "&ret_period=" + Encode(ret_period) + "&authtoken=" + Encode(authtoken));

            // get api
            var res = await Util.PostApi(request, Content);

            // if respose not empty response. 
            if (res != "")
            {
                // The reset is sent with PostApi rather than PUT, and the reply is read only as
                // the envelope.
                obj = JsonConvert.DeserializeObject<Response<SubmitOrResetGSTR1>>(res);
            }


            // return response
            return obj;
        }



    }
}
