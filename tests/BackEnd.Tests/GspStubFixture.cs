using System;
using BelteRio.API;
using GspServer;
using GspStub;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// One GSP stand-in, started in-process on a free port, for every test that talks to it.
    /// </summary>
    public class GspStubFixture : IDisposable
    {
        public const string AspId = "asp-stub", AspPassword = "asp&secret", Otp = "575757";
        public const string Supplier = "27AAACB1234C1Z5", SupplierUser = "supplier";
        public const string Buyer = "29AAACR5678D1Z2", BuyerUser = "buyer";

        public GspStubServer Server { get; } = new GspStubServer();

        public GspStubFixture()
        {
            Server.Start();
        }

        /// <summary>
        /// Signs a taxpayer in by OTP and gives the auth token.
        /// </summary>
        public string SignIn(string gstin, string username)
        {
            var auth = new AuthService(Server.BaseUrl);
            auth.SentOTP(AspId, AspPassword, gstin, username).Wait();
            return auth.VerifyOTP(AspId, AspPassword, gstin, username, Otp).Result.data.auth_token;
        }

        /// <summary>
        /// An e-invoice session on the stand-in, with its settings and login given in code.
        /// </summary>
        public eInvoiceSession EInvoiceSession(string gstin = Supplier, string user = "supplier_api", string gspName = "GSP stand-in")
        {
            eInvoiceSession.GspApiBaseUrl = Server.BaseUrl;
            return new eInvoiceSession(false, false)
            {
                eInvApiSetting = new eInvoiceAPISetting
                {
                    GSPName = gspName, AspUserId = AspId, AspPassword = AspPassword,
                    BaseUrl = Server.BaseUrl, AuthUrl = Server.BaseUrl, EwbByIRN = Server.BaseUrl, CancelEwbUrl = Server.BaseUrl,
                },
                eInvApiLoginDetails = new eInvoiceAPILoginDetails { IRP = 1, GSTIN = gstin, UserName = user, Password = "einv-secret" },
            };
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    [CollectionDefinition("GspStub")]
    public class GspStubCollection : ICollectionFixture<GspStubFixture>
    {
    }
}
