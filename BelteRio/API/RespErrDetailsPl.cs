namespace BelteRio.API
{
    /// <summary>
    /// One entry of a reply's ErrorDetails.
    /// </summary>
    public class RespErrDetailsPl
    {
        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// One entry of a reply's InfoDtls: an info code and its description, such as the earlier
    /// IRN of a duplicate.
    /// </summary>
    public class RespInfoDtlsPl
    {
        public string InfCd { get; set; }

        public object Desc { get; set; }
    }
}
