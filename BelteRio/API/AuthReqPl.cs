namespace BelteRio.API
{
    /// <summary>
    /// The auth request, sent encrypted under the portal's public key.
    /// </summary>
    public class AuthReqPl
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string AppKey { get; set; }

        public bool ForceRefreshAccessToken { get; set; }
    }

    public class RespAuthPl
    {
        public int Status { get; set; }

        public RespAuthDataPl Data { get; set; }
    }

    /// <summary>
    /// The token, its expiry ("yyyy-MM-dd HH:mm:ss") and the Sek encrypted under the AppKey.
    /// </summary>
    public class RespAuthDataPl
    {
        public string ClientId { get; set; }

        public string UserName { get; set; }

        public string AuthToken { get; set; }

        public string Sek { get; set; }

        public string TokenExpiry { get; set; }
    }
}
