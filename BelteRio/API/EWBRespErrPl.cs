namespace BelteRio.API
{
    /// <summary>
    /// The e-way bill API's error reply: error is base64 JSON of EWBRespErrCode.
    /// </summary>
    public class EWBRespErrPl
    {
        public string error { get; set; }
    }

    public class EWBRespErrCode
    {
        public string errorCodes { get; set; }
    }
}
