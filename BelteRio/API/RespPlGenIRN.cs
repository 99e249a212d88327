using System.Drawing;
using Newtonsoft.Json;

namespace BelteRio.API
{
    /// <summary>
    /// The portal's reply to a generated IRN, and the parts ParseIrnResp decodes from it.
    /// </summary>
    public class RespPlGenIRN
    {
        public long AckNo { get; set; }

        public string AckDt { get; set; }

        public string Irn { get; set; }

        public string SignedInvoice { get; set; }

        public string SignedQRCode { get; set; }

        public string Status { get; set; }

        public long? EwbNo { get; set; }

        public string EwbDt { get; set; }

        public string EwbValidTill { get; set; }

        [JsonIgnore]
        public RespGenIRNInvData ExtractedSignedInvoiceData { get; set; }

        [JsonIgnore]
        public RespGenIRNQrCodeData ExtractedSignedQrCode { get; set; }

        [JsonIgnore]
        public string JwtIssuer { get; set; }

        [JsonIgnore]
        public Bitmap QrCodeImage { get; set; }
    }

    /// <summary>
    /// The payload of a signed JWT: data is a JSON string, iss the signer.
    /// </summary>
    public class ExtractedRespGenIRN
    {
        public string data { get; set; }

        public string iss { get; set; }
    }

    /// <summary>
    /// The signed invoice: the invoice as registered, with its IRN and acknowledgement.
    /// </summary>
    public class RespGenIRNInvData : ReqPlGenIRN
    {
        public string Irn { get; set; }

        public long AckNo { get; set; }

        public string AckDt { get; set; }
    }

    /// <summary>
    /// The fields of the signed QR code.
    /// </summary>
    public class RespGenIRNQrCodeData
    {
        public string SellerGstin { get; set; }

        public string BuyerGstin { get; set; }

        public string DocNo { get; set; }

        public string DocTyp { get; set; }

        public string DocDt { get; set; }

        public double TotInvVal { get; set; }

        public int ItemCnt { get; set; }

        public string MainHsnCode { get; set; }

        public string Irn { get; set; }

        public string IrnDt { get; set; }
    }
}
