/*
 * Calls an e-invoice service to get an auth token, generate, fetch and cancel IRNs, look up and
 * sync GSTIN data, generate and cancel e-way bills, verify a signed invoice and download a B2C
 * payment QR image. Most methods pass a URL and payload to the SharedAPI helpers, deserialize the
 * returned string into a typed response, and wrap it in TxnRespWithObj with a success flag and
 * outcome text. GetAuthTokenAsync writes the token, its expiry, the decrypted Sek and the client
 * id onto the eInvoiceSession that later calls hand to those helpers. IRN responses go through
 * ParseIrnResp, which unpacks two JWT payloads and renders a QR bitmap. Most failures are reported
 * through IsSuccess and TxnOutcome rather than left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using Newtonsoft.Json;
using RestSharp;
using System.Threading.Tasks;
using System.Globalization;
using Jose;

namespace BelteRio.API
{
    /// <summary>
    /// Has no fields; per-login state such as token, Sek, AppKey and client id lives on the
    /// eInvoiceSession passed to each method.
    /// </summary>
    public static class eInvoiceAPI
    {
        /// <summary>
        /// Generate Auth Token asynchronously with EInvoice with an option to ForceRefreshAccessToken
        /// </summary>
        public static async Task<TxnRespWithObj<eInvoiceSession>> GetAuthTokenAsync(eInvoiceSession eInvSession, bool ForceRefreshAccessToken = false)
        {
            // The request object is filled in steps: user name and refresh flag, then the AppKey,
            // then the password, and only then serialized.
            AuthReqPl eInvAuthReq = new AuthReqPl();


            APITxnLogArgs txnLogArgs;

            // A null session returns at once without logging, because logging itself goes through
            // the session.
            if (eInvSession == null)
            {
                return new TxnRespWithObj<eInvoiceSession>() 
                { IsSuccess = false, TxnOutcome = "PassValid eInvoiceSessin object" };
            }

            // When StartAPITxn reports failure, the HTTP call is skipped and only its outcome is
            // logged and returned.
            TxnResp resp = await eInvSession.StartAPITxn(true);
            bool Success = resp.IsSuccess;
            if (!Success)
            {
                txnLogArgs = APITools.SetAPITxnLogArgs("Call Generate AuthToken API", Success, resp.TxnOutcome, "", "");
            }
            else
            {
                eInvSession.StartingRefreshAuthTokenInvoke();
                // Only the stored auth URL is lower-cased; the appended AccessToken segment keeps
                // its own case.
                string ReqUri = eInvSession.eInvApiSetting.AuthUrl.ToLower() + apiMethod.AccessToken;
                var client = new RestClient(ReqUri);



                // Encryption is turned off only when the GSP name contains "clear" in any casing,
                // e.g. "ABC-Clear" gives false and a name without that substring gives true; the
                // flag goes to EncryptUsingPubKey.
                bool Encrypt = true;
                if (eInvSession.eInvApiSetting.GSPName.ToLower().Contains("clear"))
                    Encrypt = false;
                else
                    Encrypt = true;

                RestRequest request = new RestRequest(Method.POST);

                // IsAuthApi: true selects the header set for the auth call instead of the one used
                // by later API calls.
                eInvSession.AddApiHeaders(request, IsAuthApi: true);

                eInvAuthReq.UserName = eInvSession.eInvApiLoginDetails.UserName;
                eInvAuthReq.ForceRefreshAccessToken = ForceRefreshAccessToken;

                    // Generate the App Key
                    byte[] AppKey = TPCrypto.GenAesKey();
                    // A fresh AES key is generated on every call and stored on the login details
                    // before the request goes out. The returned Sek is decrypted below with this
                    // stored key, so it must hold the key that was sent in this same request.
                    eInvSession.eInvApiLoginDetails.AppKey = Convert.ToBase64String(AppKey);
                    eInvAuthReq.AppKey = Convert.ToBase64String(AppKey);
               
                eInvAuthReq.Password = eInvSession.eInvApiLoginDetails.Password;

                var AuthReq = JsonConvert.SerializeObject(eInvAuthReq);

                // The JSON is base64-encoded and the base64 text is turned back into UTF-8 bytes,
                // so the encryptor receives the characters of the base64 string, not the raw JSON
                // bytes; e.g. JSON "{}" becomes "e30=" and then those four bytes.
                byte[] Base64_PlainText = Encoding.UTF8.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(AuthReq)));

                string EncryptedVal = TPCrypto.EncryptUsingPubKey(Base64_PlainText, Encrypt);

                // The encrypted string is sent as the Data field of the posted body.
                ReqPl ReqPayload = new ReqPl() { Data = EncryptedVal};

                request.AddBody(ReqPayload);

                // http call response received here in async/await
                var response=await client.ExecuteTaskAsync(request);

                // ScanAPIResponse decides success from the HTTP response; the session's token
                // fields are only changed when it reports success.
                txnLogArgs = await APITools.ScanAPIResponse(eInvSession, "Call Generate AuthToken API", response);

                Success = txnLogArgs.IsSuccess;
                if (Success)
                {
                    try
                    {
                        // The fields read below come from the Data member, so a response without
                        // it throws, and the catch turns that into a failed result.
                        RespAuthPl RespAuth = JsonConvert.DeserializeObject<RespAuthPl>(response.Content);
                        // This comparison must run before AuthToken is overwritten below. The
                        // message also reads the old expiry, so it must come before that is
                        // replaced too.
                        if (RespAuth.Data.AuthToken == eInvSession.eInvApiLoginDetails.AuthToken)
                        {
                            txnLogArgs.OutcomeMsg = "Existing Auth token is still valid till" + eInvSession.eInvApiLoginDetails.E_InvoiceTokenExp.ToString();
                        }

                        // The expiry has to match "yyyy-MM-dd HH:mm:ss" exactly; any other layout
                        // throws FormatException, and the fields assigned after this line stay
                        // unchanged.
                        eInvSession.eInvApiLoginDetails.E_InvoiceTokenExp = DateTime.ParseExact(RespAuth.Data.TokenExpiry, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        eInvSession.eInvApiLoginDetails.AuthToken = RespAuth.Data.AuthToken;
                        // The Sek arrives encrypted under the AppKey sent in this request and is
                        // kept decrypted.
                        eInvSession.eInvApiLoginDetails.Sek = TPCrypto.AesDecryptBase64(RespAuth.Data.Sek, eInvSession.eInvApiLoginDetails.AppKey);
                        eInvSession.eInvApiSetting.client_id = RespAuth.Data.ClientId;
                        eInvSession.eInvApiLoginDetails.UserName = RespAuth.Data.UserName;
                        // Login details are written back to the config file only for sessions that
                        // were loaded from it.
                        if (eInvSession.LoadAPILoginDetailsFromConfigFile)
                            Shared.SaveAPILoginDetails(eInvSession.eInvApiLoginDetails, FileNames.ApiLoginDetailsFile);

                        eInvSession.Setirp(eInvSession.eInvApiLoginDetails.IRP);

                        // The log args are rebuilt with the message so far, which is the "still
                        // valid" text when the token did not change and otherwise what
                        // ScanAPIResponse set.
                        txnLogArgs = APITools.SetAPITxnLogArgs("Call Generate AuthToken API", Success, txnLogArgs.OutcomeMsg, "", "");
                    }
                    catch (Exception ex)
                    {
                        // Only the local flag and message change here; the returned IsSuccess is
                        // taken from Success.
                        Success = false;
                        txnLogArgs.OutcomeMsg = $"Exception Occured while parsing AuthToken response \n Exception: {ex.Message}";
                    }
                }
            }

            // Logging happens on both the failed-start path and the HTTP path.
            eInvSession.LogAPITxn(txnLogArgs);

            // The outcome joins ErrCode and message with ": "; the same session object is returned
            // so the caller sees the updated token fields.
            return new TxnRespWithObj<eInvoiceSession>()
            { IsSuccess = Success, TxnOutcome = txnLogArgs.ErrCode + ": " + txnLogArgs.OutcomeMsg, RespObj = eInvSession };
        }
        

        /// <summary>
        /// Generate IRN from Invoice POCO passed to it
        /// </summary>
        public static async Task<TxnRespWithObj<RespPlGenIRN>> GenIRNAsync(eInvoiceSession eInvSession, ReqPlGenIRN InvGen, int QrCodeSize = 0, bool LogJsonFile = false)
        {
            
            bool Success = false;
            string OutcomeMsg = "";
            RespPlGenIRN respPlGenIRN = null;
            TxnRespWithObj<RespPlGenIRN> txnRespWithObj = null;

            string url = apiMethod.InvoiceApi;
            // PostAPIAsync sends the request object and returns the raw response text in RespObj,
            // which is parsed below.
            TxnRespWithObj<string> res= await SharedAPI.PostAPIAsync<ReqPlGenIRN>(eInvSession, url, InvGen, LogJsonFile);
            Success = res.IsSuccess;
            OutcomeMsg = res.TxnOutcome;
            if (Success)
            {
                txnRespWithObj = new TxnRespWithObj<RespPlGenIRN>();
                try
                {
                    // ParseIrnResp also builds the QR bitmap at QrCodeSize, so a parse or render
                    // error lands in the catch.
                    respPlGenIRN = ParseIrnResp(res.RespObj, QrCodeSize);
                    txnRespWithObj.RespObj = respPlGenIRN;
                    txnRespWithObj.IsSuccess = Success;
                    txnRespWithObj.TxnOutcome = OutcomeMsg;
                }
                catch (Exception ex)
                {
                    // When JWT or QR extraction fails the call is reported as failed, but the
                    // plainly deserialized response is still returned so the caller can read its
                    // fields.
                    txnRespWithObj.TxnOutcome =  "Exception occured while extracting Encoded Signed Inv and QR Code, Exception:" + ex.Message;
                    txnRespWithObj.IsSuccess = false;
                    respPlGenIRN = JsonConvert.DeserializeObject<RespPlGenIRN>(res.RespObj);
                    txnRespWithObj.RespObj = respPlGenIRN;
                }
            }
            else
            {
                // On a failed post an empty RespPlGenIRN is returned instead of null, along with
                // the error and info details.
                txnRespWithObj = new TxnRespWithObj<RespPlGenIRN>();
                respPlGenIRN = new RespPlGenIRN();
                txnRespWithObj.IsSuccess = false;
                txnRespWithObj.TxnOutcome = OutcomeMsg;
                txnRespWithObj.RespObj = respPlGenIRN;
                txnRespWithObj.ErrorDetails = res.ErrorDetails;
                txnRespWithObj.InfoDetails = res.InfoDetails;
            }

            return txnRespWithObj;

        }

    /// <summary>
    /// Generate IRN using a valid JSON Payload
    /// </summary>
    public static async Task<TxnRespWithObj<RespPlGenIRN>> GenIRNAsync(eInvoiceSession eInvSession, string JsonPayload, int QrCodeSize = 0)
    {
        bool Success = false;
        string OutcomeMsg = ""; ;
        TxnRespWithObj<RespPlGenIRN> txnRespWithObj = null;


        string url = apiMethod.InvoiceApi;
        // Same flow as the typed overload, but the JSON text is posted as given; this overload
        // also copies info and error details on success and on a parse failure.
        TxnRespWithObj<string> res = await SharedAPI.PostAPIAsync(eInvSession, url, JsonPayload);
        Success = res.IsSuccess;
        OutcomeMsg = res.TxnOutcome;
        if (Success)
        {
            txnRespWithObj = new TxnRespWithObj<RespPlGenIRN>();
            try
            {
                txnRespWithObj.RespObj = ParseIrnResp(res.RespObj, QrCodeSize);
                txnRespWithObj.IsSuccess = Success;
                txnRespWithObj.InfoDetails = res.InfoDetails;
                txnRespWithObj.ErrorDetails = res.ErrorDetails;
                txnRespWithObj.TxnOutcome = OutcomeMsg;
            }
            catch (Exception ex)
            {
                txnRespWithObj.TxnOutcome = "Exception occured while extracting Encoded Signed Inv and QR Code, Exception:" + ex.Message;
                txnRespWithObj.IsSuccess = false;
                txnRespWithObj.InfoDetails = res.InfoDetails;
                txnRespWithObj.ErrorDetails = res.ErrorDetails;
                txnRespWithObj.RespObj = JsonConvert.DeserializeObject<RespPlGenIRN>(res.RespObj);
            }
        }
        else
        {
            txnRespWithObj = new TxnRespWithObj<RespPlGenIRN>();
            txnRespWithObj.IsSuccess = false;
            txnRespWithObj.TxnOutcome = OutcomeMsg;
            txnRespWithObj.RespObj = new RespPlGenIRN();
            txnRespWithObj.ErrorDetails = res.ErrorDetails;
            txnRespWithObj.InfoDetails = res.InfoDetails;

        }

        return txnRespWithObj ;

    }

    /// <summary>
    /// Parse IRN Response json using the below steps and return an IRN Response POCO:
    /// 1) Parse SignedInvoice JWT and save the Payload, Issuer to the IRN Response POCO
    /// 2) Parse SignedQRCode JWT and save the Payload, Issuer to the IRN Response POCO
    /// 3) Using Zxing Library, Generate the QR Code Image for rendering as an IRN copy/signed Inv QR Code
    /// </summary>
    public static RespPlGenIRN ParseIrnResp(string RespContent, int QrCodeSize)
    {
        // SignedInvoice and SignedQRCode are both JWT strings; JWT.Payload reads the payload part
        // and no key is passed here.
        RespPlGenIRN respPlOfGenIRN = JsonConvert.DeserializeObject<RespPlGenIRN>(RespContent);
        // data is coming in JWT format
        string SignedInvoicePayload = JWT.Payload(respPlOfGenIRN.SignedInvoice);
        // The payload is JSON whose data member is itself a JSON string, so it is deserialized
        // twice: first for data and iss, then data into the invoice type.
        ExtractedRespGenIRN ExtractedSignedInvoice = JsonConvert.DeserializeObject<ExtractedRespGenIRN>(SignedInvoicePayload);
        respPlOfGenIRN.ExtractedSignedInvoiceData = JsonConvert.DeserializeObject<RespGenIRNInvData>(ExtractedSignedInvoice.data);
        respPlOfGenIRN.JwtIssuer = ExtractedSignedInvoice.iss;

        // The variable is reused for the QR payload; only its data is stored, its issuer is not.
        string SignedQrCodePayload = JWT.Payload(respPlOfGenIRN.SignedQRCode);
        ExtractedSignedInvoice = JsonConvert.DeserializeObject<ExtractedRespGenIRN>(SignedQrCodePayload);
        respPlOfGenIRN.ExtractedSignedQrCode = JsonConvert.DeserializeObject<RespGenIRNQrCodeData>(ExtractedSignedInvoice.data);

        // Width and height both take QrCodeSize; with the default 0 the writer uses the larger of
        // requested and needed size, giving one pixel per module plus the quiet zone. DisableECI
        // leaves out the ECI marker while the content is still encoded as UTF-8.
        var qr = new ZXing.QrCode.QrCodeEncodingOptions
        {
            DisableECI = true,
            CharacterSet = "UTF-8",
            Width = QrCodeSize,
            Height = QrCodeSize
        };

        var barcodeWriter = new ZXing.BarcodeWriter();
        barcodeWriter.Options = qr;
        barcodeWriter.Format = ZXing.BarcodeFormat.QR_CODE;

        // The text encoded is the whole SignedQRCode JWT, not its decoded payload; the writer's
        // bitmap is disposed once the copy for the result is made.
        using (var image = barcodeWriter.Write(respPlOfGenIRN.SignedQRCode))
            respPlOfGenIRN.QrCodeImage = new System.Drawing.Bitmap(image);

        return respPlOfGenIRN;
    }

    /// <summary>
    /// Cancel IRN through an IRN Cancellation Request POCO
    /// </summary>
    public static async Task<TxnRespWithObj<RespPlCancelIRN>> CancelIRNIRNAsync(eInvoiceSession eInvSession, ReqPlCancelIRN reqPlCancelIRN, bool LogJsonFile = false)
    {
        bool Success = false;
        string OutcomeMsg = "";
        RespPlCancelIRN respPlCancelIRN = new RespPlCancelIRN();
        TxnRespWithObj<RespPlCancelIRN> txnRespWithObj = null;


        string url = apiMethod.InvoiceCancel;
        // On success the deserialized cancel response is returned; on a failed post an empty
        // object is returned with the post's outcome text.
        TxnRespWithObj<string> res = await SharedAPI.PostAPIAsync(eInvSession, url, reqPlCancelIRN, LogJsonFile);
        Success = res.IsSuccess;
        OutcomeMsg = res.TxnOutcome;
        if (Success)
        {
            txnRespWithObj = new TxnRespWithObj<RespPlCancelIRN>();
            try
            {
                respPlCancelIRN = JsonConvert.DeserializeObject<RespPlCancelIRN>(res.RespObj);
                txnRespWithObj.RespObj = respPlCancelIRN;
                txnRespWithObj.IsSuccess = Success;
                txnRespWithObj.TxnOutcome = OutcomeMsg;
            }
            catch
            {
                txnRespWithObj.TxnOutcome = "";
                txnRespWithObj.IsSuccess = false;
            }
        }
        else
        {
            txnRespWithObj = new TxnRespWithObj<RespPlCancelIRN>();
            respPlCancelIRN = new RespPlCancelIRN();
            txnRespWithObj.IsSuccess = false;
            txnRespWithObj.TxnOutcome = OutcomeMsg;
            txnRespWithObj.RespObj = respPlCancelIRN;
        }

        return txnRespWithObj;
    }

    /// <summary>
    /// Get IRN Details from IRN Number
    /// </summary>
    public static async Task<TxnRespWithObj<RespPlGenIRN>> GetEInvDetailsAsync(eInvoiceSession eInvSession, string IRN, int QrCodeSize = 0)
    {
        bool Success;
        string OutcomeMsg;

        RespPlGenIRN respPlGenIRN = null;
        TxnRespWithObj<RespPlGenIRN> txnRespWithObj = null;

        // The IRN is appended to apiMethod.Invoice as is, so any separator has to be part of that
        // constant.
        string url = apiMethod.Invoice + IRN;

        TxnRespWithObj<string> res = await SharedAPI.GetApiAsync(eInvSession, url, HttpMethod.GET);
        Success = res.IsSuccess;
        OutcomeMsg = res.TxnOutcome;
        if (Success)
        {
            txnRespWithObj = new TxnRespWithObj<RespPlGenIRN>();
            try
            {
                // Fetched details go through ParseIrnResp just like generation, so the result
                // carries the same extracted data and QR image.
                respPlGenIRN = ParseIrnResp(res.RespObj, QrCodeSize);
                txnRespWithObj.RespObj = respPlGenIRN;
                txnRespWithObj.IsSuccess = Success;
                txnRespWithObj.TxnOutcome = OutcomeMsg;
            }
            catch (Exception ex)
            {
                txnRespWithObj.TxnOutcome ="Exception occured while extracting Encoded Signed Inv and QR Code, Exception:" + ex.Message;
                txnRespWithObj.IsSuccess = false;
                respPlGenIRN = JsonConvert.DeserializeObject<RespPlGenIRN>(res.RespObj);
                txnRespWithObj.RespObj = respPlGenIRN;
            }
        }
        else
        {
            txnRespWithObj = new TxnRespWithObj<RespPlGenIRN>();
            // res.IsSuccess is false on this branch, so the result is a failure with an empty
            // response object.
            txnRespWithObj.IsSuccess = res.IsSuccess;
            txnRespWithObj.RespObj = new RespPlGenIRN();
            txnRespWithObj.TxnOutcome = res.TxnOutcome;
            txnRespWithObj.ErrorDetails = res.ErrorDetails;
            txnRespWithObj.InfoDetails = res.InfoDetails;
        }

        return txnRespWithObj ;

    }

    /// <summary>
    /// Get GSTIN Details from GSTIN
    /// </summary>
    public static async Task<TxnRespWithObj<RespPlGetGSTIN>> GetGSTINDetailsAsync(eInvoiceSession eInvSession, string GSTIN)
    {
        bool Success = false;
        string OutcomeMsg ;

        RespPlGetGSTIN respPlOfGetGSTIN = null;
        TxnRespWithObj<RespPlGetGSTIN> txnRespWithObj = null;

        // The GSTIN is concatenated onto the path with no encoding added here.
        string url = apiMethod.GetGstin + GSTIN;
        TxnRespWithObj<string> res = await SharedAPI.GetApiAsync(eInvSession, url, HttpMethod.GET);
        Success = res.IsSuccess;
        OutcomeMsg = res.TxnOutcome;
        if (Success)
        {
            try
            {
                respPlOfGetGSTIN = JsonConvert.DeserializeObject<RespPlGetGSTIN>(res.RespObj);
            }
            catch
            {
               OutcomeMsg =  "Error Parsing JSON Response";
                Success = false;
            }
        }

        // One result is built for every outcome; RespObj stays null when the call fails and when
        // parsing fails, so IsSuccess has to be checked before reading it.
        txnRespWithObj = new TxnRespWithObj<RespPlGetGSTIN>() { IsSuccess = Success, TxnOutcome = OutcomeMsg, RespObj = respPlOfGetGSTIN };


        return txnRespWithObj;
    }

    /// <summary>
    /// Get EWBBill from IRN through its API
    /// </summary>
    public static async Task<TxnRespWithObj<RespGetEWBByIRN>> GetEWBByIRNAsync(eInvoiceSession eInvSession, string IRN_No)
    {
        bool Success;
        string OutcomeMsg;
        RespGetEWBByIRN respGetEWBByIRN = null;

        string url = apiMethod.GetEwbByIRN + IRN_No;
        TxnRespWithObj<string> res = await SharedAPI.GetApiAsync(eInvSession, url, HttpMethod.GET);
        Success = res.IsSuccess;
        OutcomeMsg = res.TxnOutcome;
        if (Success)
        {
            try
            {
                respGetEWBByIRN = JsonConvert.DeserializeObject<RespGetEWBByIRN>(res.RespObj);
            }
            catch
            {
                OutcomeMsg = "Error Parsing JSON Response";
                Success = false;
            }
        }

        // Same pattern as the GSTIN lookup: RespObj is null when the call fails or parsing fails.
        return new TxnRespWithObj<RespGetEWBByIRN>() { IsSuccess = Success, TxnOutcome = OutcomeMsg, RespObj = respGetEWBByIRN };

    }

    /// <summary>
    /// Sync the GST Registration Data of a GSTIN from the e-Invoice System
    /// </summary>
    public static async Task<TxnRespWithObj<RespPlGetGSTIN>> SyncGSTINAsync(eInvoiceSession eInvSession, string GSTIN)
    {
        bool Success;
        string OutcomeMsg;
        RespPlGetGSTIN respPlOfGetGSTIN = null;

        // Differs from GetGSTINDetailsAsync only in the SyncGstin path; the response is parsed
        // into the same type.
        string url = apiMethod.SyncGstin + GSTIN;
        TxnRespWithObj<string> res = await SharedAPI.GetApiAsync(eInvSession, url, HttpMethod.GET);
        Success = res.IsSuccess;
        OutcomeMsg = res.TxnOutcome;
        if (Success)
        {
            try
            {
                respPlOfGetGSTIN = JsonConvert.DeserializeObject<RespPlGetGSTIN>(res.RespObj);
            }
            catch
            {
                OutcomeMsg = "Error Parsing JSON Response";
                Success = false;
            }
        }

        return new TxnRespWithObj<RespPlGetGSTIN>() { IsSuccess = Success, TxnOutcome = OutcomeMsg, RespObj = respPlOfGetGSTIN };
    }

    /// <summary>
    /// Generate E-way Bill from IRN Number and his EWBByIRN POCO
    /// </summary>
    public static async Task<TxnRespWithObj<RespPlGenEwbByIRN>> GenEwbByIRNAsync(eInvoiceSession eInvSession, ReqPlGenEwbByIRN reqPlGenEwbByIRN, bool LogJsonFile = false)
    {
        RespPlGenEwbByIRN RespPlGenEwb = null;
        TxnRespWithObj<RespPlGenEwbByIRN> txnRespWithObj = null;

        string url = apiMethod.EwayBillByIRN;
        TxnRespWithObj<string> res = await SharedAPI.PostAPIAsync<ReqPlGenEwbByIRN>(eInvSession, url, reqPlGenEwbByIRN, LogJsonFile);
        if (res.IsSuccess)
        {
            txnRespWithObj = new TxnRespWithObj<RespPlGenEwbByIRN>();
            try
            {
                // On success the info details are carried over; if parsing throws, only the
                // exception message is reported and RespObj stays null.
                txnRespWithObj.RespObj = JsonConvert.DeserializeObject<RespPlGenEwbByIRN>(res.RespObj);
                txnRespWithObj.IsSuccess = res.IsSuccess;
                txnRespWithObj.TxnOutcome = res.TxnOutcome;
                txnRespWithObj.InfoDetails = res.InfoDetails;
            }
            catch (Exception ex)
            {
                txnRespWithObj.TxnOutcome = ex.Message;
                txnRespWithObj.IsSuccess = false;
            }
        }
        else
        {
            // On a failed post an empty response object is returned with the error and info
            // details.
            txnRespWithObj = new TxnRespWithObj<RespPlGenEwbByIRN>();
            RespPlGenEwb = new RespPlGenEwbByIRN();
            txnRespWithObj.IsSuccess = res.IsSuccess;
            txnRespWithObj.TxnOutcome = res.TxnOutcome;
            txnRespWithObj.RespObj = RespPlGenEwb;
            txnRespWithObj.ErrorDetails = res.ErrorDetails ;
            txnRespWithObj.InfoDetails = res.InfoDetails;
        }
        return txnRespWithObj;
    }

    /// <summary>
    /// Cancel E-way Bill through an E-way Bill Cancellation Request POCO
    /// </summary>
    public static async Task<TxnRespWithObj<RespPlCancelEWB>> CancelEWBAsync(eInvoiceSession eInvSession, ReqPlCancelEWB reqPlCancelEWB, string action, bool LogJsonFile = false)
    {

        bool Success = false;
        string OutcomeMsg = "";
       
        RespPlCancelEWB respPlCancelEWB = null;

        TxnRespWithObj<RespPlCancelEWB> txnRespWithObj = null;



        string url = apiMethod.CancelEWB; 
        // The caller's action string is passed on to PostAPIWithActionAsync together with the
        // body; this method does not check its value.
        TxnRespWithObj<string> res = await  SharedAPI.PostAPIWithActionAsync<ReqPlCancelEWB>(eInvSession, url, reqPlCancelEWB, action, LogJsonFile);
        Success = res.IsSuccess;
        OutcomeMsg = res.TxnOutcome;
        if (Success)
        {
            txnRespWithObj = new TxnRespWithObj<RespPlCancelEWB>();
            try
            {
                respPlCancelEWB = JsonConvert.DeserializeObject<RespPlCancelEWB>(res.RespObj);
                txnRespWithObj.RespObj = respPlCancelEWB;
                txnRespWithObj.IsSuccess = Success;
                txnRespWithObj.TxnOutcome =OutcomeMsg;
            }
            catch (Exception ex)
            {
                txnRespWithObj.TxnOutcome = ex.Message;
                txnRespWithObj.IsSuccess = false;
            }
        }
        else
        {
            txnRespWithObj = new TxnRespWithObj<RespPlCancelEWB>();
            respPlCancelEWB = new RespPlCancelEWB();
            txnRespWithObj.IsSuccess = false;
            txnRespWithObj.TxnOutcome = OutcomeMsg;
            txnRespWithObj.RespObj = respPlCancelEWB;
            txnRespWithObj.ErrorDetails = res.ErrorDetails; ;
            txnRespWithObj.InfoDetails = res.InfoDetails;

        }
       
        return txnRespWithObj;

    }

    /// <summary>
    /// Verify Signed Inovice with the ASP credentials and GSTIN of the session
    /// </summary>
    public static async Task<TxnRespWithObj<VerifyRespPl>> VerifySignedInvoice(eInvoiceSession eInvSession, RespPlGenIRN respPlGenIRN)
    {
       // ASP id and password come from the settings and GSTIN from the login details; no auth
       // token is passed at this level.
       TxnRespWithObj<VerifyRespPl> txnRespWithObj = await VerifySignedInvoice(eInvSession.eInvApiSetting.AspUserId, eInvSession.eInvApiSetting.AspPassword,
                                                        eInvSession.eInvApiLoginDetails.GSTIN, respPlGenIRN);

        return txnRespWithObj;

    }

    /// <summary>
    /// Verify Signed Inovice
    /// </summary>
    public static async Task<TxnRespWithObj<VerifyRespPl>> VerifySignedInvoice(string aspid, string password, string gstin, RespPlGenIRN respPlOfGenIRN)
    {
        VerifyRespPl verifyRespPl = null;
        TxnRespWithObj<VerifyRespPl> txnRespWithObj = null;
        bool Success = false;

        // Builds its own RestClient against GspApiBaseUrl instead of using SharedAPI, so only the
        // four headers below are sent and the response is not scanned or logged.
        var client = new RestClient(eInvoiceSession.GspApiBaseUrl+ apiMethod.VerifySignedInvoice);
        var request = new RestRequest(Method.POST);
        request.AddHeader(apiRequestHeaders.Gstin, gstin);
        request.AddHeader(apiRequestHeaders.AspId, aspid);
        request.AddHeader(apiRequestHeaders.AspPassword, password);
        request.AddHeader(apiRequestHeaders.ContentType, apiRequestHeaders.ApplicationJson);
        request.RequestFormat = DataFormat.Json;
        // The whole IRN response object is posted as the JSON body.
        request.AddBody(respPlOfGenIRN);

        try
        {
            IRestResponse response = await client.ExecuteTaskAsync(request);

            // Success here means the request completed and the content deserialized; the HTTP
            // status is not read, so the verification result has to be taken from verifyRespPl.
            verifyRespPl=JsonConvert.DeserializeObject<VerifyRespPl>(response.Content);

            txnRespWithObj = new TxnRespWithObj<VerifyRespPl>();
            txnRespWithObj.RespObj = verifyRespPl;
            txnRespWithObj.IsSuccess = true;
            txnRespWithObj.TxnOutcome = "";
        }
        catch(Exception ex)
        {
            Success = false;
            // The wrapper is assigned only after deserialization succeeds, so the catch usually
            // creates it here, leaving RespObj null.
            if (txnRespWithObj == null)
                txnRespWithObj = new TxnRespWithObj<VerifyRespPl>();
            txnRespWithObj.IsSuccess = Success;
            txnRespWithObj.TxnOutcome = ex.Message;
        }
        return txnRespWithObj;
    }

    /// <summary>
    /// Get IRN details by passing its Document Details
    /// </summary>
    public static async Task<TxnRespWithObj<RespPlGenIRN>> GetIRNDetailsByDocDetailsAsync(eInvoiceSession eInvSession, string DocType, string DocNum, string DocDate, int QrCodeSize = 0)
    {
        bool Success = false;
        string OutcomeMsg = "";
        RespPlGenIRN respPlGenIRN = null;
        TxnRespWithObj<RespPlGenIRN> txnRespWithObj = null;

        // The three document values go to GetApiAsync as a key/value dictionary next to the path;
        // DocDate is passed as the caller's string with no formatting here.
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add(apiQueryStringKeys.DocType, DocType);
        dict.Add(apiQueryStringKeys.DocNum, DocNum);
        dict.Add(apiQueryStringKeys.DocDate, DocDate);
        string url = apiMethod.GetInvoiceDocDetails;
        TxnRespWithObj<string> res = await SharedAPI.GetApiAsync(eInvSession, url , HttpMethod.GET, dict);
        Success = res.IsSuccess;
        OutcomeMsg = res.TxnOutcome;
        if (Success)
        {
            txnRespWithObj = new TxnRespWithObj<RespPlGenIRN>();
            try
            {
                // The response is parsed like a generated IRN, including the QR image at
                // QrCodeSize.
                respPlGenIRN = ParseIrnResp(res.RespObj, QrCodeSize);
               
                txnRespWithObj.RespObj = respPlGenIRN;
                txnRespWithObj.IsSuccess = Success;
                txnRespWithObj.TxnOutcome = OutcomeMsg;
            }
            catch(Exception ex)
            {
                // On a parse failure only the exception message is reported.
                txnRespWithObj.TxnOutcome = ex.Message;
                txnRespWithObj.IsSuccess = false;
            }
        }
        else
        {
            txnRespWithObj = new TxnRespWithObj<RespPlGenIRN>();
            txnRespWithObj.IsSuccess = false;
            txnRespWithObj.TxnOutcome = OutcomeMsg;
            txnRespWithObj.RespObj = new RespPlGenIRN();
            txnRespWithObj.ErrorDetails = res.ErrorDetails;
            txnRespWithObj.InfoDetails = res.InfoDetails;

        }
        return txnRespWithObj;

    }

    /// <summary>
    /// Create Dynamic QR Code with UPI Id, invoice Details in B2C Invoice. This is a sync method
    /// </summary>
    public static  TxnRespWithObj<Bitmap> DynamicB2CQrCode(eInvoiceSession eInvSession, string UpiId, string PayeeName, string BankAc, string Ifsc, string InvNo, string InvDt, double InvAmt, int QrCodeSize = 0)
    {
        // Synchronous; builds its own GET request outside SharedAPI but logs through the session
        // as the auth call does.
        TxnRespWithObj<Bitmap> txnRespWithObj = new TxnRespWithObj<Bitmap>();


        string MethodName = apiMethod.DynamicB2CQrCode;

        APITxnLogArgs apiLog;

        try
        {
            // Base URL, B2CGenURLQrCode path and method name are joined directly; MethodName also
            // serves as the log label.
            var client = new RestClient(eInvoiceSession.GspApiBaseUrl + apiMethod.B2CGenURLQrCode + MethodName);


            RestRequest request = new RestRequest(Method.GET);

            request.AddHeader(apiRequestHeaders.Gstin, eInvSession.eInvApiLoginDetails.GSTIN);
            request.AddHeader(apiRequestHeaders.AspId, eInvSession.eInvApiSetting.AspUserId);
            request.AddHeader(apiRequestHeaders.AspPassword, eInvSession.eInvApiSetting.AspPassword);
            request.AddHeader(apiRequestHeaders.ContentType, apiRequestHeaders.ApplicationJson);
            request.RequestFormat = DataFormat.Json;
            request.AddQueryParameter(apiQueryStringKeys.UpiId, UpiId);
            request.AddQueryParameter(apiQueryStringKeys.PayeeName, PayeeName);
            request.AddQueryParameter(apiQueryStringKeys.BankAc, BankAc);
            request.AddQueryParameter(apiQueryStringKeys.Ifsc, Ifsc);
            request.AddQueryParameter(apiQueryStringKeys.InvNo, InvNo);
            request.AddQueryParameter(apiQueryStringKeys.InvDt, InvDt);
            // The invariant culture keeps a dot as decimal separator on any machine locale, e.g.
            // 1234.5 is sent as "1234.5" rather than "1234,5".
            request.AddQueryParameter(apiQueryStringKeys.InvAmt, InvAmt.ToString(CultureInfo.InvariantCulture));
            request.AddQueryParameter(apiQueryStringKeys.QrCodeSize, QrCodeSize.ToString());


            // DownloadData returns the raw body bytes; if they are not an image the Bitmap
            // constructor throws and the catch reports the exception message.
            byte[] ImageBytes = client.DownloadData(request);
            // GDI+ needs a bitmap's stream for the bitmap's whole life, so the one kept is a copy
            // made before the stream is closed.
            using (var ms = new MemoryStream(ImageBytes))
            using (var image = new Bitmap(ms))
            {
                txnRespWithObj.RespObj = new Bitmap(image);
            }
            txnRespWithObj.IsSuccess = true;
            // A successful call reports apiErrorCodes.NoErrors as its outcome rather than an empty
            // string.
            txnRespWithObj.TxnOutcome = apiErrorCodes.NoErrors;

            apiLog = APITools.SetAPITxnLogArgs(MethodName, true, null, null, null);
        }
        catch(Exception ex)
        {
            txnRespWithObj.IsSuccess = false;
            txnRespWithObj.TxnOutcome = ex.Message;

            apiLog = APITools.SetAPITxnLogArgs(MethodName, false, ex.Message, null, null);
        }
       
        // apiLog is set in both the try and the catch, so this call is logged whether it succeeded
        // or failed.
        eInvSession.LogAPITxn(apiLog);

        return txnRespWithObj;
    }

    }
}
