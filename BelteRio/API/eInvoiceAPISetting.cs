namespace BelteRio.API
{
    /// <summary>
    /// The GSP's ASP credentials and the base URLs of the API.
    /// </summary>
    public class eInvoiceAPISetting
    {
        public string GSPName { get; set; }

        public string AspUserId { get; set; }

        public string AspPassword { get; set; }

        public string client_id { get; set; }

        public string client_secret { get; set; }

        public string BaseUrl { get; set; }

        public string AuthUrl { get; set; }

        public string EwbByIRN { get; set; }

        public string CancelEwbUrl { get; set; }
    }
}
