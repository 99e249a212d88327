/*
 * Holds the fixed strings that API calls are built from: path segments, request header names and
 * values, query-string keys, the error text that stands for success, and the GET method name.
 * Everything is a compile-time constant, so nothing here keeps state. Callers only join these
 * strings to base URLs, headers and queries.
 */
namespace BelteRio.API
{
    /// <summary>
    /// URL segments of the API calls. POST segments are joined to their base URL with
    /// SharedAPI.UrlSep; GET segments carry their own leading "/".
    /// </summary>
    public static class apiMethod
    {
        public const string AccessToken = "/eivital/v1.04/auth";
        /// <summary>
        /// Ends in a slash, so a value appended by concatenation becomes the last path segment;
        /// SyncGstin and Invoice below end the same way.
        /// </summary>
        public const string GetGstin = "/eivital/v1.04/Master/gstin/";
        public const string SyncGstin = "/eivital/v1.04/Master/syncgstin/";
        public const string InvoiceApi = "eicore/v1.03/Invoice";
        public const string InvoiceCancel = "eicore/v1.03/Invoice/Cancel";
        public const string Invoice = "/eicore/v1.03/Invoice/irn/";
        public const string GetInvoiceDocDetails = "/eicore/v1.03/Invoice/irnbydocdetails";
        public const string EwayBillByIRN = "eiewb/v1.03/ewaybill";
        public const string GetEwbByIRN = "/eiewb/v1.03/ewaybill/irn/";
        public const string CancelEWB = "ewaybillapi/v1.03/ewayapi";
        public const string VerifySignedInvoice = "/einvoice/verifysignedinvoice";
        public const string B2CGenURLQrCode = "/einvoice/b2c/";
        /// <summary>
        /// Unlike the other segments, it has neither a leading slash nor a version in it.
        /// </summary>
        public const string DynamicB2CQrCode = "dynamicqrcode";
    }

    public static class apiRequestHeaders
    {
        public const string Gstin = "gstin";
        public const string AspId = "aspid";
        public const string AspPassword = "password";
        /// <summary>
        /// The header name and its value, used as a pair to mark JSON bodies.
        /// </summary>
        public const string ContentType = "Content-Type";
        public const string ApplicationJson = "application/json";
    }

    public static class apiQueryStringKeys
    {
        public const string DocType = "doctype";
        public const string DocNum = "docnum";
        public const string DocDate = "docdate";
        public const string UpiId = "upiid";
        public const string PayeeName = "payeename";
        public const string BankAc = "bankac";
        public const string Ifsc = "ifsc";
        public const string InvNo = "invno";
        public const string InvDt = "invdt";
        public const string InvAmt = "invamt";
        public const string QrCodeSize = "qrcodesize";
    }

    public static class apiErrorCodes
    {
        public const string NoErrors = "No Errors";
    }

    /// <summary>
    /// The HTTP method of a GET call, given as its ApiAction.
    /// </summary>
    public static class HttpMethod
    {
        public const string GET = "GET";
    }
}
