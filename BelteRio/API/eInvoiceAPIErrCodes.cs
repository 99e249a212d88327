/*
 * Defines property-only shapes for a cancel request and its reply, a verification reply and a
 * lookup-by-IRN reply. It also holds a static table that maps an error code, kept as a string, to
 * readable message text. The shapes carry no logic, and every member is an auto-property with a
 * public setter. Until a caller or deserializer fills them, strings are null, numbers zero and
 * flags false. The table is separate from the shapes and is read by exact key.
 */
using System;
using System.Collections.Generic;

namespace BelteRio.API
{
    /// <summary>
    /// Nothing here checks the values. A zero number or a null remark passes through unchanged to
    /// whatever sends this request.
    /// </summary>
    public class ReqPlCancelEWB
    {
        /// <summary>
        /// A long, so values beyond int's range fit. It is 0 when never set.
        /// </summary>
        public long ewbNo { get; set; }

        /// <summary>
        /// No range is placed on the reason code, so any int is accepted, including 0 when unset.
        /// </summary>
        public int cancelRsnCode { get; set; }

        public string cancelRmrk { get; set; }
    }

    /// <summary>
    /// In this reply the number comes back as a string, while the request holds a long. Comparing
    /// the two needs a parse or a ToString of the long.
    /// </summary>
    public class RespPlCancelEWB
    {
        public string ewayBillNo { get; set; }

        /// <summary>
        /// Kept as raw text rather than DateTime, so no date format is enforced here. A caller who
        /// needs a date must parse it in the reply's format.
        /// </summary>
        public string cancelDate { get; set; }
    }

    /// <summary>
    /// Holds a verification outcome as a flag plus certificate details. The dates here are also
    /// plain strings.
    /// </summary>
    public class VerifyRespPl
    {
        /// <summary>
        /// Defaults to false, so a reply without this member reads as not verified.
        /// </summary>
        public bool IsVerified { get; set; }

        public string JwtIssuerIRP { get; set; }

        public string VerifiedWithCertificateEffectiveFrom { get; set; }

        public string CertificateName { get; set; }

        /// <summary>
        /// The start and expiry are text. Checking expiry or ordering them needs parsing first,
        /// because string order of date text need not follow calendar order.
        /// </summary>
        public string CertStartDate { get; set; }

        public string CertExpiryDate { get; set; }
    }

    /// <summary>
    /// The number is a long here, as in the cancel request, while the cancel reply carries it as a
    /// string.
    /// </summary>
    public class RespGetEWBByIRN
    {
        /// <summary>
        /// It is 0 when the reply has no number. A caller cannot tell that apart from an explicit
        /// zero.
        /// </summary>
        public long EwbNo { get; set; }

        /// <summary>
        /// Free text: no set of allowed values is defined for it here.
        /// </summary>
        public string Status { get; set; }

        public string GenGstin { get; set; }

        public string EwbDt { get; set; }

        /// <summary>
        /// Held as text like EwbDt. Testing whether the bill is still valid, or comparing the two,
        /// only works after both are parsed.
        /// </summary>
        public string EwbValidTill { get; set; }
    }

