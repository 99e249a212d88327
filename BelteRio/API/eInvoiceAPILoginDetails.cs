using System;

namespace BelteRio.API
{
    /// <summary>
    /// The taxpayer's login on one IRP, with the token and session key of its last sign-in.
    /// </summary>
    public class eInvoiceAPILoginDetails
    {
        public int IRP { get; set; }

        public string GSTIN { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string AppKey { get; set; }

        public string AuthToken { get; set; }

        public string Sek { get; set; }

        public DateTime E_InvoiceTokenExp { get; set; }
    }
}
