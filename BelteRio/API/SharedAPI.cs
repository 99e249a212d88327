/*
 * Sends encrypted POST and GET calls to an e-invoice API through RestSharp and wraps each outcome
 * in a TxnRespWithObj<string>. Every method first asks the session to start a transaction and
 * returns without sending anything if that fails. Otherwise it picks a base URL from the URL
 * segments, adds the session's headers, encrypts the payload with the session's Sek and sends the
 * request. It then scans the response with APITools.ScanAPIResponse and resends the call when the
 * scanner reports a refreshed token; on success it decrypts the reply's Data with the same Sek.
 * Each call logs its transaction through LogAPITxn before returning, and the generic overloads
 * serialize an object to JSON, optionally writing it to a JsonLogs file first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;
using RestSharp;

namespace BelteRio.API
{
    /// <summary>
    /// Holds only constants, so every call reads its URLs, headers and key from the eInvoiceSession
    /// passed in, and nothing is shared between sessions here.
    /// </summary>
    public static class SharedAPI
    {
        #region Constants
        /// <summary>
        /// NA is the starting value of TargetUrl and of the raw response; a failed GET returns it
        /// as RespObj because only a decrypted reply replaces it.
        /// </summary>
        public const string NA = "NA";
        public const string StrApiNoOutcome = "No outcome from API";
        public const string StrApiSuccess = "API call successful";
        public const string StrApiGetSuccess = "API Get call successful";
        public const string StrApiRespJsonDataError = "Error reading the data of the API response";
        /// <summary>
        /// Joins ErrCode and OutcomeMsg in TxnOutcome, so code "X" and message "Y" become "X: Y".
        /// </summary>
        public const string ErrCodeSeparator = ": ";
        public const string UrlSep = "/";
        // Matched against apiMethod's segments to pick each call's base URL.
        public const string UrlCmnPostEwb = "eiewb/";
        /// <summary>
        /// Checked only after UrlCmnPostEwb, so a segment string containing both goes to EwbByIRN.
        /// </summary>
        public const string UrlCmnCancelEwb = "ewayapi";
        /// <summary>
        /// The GET routes keep their own slashes because GetApiAsync appends the segments to the
        /// base URL without UrlSep.
        /// </summary>
        public const string UrlUserAuth = "/eivital/";
        public const string UrlGetIRN = "/eiewb/";
        /// <summary>
        /// With UserName "u1" and segments "a/b", a payload log is written as JsonLogs/u1_a_b_
        /// followed by the yyyyMMddHHmmss stamp and .json, under the application's base directory.
        /// </summary>
        public const string JsonLogsFolder = "JsonLogs";
        public const string JsonLogsPath = JsonLogsFolder + "/";
        public const string FnSeparator = "_";
        public const string FnDtFormat = "yyyyMMddHHmmss";
        public const string FnEinvPayload = ".json";
        /// <summary>
        /// The ErrCode ScanAPIResponse sets once it has refreshed an expired token: the call is
        /// then sent again.
        /// </summary>
        public const string Key_ApiCurrToken = "Auth Token Refreshed";
        #endregion

        #region Action API Methods
        /// <summary>
        /// The result's RespObj is the decrypted reply text on success, null on a rejected call, NA
        /// when decryption fails, and the ErrInfo from the log args when the transaction cannot
        /// start.
        /// </summary>
        public static async Task<TxnRespWithObj<string>> PostAPIAsync(eInvoiceSession EinvSession, String UrlSegments, String JsonPayload)
        {
            TxnRespWithObj<string> TxResult = null;
            String ApiOutcomeMsg = StrApiNoOutcome;
            String TargetUrl = NA;
            ReqPl ApiReqPayload = new ReqPl();
            RespPl ApiRespPayload = null;
            APITxnLogArgs TxnLogArgs = null;
            String ApiRawResponse = NA;
            // Must succeed before any request is built; its outcome message becomes the logged and
            // returned failure otherwise.
            TxnResp TxnData = await EinvSession.StartAPITxn();
            bool IsSuccess;
            if (!(IsSuccess = TxnData.IsSuccess))
            {
                TxnLogArgs = APITools.SetAPITxnLogArgs(UrlSegments, IsSuccess, TxnData.TxnOutcome);
                TxResult = new TxnRespWithObj<string>
                {
                    IsSuccess = IsSuccess,
                    TxnOutcome = TxnLogArgs.ErrCode + ErrCodeSeparator + TxnLogArgs.OutcomeMsg,
                    RespObj = TxnLogArgs.ErrInfo,
                };
            }
            else
            {
                // For example, segments containing "eiewb/" go to EwbByIRN + "/" + segments;
                // anything matching neither constant goes to BaseUrl.
                if (UrlSegments.Contains(UrlCmnPostEwb))
                    TargetUrl = EinvSession.eInvApiSetting.EwbByIRN + UrlSep + UrlSegments;
                else if (UrlSegments.Contains(UrlCmnCancelEwb))
                    TargetUrl = EinvSession.eInvApiSetting.CancelEwbUrl + UrlSep + UrlSegments;
                else
                    TargetUrl = EinvSession.eInvApiSetting.BaseUrl + UrlSep + UrlSegments;
                RestClient ApiRestClient = new RestClient(TargetUrl);
                RestRequest ApiRequest = new RestRequest(Method.POST);
                EinvSession.AddApiHeaders(ApiRequest);
                // The JSON is base64-encoded before encryption, so the server receives the
                // ciphertext of base64 text rather than of the raw JSON.
                var AesPayload = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonPayload));
                ApiReqPayload.Data = TPCrypto.AesEncryptBase64(AesPayload, EinvSession.eInvApiLoginDetails.Sek);
                ApiRequest.AddBody(ApiReqPayload);
                IRestResponse ApiResponse = await ApiRestClient.ExecuteTaskAsync(ApiRequest);
                // ScanAPIResponse decides success, ErrCode and OutcomeMsg from the raw HTTP
                // response; later steps rely on its verdict, not on the status code directly.
                TxnLogArgs = await APITools.ScanAPIResponse(EinvSession, UrlSegments, ApiResponse);
                // The resent call passes through this same check, so the request repeats each time
                // the scanner reports a refresh; the refresh round is logged separately first.
                if (TxnLogArgs.ErrCode?.Equals(Key_ApiCurrToken) ?? false)
                {
                    EinvSession.LogAPITxn(TxnLogArgs);
                    return await PostAPIAsync(EinvSession, UrlSegments, JsonPayload);
                }

                // The body is deserialized before the success check so that error and info details
                // can be taken from failed replies too; a body that isn't JSON, such as a gateway's
                // error page, leaves them null and the scanned outcome stands.
                try
                {
                    ApiRespPayload = JsonConvert.DeserializeObject<RespPl>(ApiResponse.Content);
                }
                catch (JsonException)
                {
                }
                // Only a reply the scanner accepted is decrypted.
                if ((IsSuccess = TxnLogArgs.IsSuccess))
                {
                    try
                    {
                        // If the body was not JSON, ApiRespPayload is null here and the
                        // dereference throws, which the catch below turns into a failed call.
                        ApiRawResponse = TPCrypto.AesDecryptData(ApiRespPayload.Data, EinvSession.eInvApiLoginDetails.Sek);
                        ApiOutcomeMsg = StrApiSuccess;
                    }
                    catch
                    {
                        // A reply that cannot be decrypted fails the call; the outcome message
                        // reports the problem, and RespObj keeps its NA value.
                        IsSuccess = false;
                        ApiOutcomeMsg = StrApiRespJsonDataError;
                    }
                    // Replaces the scanned log args, so the log records the decryption outcome
                    // message instead of the scanner's.
                    TxnLogArgs = APITools.SetAPITxnLogArgs(UrlSegments, IsSuccess, ApiOutcomeMsg);
                    TxResult = new TxnRespWithObj<string>
                    {
                        IsSuccess = IsSuccess,
                        TxnOutcome = ApiOutcomeMsg,
                        ErrorDetails = ApiRespPayload?.ErrorDetails,
                        InfoDetails = ApiRespPayload?.InfoDtls,
                        RespObj = ApiRawResponse,
                    };
                }
                else
                {
                    // The rejection message is the scanner's OutcomeMsg alone, without the ErrCode
                    // prefix used when the transaction could not start.
                    TxResult = new TxnRespWithObj<string>
                    {
                        IsSuccess = IsSuccess,
                        TxnOutcome = TxnLogArgs.OutcomeMsg,
                        ErrorDetails = ApiRespPayload?.ErrorDetails,
                        InfoDetails = ApiRespPayload?.InfoDtls,
                        RespObj = null,
                    };
                }
                ApiRestClient = null;
                ApiRequest = null;
                AesPayload = null;
                ApiResponse = null;
            }
            // Runs for every branch; when the transaction never started, ApiRespPayload is still
            // null, so both details end up null.
            TxnLogArgs.InfoDetails = ApiRespPayload?.InfoDtls;
            TxResult.ErrorDetails = ApiRespPayload?.ErrorDetails;
            EinvSession.LogAPITxn(TxnLogArgs);
            return TxResult;
        }

        /// <summary>
        /// LogPayload writes the plain indented JSON, before base64 encoding and encryption.
        /// </summary>
        public static async Task<TxnRespWithObj<string>> PostAPIAsync<T>(eInvoiceSession EinvSession, String UrlSegments, T ApiJsonPayload, bool LogPayload = false)
        {
            String JsonPayload = JsonConvert.SerializeObject(ApiJsonPayload, Formatting.Indented);
            if (LogPayload)
            {
                // The file name is built from the user name, the URL segment and the local time;
                // the segment's UrlSep becomes FnSeparator so the file stays in JsonLogs.
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + JsonLogsFolder))
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + JsonLogsFolder);
                // WriteAllText overwrites an existing file, so two calls for the same user and
                // segments within the same second leave only the later payload.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + JsonLogsPath
                    + EinvSession.eInvApiLoginDetails.UserName + FnSeparator + UrlSegments.Replace(UrlSep, FnSeparator) + FnSeparator
                    + DateTime.Now.ToString(FnDtFormat) + FnEinvPayload, JsonPayload);
            }
            return await PostAPIAsync(EinvSession, UrlSegments, JsonPayload);
        }

        /// <summary>
        /// Sends no body; ApiAction, not UrlSegments, names the call in the scan and the logs, and
        /// the result never carries ErrorDetails or InfoDetails.
        /// </summary>
        public static async Task<TxnRespWithObj<string>> GetApiAsync(eInvoiceSession EinvSession, String UrlSegments, String ApiAction, Dictionary<string, string> dictionary = null)
        {
            String ApiOutcomeMsg = NA;
            String TargetUrl = NA;
            RespPl ApiRespPayload = null;
            String ApiRawResponse = NA;
            APITxnLogArgs TxnLogArgs = null;
            TxnResp TxnData = await EinvSession.StartAPITxn();

            bool IsSuccess;
            if (!(IsSuccess = TxnData.IsSuccess))
            {
                // The transaction's own outcome message is what gets logged and returned.
                ApiOutcomeMsg = TxnData.TxnOutcome;
                TxnLogArgs = APITools.SetAPITxnLogArgs(ApiAction, IsSuccess, ApiOutcomeMsg);
            }
            else
            {
                // Unlike the POST methods, the segments are appended to the base URL directly.
                if (UrlSegments.Contains(UrlUserAuth))
                    TargetUrl = EinvSession.eInvApiSetting.AuthUrl + UrlSegments;
                else if (UrlSegments.Contains(UrlGetIRN))
                    TargetUrl = EinvSession.eInvApiSetting.EwbByIRN + UrlSegments;
                else
                    TargetUrl = EinvSession.eInvApiSetting.BaseUrl + UrlSegments;
                RestClient ApiRestClient = new RestClient(TargetUrl);
                RestRequest ApiRequest = new RestRequest(Method.GET);
                EinvSession.AddApiHeaders(ApiRequest);
                /* Adding parameters to URL */
                if (dictionary?.Count > 0)
                {
                    // Each dictionary pair becomes a query-string parameter; a null or empty
                    // dictionary adds none.
                    foreach (var pair in dictionary)
                        ApiRequest.AddParameter(pair.Key, pair.Value, ParameterType.QueryString);
                }
                IRestResponse ApiResponse = await ApiRestClient.ExecuteTaskAsync(ApiRequest);
                // The scan and any resend use the same segments, action and query parameters as
                // the first attempt.
                TxnLogArgs = await APITools.ScanAPIResponse(EinvSession, ApiAction, ApiResponse);
                if (TxnLogArgs.ErrCode?.Equals(Key_ApiCurrToken) ?? false)
                {
                    EinvSession.LogAPITxn(TxnLogArgs);
                    return await GetApiAsync(EinvSession, UrlSegments, ApiAction, dictionary);
                }

                // Here the body is deserialized only after a successful scan and inside the try,
                // so a non-JSON body fails the call the same way a decryption error does.
                if ((IsSuccess = TxnLogArgs.IsSuccess))
                {
                    try
                    {
                        ApiRespPayload = JsonConvert.DeserializeObject<RespPl>(ApiResponse.Content);
                        ApiRawResponse = TPCrypto.AesDecryptData(ApiRespPayload.Data, EinvSession.eInvApiLoginDetails.Sek);
                        ApiOutcomeMsg = StrApiGetSuccess;
                    }
                    catch (Exception ApiRespDataEx)
                    {
                        IsSuccess = false;
                        // The exception's full ToString text, including its stack trace, becomes
                        // the outcome message.
                        ApiOutcomeMsg = ApiRespDataEx.ToString();
                    }
                    TxnLogArgs = APITools.SetAPITxnLogArgs(ApiAction, IsSuccess, ApiOutcomeMsg);
                }
                ApiRestClient = null;
                ApiRequest = null;
                ApiResponse = null;
            }
            EinvSession.LogAPITxn(TxnLogArgs);
            // TxnOutcome always takes the form ErrCode + ": " + OutcomeMsg, including on success.
            return new TxnRespWithObj<string>
            {
                IsSuccess = IsSuccess,
                TxnOutcome = TxnLogArgs.ErrCode + ErrCodeSeparator + TxnLogArgs.OutcomeMsg,
                RespObj = ApiRawResponse,
            };
        }
        #endregion

        #region Taxpayer API Methods
        /// <summary>
        /// Works like the string PostAPIAsync, but the body is a ReqPlWithAction with an action
        /// field; a successful result here carries no ErrorDetails or InfoDetails, and none are
        /// copied into the log args.
        /// </summary>
        public static async Task<TxnRespWithObj<string>> PostAPIWithActionAsync(eInvoiceSession EinvSession, String UrlSegments, String Action, String JsonPayload)
        {
            TxnRespWithObj<string> TxResult = null;
            String ApiOutcomeMsg = StrApiNoOutcome;
            String TargetUrl = NA;
            ReqPlWithAction ApiReqPayload = new ReqPlWithAction();
            RespPl ApiRespPayload = null;
            APITxnLogArgs TxnLogArgs = null;
            String ApiRawResponse = NA;
            TxnResp TxnData = await EinvSession.StartAPITxn();
            bool IsSuccess;
            if (!(IsSuccess = TxnData.IsSuccess))
            {
                TxnLogArgs = APITools.SetAPITxnLogArgs(UrlSegments, IsSuccess, TxnData.TxnOutcome);
                TxResult = new TxnRespWithObj<string>
                {
                    IsSuccess = IsSuccess,
                    TxnOutcome = TxnLogArgs.ErrCode + ErrCodeSeparator + TxnLogArgs.OutcomeMsg,
                    RespObj = TxnLogArgs.ErrInfo,
                };
            }
            else
            {
                if (UrlSegments.Contains(UrlCmnPostEwb))
                    TargetUrl = EinvSession.eInvApiSetting.EwbByIRN + UrlSep + UrlSegments;
                else if (UrlSegments.Contains(UrlCmnCancelEwb))
                    TargetUrl = EinvSession.eInvApiSetting.CancelEwbUrl + UrlSep + UrlSegments;
                else
                    TargetUrl = EinvSession.eInvApiSetting.BaseUrl + UrlSep + UrlSegments;
                RestClient ApiRestClient = new RestClient(TargetUrl);
                RestRequest ApiRequest = new RestRequest(Method.POST);
                EinvSession.AddApiHeaders(ApiRequest);
                var AesPayload = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonPayload));
                // Only the data field is encrypted; the action is sent as given.
                ApiReqPayload.action = Action;
                ApiReqPayload.data = TPCrypto.AesEncryptBase64(AesPayload, EinvSession.eInvApiLoginDetails.Sek);
                ApiRequest.AddBody(ApiReqPayload);
                IRestResponse ApiResponse = await ApiRestClient.ExecuteTaskAsync(ApiRequest);
                TxnLogArgs = await APITools.ScanAPIResponse(EinvSession, UrlSegments, ApiResponse);
                if (TxnLogArgs.ErrCode?.Equals(Key_ApiCurrToken) ?? false)
                {
                    EinvSession.LogAPITxn(TxnLogArgs);
                    return await PostAPIWithActionAsync(EinvSession, UrlSegments, Action, JsonPayload);
                }

                try
                {
                    // A failed scan still needs the body, because its error and info details go
                    // into the rejected result below.
                    ApiRespPayload = JsonConvert.DeserializeObject<RespPl>(ApiResponse.Content);
                }
                catch (JsonException)
                {
                }
                if ((IsSuccess = TxnLogArgs.IsSuccess))
                {
                    try
                    {
                        ApiRawResponse = TPCrypto.AesDecryptData(ApiRespPayload.Data, EinvSession.eInvApiLoginDetails.Sek);
                        ApiOutcomeMsg = StrApiSuccess;
                    }
                    catch
                    {
                        IsSuccess = false;
                        ApiOutcomeMsg = StrApiRespJsonDataError;
                    }
                    TxnLogArgs = APITools.SetAPITxnLogArgs(UrlSegments, IsSuccess, ApiOutcomeMsg);
                    // Unlike PostAPIAsync, a successful result leaves ErrorDetails and InfoDetails
                    // unset.
                    TxResult = new TxnRespWithObj<string>
                    {
                        IsSuccess = IsSuccess,
                        TxnOutcome = ApiOutcomeMsg,
                        RespObj = ApiRawResponse,
                    };
                }
                else
                {
                    TxResult = new TxnRespWithObj<string>
                    {
                        IsSuccess = IsSuccess,
                        TxnOutcome = TxnLogArgs.OutcomeMsg,
                        ErrorDetails = ApiRespPayload?.ErrorDetails,
                        InfoDetails = ApiRespPayload?.InfoDtls,
                        RespObj = null,
                    };
                }
                ApiRestClient = null;
                ApiRequest = null;
                AesPayload = null;
                ApiResponse = null;
            }
            EinvSession.LogAPITxn(TxnLogArgs);
            return TxResult;
        }

        /// <summary>
        /// Takes the payload before Action, while the string overload takes Action before the JSON,
        /// so the argument order decides which overload a call reaches.
        /// </summary>
        public static async Task<TxnRespWithObj<string>> PostAPIWithActionAsync<T>(eInvoiceSession EinvSession, String UrlSegments, T ApiJsonPayload, String Action, bool LogPayload = false)
        {
            String JsonPayload = JsonConvert.SerializeObject(ApiJsonPayload, Formatting.Indented);
            if (LogPayload)
            {
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + JsonLogsFolder))
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + JsonLogsFolder);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + JsonLogsPath
                    + EinvSession.eInvApiLoginDetails.UserName + FnSeparator + UrlSegments.Replace(UrlSep, FnSeparator) + FnSeparator
                    + DateTime.Now.ToString(FnDtFormat) + FnEinvPayload, JsonPayload);
            }
            // The serialized JSON is passed on as the string payload, so the encryption and retry
            // steps above are shared.
            return await PostAPIWithActionAsync(EinvSession, UrlSegments, Action, JsonPayload);
        }
        #endregion
    }
}