    /// <summary>
    /// Has no constructor or methods, so every use goes through the EinvErrCodes field.
    /// </summary>
    public static class ErrCodeDict
    {
        /// <summary>
        /// The collection initializer calls Add for each pair, so keys must stay unique. A repeated
        /// key would throw ArgumentException during type initialization, seen as
        /// TypeInitializationException the first time ErrCodeDict is used. Lookup uses ordinal
        /// string equality, so "03008" or " 3008" will not find "3008". Keys run from two to six
        /// digits, so codes must be passed exactly as received. The indexer throws
        /// KeyNotFoundException for an absent code, while TryGetValue and ContainsKey return false.
        /// Entry order has no effect on lookup.
        /// </summary>
        public static IDictionary<string, string> EinvErrCodes = new Dictionary<string, string>()
        {
          { "3008", "TCS amount should only be 1 percent." },
          { "3009", "TDS amount should only be 10 percent." },
          { "3028", "Address line 1 is mandatory." },
          { "3068", "Itemised credit and debit note not allowed" },
          { "4039", "Invalid GSTIN." },
          { "4046", "GSTIN of this buyer is not modified in last 6 months." },
          { "3005", "Action already performed." },
          { "3015", "SANDBOX data not available." },
          { "3016", "PROD data not available." },
          { "3017", "GSP System Error." },
          { "3018", "GSP synchronous call timeout." },
          { "3019", "Duplicate Request, Immediate Resubmitting Not Allowed" },
          { "3020", "Request size exceeded maximum limit." },
          { "3021", "No GSP Found." },
          { "3022", "IRP Error,try later." },
          { "3024", "Internal Error" },
          { "3029", "Token is empty." },
          { "3041", "Session timed Out, Re-Authenticate" },
          { "3042", "Token is expired." },
          { "3044", "Token does not exists." },
          { "3079", "Invoice date future date of uplaoding not allowed." },
          { "4016", "Invalid Session" },
          { "4017", "Invalid Token" },
          { "4022", "Authentication failed" },
          { "4023", "Invalid MAC of the decrypted message is found." },
          { "4024", "Unsupported Header" },
          { "4025", "JSON expected for Format" },
          { "4026", "Decryptos system error" },
          { "4027", "Invalid length of source data" },
          { "4028", "Invalid PKCS padding" },
          { "4029", "Token Decryptos failed" },
          { "4030", "Invalid final block" },
          { "4031", "No application key found. Please register seller with encrypto" },
          { "4032", "Invalid Content (buffer) length" },
          { "4033", "Public key creation failed" },
          { "4034", "Public key conversion failed" },
          { "4035", "Signing failed" },
          { "4040", "Unable to create token on GSP" },
          { "4041", "Invalid name format" },
          { "4042", "Invalid Date" },
          { "4047", "App key is too long" },
          { "4048", "Source data cannot be empty" },
          { "4049", "Cipher text cannot be empty" },
          { "4050", "Cipher text cannot be null" },
          { "4051", "Session cannot be authenticated. Please open new session" },
          { "4052", "Invalid IP Address" },
          { "4053", "Request not valid. Only GET call allowed" },
          { "4054", "Malformed token" },
          { "4055", "Expired token" },
          { "4056", "Invalid signature" },
          { "4057", "Invalid token" },
          { "4058", "Seller details decryption failed" },
          { "4059", "Buyer details decryption failed" },
          { "4060", "E-way Bill details decryption failed" },
          { "4061", "Dispatch details decryption failed" },
          { "4062", "Ship to details decryption failed" },
          { "4063", "ValDtls details decryption failed" },
          { "4064", "Item details decryption failed" },
          { "4065", "Reference details decryption failed" },
          { "4066", "Export Details decryption failed" },
          { "4067", "Payment details decryption failed" },
          { "4068", "transactionDetails decryption failed" },
          { "4069", "Add Doc Details decryption failed" },
          { "4070", "Sign Public Data decryption failed" },
          { "4071", "SignedInvoice decryption failed" },
          { "4072", "SignedQrCode decryption failed" },
          { "4073", "Status Details details decryption failed" },
          { "4074", "BillFromAddress details decryption failed" },
          { "4075", "BillToAddress details decryption failed" },
          { "4076", "Address details decryption failed" },
          { "4081", "Error while fetching session." },
          { "4082", "Unauthorized API Request" },
          { "4089", "Invalid Document Type" },
          { "4090", "Eway Bill not allowed to cancel" },
          { "4091", "Invalid Business Process" },
          { "4096", "appKey sent in body is mismatched with the appKey sent in encrypted AES key." },
          { "4099", "Exception occured" },
          { "4098", "Please check appKey in body" },
          { "4101", "authtoken is invalid." },
          { "4106", "Data is not enrypted in the body." },
          { "325033", "Invalid Schema" },
          { "3037", "Sub Supply Type 9 not allowed in B2C" },
          { "313041", "HSN should be numeric" },
          { "317006", "Supply type 'SEZWP', 'SEZWOP', 'EXPWP' or 'EXPWOP' exports are not allowed" },
          { "317017", "Applicable Transaction 'Intra State SEZ Sale' not Found" },
          { "317018", "Multi Vehicle movement cannot be initiated as invoice value greater than 50,000." },
          { "318024", "Invalid format for remarks" },
          { "318040", "2 decimal points allowed for Qty.." },
          { "1023", "Multi-Vehicle cannot be updated since multi vehicle option was not provided at the time of creation EWB." },
          { "306009", "EWB details cannot be updated through web service. Please use EWB Portal" },
          { "325031", "Duplicate Document Number" },
          { "325020", "Generating ASP not found" },
          { "325021", "Generating ASP user not found." },
          { "325022", "Generating ASP is Inactive" },
          { "325023", "Generating ASP is Blacklisted" },
          { "325029", "Transaction details are missing/ invalid" },
          { "325024", "Front End user not allowed as generating ASP" },
          { "325019", "Technical error, try to generate e-Way Bill using EWB Portal" },
          { "325003", "Invalid GSP user for direct type" },
          { "325007", "Unable to generate E-Way Bill, please retry" },
          { "325009", "Duplicate Login Detected- Generating ASP" },
          { "325010", "Invalid Sub Supply Type Description in case of Sub Supply Type Others" },
          { "325012", "Invalid Sub Supply Type Description in case of Sub Supply Type others" },
          { "325013", "Invalid Mobile number" },
          { "325015", "GIN is invalid" },
          { "325016", "Mode of Transport should not be there for Doc type MC / BT" },
          { "315037", "MSME registered Party" },
          { "325002", "Generating GSP not found in the database" },
          { "325004", "GSP deactivate- Generating ASP" },
          { "325014", "No Items found in Invoice" },
          { "325028", "0 Transaction amount, Hence EWB cannot be created" },
          { "325025", "Transaction Details missing for intra state e-Way Bill" },
          { "325006", "IRN is incorrect" },
          { "325008", "Error encountered. Please try again." },
          { "325026", "Async JWT token not received from SP platform" },
          { "325030", "Async call from SP connection Time Out Exception" },
          { "325040", "Session cannot be authenticated. Please open new session" },
          { "325032", "Duplicate ewayBillNo / ewayBillDate, please cross-verify EwbNo & EwbDt" },
          { "604101", "GST number of the logged in user is  missing." },
          { "604102", "Document type is incorrect" },
          { "604103", "EWayBill Number is Mandatory" },
          { "604105", "Varified EWayBill  not found" },
          { "604106", "Module Name is not supported" },
          { "604107", "Invalid Document Type" },
          { "604109", "Error updating the Vehicle Number Entry" },
          { "604104", "Invalid IRN" },
          { "604108", "Error updating the E-Way Bill Password" },
          { "604110", "Only GET Request is allowed" },
          { "370" ,"Only XML or JSON format allowed to fetch details." },
          { "99", "Invalid GSTIN number" },
          { "100", "Invalid token" },
          { "101", "Both From and To dates can not be empty" },
          { "102", "From date can not be greater than To date" },
          { "103", "Invalid date" },
          { "104", "From and To dates must be unchanged" },
          { "105", "Invalid login" },
          { "106", "Either e-Waybill number or irn number is mandatory" },
          { "107", "Internal error" },
          { "108", "Invalid e-Waybill details" },
          { "109", "Invalid irn details" },
          { "110", "3" },
          { "111", "Only one GSTIN allowed" },
          { "112", "Invalid/Inactive GSTIN number" },
          { "113", "VehiclNo is mandatory" },
          { "114", "VehicleNo length more than 13" },
          { "115", "Invalid ReasonCode" },
          { "116", "Invalid update mode" },
          { "117", "Invalid Transporter ID number" },
          { "119", "Either Transporter ID or VehicleNo is mandatory" },
          { "121", "Either GSTIN or Transporter ID is mandatory" },
          { "120", "VehicleNo should be empty" },
          { "474", "To Date is in invalid format" },
          { "477", "From Date is in invalid format" }
        };
    }
}
