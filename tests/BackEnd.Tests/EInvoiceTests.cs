/*
 * Runs eInvoiceAPI end to end against the shared GSP stub: each test signs in, then generates,
 * reads, cancels or verifies IRNs and e-way bills, and checks both the parsed reply and the state
 * the stub keeps afterwards. Failure paths are tested by pointing a session URL at Answering, a
 * local HTTP server that returns a fixed status and body. Tests in the GspStub collection share
 * one fixture, and a repeated document is refused, so each test uses its own document numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using BelteRio.API;
using GspServer;
using Newtonsoft.Json;
using Xunit;
using static BackEnd.Tests.GspStubFixture;

namespace BackEnd.Tests
{
    [Collection("GspStub")]
    public class EInvoiceTests
    {
        readonly GspStubFixture stub;

        public EInvoiceTests(GspStubFixture stub)
        {
            this.stub = stub;
        }

        /// <summary>
        /// Builds a two-line B2B invoice whose totals agree: 2 × 400 = 800 and 1 × 200 = 200 give
        /// AssVal 1000, 18% of each gives IGST 144 + 36 = 180, and 1000 + 180 = 1180 is TotInvVal.
        /// The date and document type can be changed so that a test can look the document up by
        /// them.
        /// </summary>
        static ReqPlGenIRN Invoice(string no, string date = "15/06/2024", string typ = "INV")
        {
            return new ReqPlGenIRN
            {
                TranDtls = new TranDtls { SupTyp = "B2B", RegRev = "N" },
                DocDtls = new DocDtls { Typ = typ, No = no, Dt = date },
                SellerDtls = new SellerDtls { Gstin = Supplier, LglNm = "Bharat Traders", Addr1 = "12 Linking Road", Loc = "Mumbai", Pin = 400050, Stcd = "27" },
                BuyerDtls = new BuyerDtls { Gstin = Buyer, LglNm = "Rao Electronics", Pos = "29", Addr1 = "7 MG Road", Loc = "Bengaluru", Pin = 560001, Stcd = "29" },
                ItemList = new List<ItemDtls>
                {
                    new ItemDtls { SlNo = "1", IsServc = "N", HsnCd = "8471", Qty = 2, Unit = "NOS", UnitPrice = 400, TotAmt = 800, AssAmt = 800, GstRt = 18, IgstAmt = 144, TotItemVal = 944 },
                    new ItemDtls { SlNo = "2", IsServc = "N", HsnCd = "8473", Qty = 1, Unit = "BOX", UnitPrice = 200, TotAmt = 200, AssAmt = 200, GstRt = 18, IgstAmt = 36, TotItemVal = 236 },
                },
                ValDtls = new ValDtls { AssVal = 1000, IgstVal = 180, TotInvVal = 1180 },
            };
        }

        /// <summary>
        /// A server on a free port that answers every request with the status and body given.
        /// </summary>
        static string Answering(int status, string body)
        {
            // Binding to port 0 makes the system pick a free port, and the probe is stopped at
            // once so that HttpListener can take that port for its prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            // The loop runs on the thread pool for the rest of the test run and gives every
            // request the same answer, whatever its path or method.
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await listener.GetContextAsync();
                    context.Response.StatusCode = status;
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            return url;
        }

        /// <summary>
        /// GatewayPage is HTML rather than JSON, and the call must fail with the page text in
        /// TxnOutcome; NoData is valid JSON with Status 1 but null Data, which a post must still
        /// report as a failure.
        /// </summary>
        const string GatewayPage = "<html><body>Bad Gateway</body></html>", NoData = "{\"Status\":1,\"Data\":null}";

        /// <summary>
        /// Later calls need the token that GetAuthTokenAsync stores on the session, so tests start
        /// here and stop early if sign-in fails.
        /// </summary>
        eInvoiceSession SignedIn()
        {
            var session = stub.EInvoiceSession();
            Assert.True(eInvoiceAPI.GetAuthTokenAsync(session).Result.IsSuccess);
            return session;
        }

        [Fact]
        public void AuthTokenOverRsaAndOverAClearGsp()
        {
            var session = stub.EInvoiceSession();
            // With true as the second argument, a successful sign-in leaves an auth token on the
            // session and a Sek that decodes from Base64 to 32 bytes.
            var auth = eInvoiceAPI.GetAuthTokenAsync(session, true).Result;
            Assert.True(auth.IsSuccess, auth.TxnOutcome);
            Assert.False(string.IsNullOrEmpty(session.eInvApiLoginDetails.AuthToken));
            Assert.Equal(32, System.Convert.FromBase64String(session.eInvApiLoginDetails.Sek).Length);

            // A buyer session against the GSP named Clear GSP must sign in and look up a GSTIN
            // just as the default session does.
            var clear = stub.EInvoiceSession(Buyer, "buyer_api", "Clear GSP");
            Assert.True(eInvoiceAPI.GetAuthTokenAsync(clear).Result.IsSuccess);
            Assert.True(eInvoiceAPI.GetGSTINDetailsAsync(clear, Supplier).Result.IsSuccess);

            var wrong = stub.EInvoiceSession();
            wrong.eInvApiLoginDetails.Password = "wrong";
            Assert.False(eInvoiceAPI.GetAuthTokenAsync(wrong).Result.IsSuccess);
        }

        [Fact]
        public void IrnIsGeneratedFromAnInvoiceAndDecoded()
        {
            var session = SignedIn();
            var result = eInvoiceAPI.GenIRNAsync(session, Invoice("GEN-1"), 200).Result;
            Assert.True(result.IsSuccess, result.TxnOutcome);
            var irn = result.RespObj;
            string expected;
            using (var sha = SHA256.Create())
                expected = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(Supplier + "2024-2025INVGEN-1")).Select(b => b.ToString("x2")));
            Assert.Equal(expected, irn.Irn);
            Assert.Equal("ACT", irn.Status);
            // The decoded signed-invoice and signed-QR payloads must match the plain reply fields
            // and the invoice that was sent: two items, main HSN 8471, total 1180.
            Assert.Equal(irn.Irn, irn.ExtractedSignedInvoiceData.Irn);
            Assert.Equal(irn.AckNo, irn.ExtractedSignedInvoiceData.AckNo);
            Assert.Equal(new[] { "8471", "8473" }, irn.ExtractedSignedInvoiceData.ItemList.Select(i => i.HsnCd));
            Assert.Equal(2, irn.ExtractedSignedQrCode.ItemCnt);
            Assert.Equal("8471", irn.ExtractedSignedQrCode.MainHsnCode);
            Assert.Equal(1180, irn.ExtractedSignedQrCode.TotInvVal);
            Assert.False(string.IsNullOrEmpty(irn.JwtIssuer));
            // Decoding the returned QR image with ZXing must give back the SignedQRCode text
            // unchanged.
            Assert.Equal(irn.SignedQRCode, new ZXing.BarcodeReader().Decode(irn.QrCodeImage).Text);

            var again = eInvoiceAPI.GenIRNAsync(session, Invoice("GEN-1")).Result;
            Assert.False(again.IsSuccess);
            Assert.Equal("2150", again.ErrorDetails.Single().ErrorCode);

            // The overload that takes a JSON string must act like the one that takes the object.
            var fromJson = eInvoiceAPI.GenIRNAsync(session, JsonConvert.SerializeObject(Invoice("GEN-2"))).Result;
            Assert.True(fromJson.IsSuccess, fromJson.TxnOutcome);
            Assert.Equal("GEN-2", fromJson.RespObj.ExtractedSignedQrCode.DocNo);

            // With true as the last argument, the request JSON is written to a file under
            // SharedAPI.JsonLogsFolder next to the test binaries, and the test finds that file by
            // the document number it contains.
            var logged = eInvoiceAPI.GenIRNAsync(session, Invoice("GEN-3"), 0, true).Result;
            Assert.True(logged.IsSuccess, logged.TxnOutcome);
            Assert.Contains(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + SharedAPI.JsonLogsFolder), f => File.ReadAllText(f).Contains("\"GEN-3\""));

            // Pointing BaseUrl at a bare server checks how non-JSON and data-less replies are
            // handled, with no stub involved.
            session.eInvApiSetting.BaseUrl = Answering(502, GatewayPage);
            var gateway = eInvoiceAPI.GenIRNAsync(session, Invoice("GEN-4")).Result;
            Assert.False(gateway.IsSuccess);
            Assert.Contains("Bad Gateway", gateway.TxnOutcome);
            session.eInvApiSetting.BaseUrl = Answering(200, NoData);
            Assert.False(SharedAPI.PostAPIAsync(session, apiMethod.InvoiceApi, "{}").Result.IsSuccess);
        }

        [Fact]
        public void IrnIsCancelledOnce()
        {
            var session = SignedIn();
            string irn = eInvoiceAPI.GenIRNAsync(session, Invoice("CNL-1")).Result.RespObj.Irn;
            // The first cancel succeeds, and later detail lookups show the IRN as CNL; a second
            // cancel of the same IRN fails.
            var cancel = eInvoiceAPI.CancelIRNIRNAsync(session, new ReqPlCancelIRN { Irn = irn, CnlRsn = "1", CnlRem = "Duplicate" }).Result;
            Assert.True(cancel.IsSuccess, cancel.TxnOutcome);
            Assert.Equal(irn, cancel.RespObj.Irn);
            Assert.False(string.IsNullOrEmpty(cancel.RespObj.CancelDate));
            Assert.Equal("CNL", eInvoiceAPI.GetEInvDetailsAsync(session, irn).Result.RespObj.Status);
            Assert.False(eInvoiceAPI.CancelIRNIRNAsync(session, new ReqPlCancelIRN { Irn = irn, CnlRsn = "1" }).Result.IsSuccess);
        }

        [Fact]
        public void IrnDetailsAreFoundByIrnAndByDocument()
        {
            var session = SignedIn();
            // A DBN document must be found both by its IRN and by type, number and date, while the
            // same number under type INV is not found.
            string irn = eInvoiceAPI.GenIRNAsync(session, Invoice("DET-1", "20/06/2024", "DBN")).Result.RespObj.Irn;
            var byIrn = eInvoiceAPI.GetEInvDetailsAsync(session, irn).Result;
            Assert.True(byIrn.IsSuccess, byIrn.TxnOutcome);
            Assert.Equal("DET-1", byIrn.RespObj.ExtractedSignedInvoiceData.DocDtls.No);
            var byDoc = eInvoiceAPI.GetIRNDetailsByDocDetailsAsync(session, "DBN", "DET-1", "20/06/2024").Result;
            Assert.True(byDoc.IsSuccess, byDoc.TxnOutcome);
            Assert.Equal(irn, byDoc.RespObj.Irn);
            Assert.False(eInvoiceAPI.GetIRNDetailsByDocDetailsAsync(session, "INV", "DET-1", "20/06/2024").Result.IsSuccess);
        }

        [Fact]
        public void GstinDetailsAreLookedUpAndSynced()
        {
            var session = SignedIn();
            var buyer = eInvoiceAPI.GetGSTINDetailsAsync(session, Buyer).Result;
            Assert.True(buyer.IsSuccess, buyer.TxnOutcome);
            Assert.Equal("Rao Electronics LLP", buyer.RespObj.LegalName);
            Assert.Equal(29, buyer.RespObj.StateCode);
            // A GSTIN the stub does not know gives a failure, while syncing echoes the GSTIN that
            // was asked for.
            Assert.False(eInvoiceAPI.GetGSTINDetailsAsync(session, "07AAAAA0000A1Z5").Result.IsSuccess);
            Assert.Equal(Supplier, eInvoiceAPI.SyncGSTINAsync(session, Supplier).Result.RespObj.Gstin);
        }

        [Fact]
        public void EwayBillIsGeneratedReadAndCancelled()
        {
            var session = SignedIn();
            string irn = eInvoiceAPI.GenIRNAsync(session, Invoice("EWB-1")).Result.RespObj.Irn;
            var ewb = eInvoiceAPI.GenEwbByIRNAsync(session, new ReqPlGenEwbByIRN { Irn = irn, Distance = 450, TransMode = "1", VehNo = "MH01AB1234", VehType = "R" }).Result;
            Assert.True(ewb.IsSuccess, ewb.TxnOutcome);
            // For a distance of 450, the validity must begin with the date three days from today.
            Assert.StartsWith(System.DateTime.Today.AddDays(3).ToString("yyyy-MM-dd"), ewb.RespObj.EwbValidTill);

            var read = eInvoiceAPI.GetEWBByIRNAsync(session, irn).Result.RespObj;
            Assert.Equal(ewb.RespObj.EwbNo, read.EwbNo);
            Assert.Equal("ACT", read.Status);

            // The action name CANEWB is passed apart from the payload. Cancelling fails a second
            // time, and also when CancelEwbUrl returns a 502 page or a reply with null data.
            var cancel = eInvoiceAPI.CancelEWBAsync(session, new ReqPlCancelEWB { ewbNo = read.EwbNo, cancelRsnCode = 2, cancelRmrk = "Order cancelled" }, "CANEWB").Result;
            Assert.True(cancel.IsSuccess, cancel.TxnOutcome);
            Assert.Equal(read.EwbNo.ToString(), cancel.RespObj.ewayBillNo);
            Assert.Equal("CNL", eInvoiceAPI.GetEWBByIRNAsync(session, irn).Result.RespObj.Status);
            Assert.False(eInvoiceAPI.CancelEWBAsync(session, new ReqPlCancelEWB { ewbNo = read.EwbNo }, "CANEWB").Result.IsSuccess);

            session.eInvApiSetting.CancelEwbUrl = Answering(502, GatewayPage);
            Assert.False(eInvoiceAPI.CancelEWBAsync(session, new ReqPlCancelEWB { ewbNo = read.EwbNo }, "CANEWB").Result.IsSuccess);
            session.eInvApiSetting.CancelEwbUrl = Answering(200, NoData);
            Assert.False(SharedAPI.PostAPIWithActionAsync(session, apiMethod.CancelEWB, "CANEWB", "{}").Result.IsSuccess);
        }

        [Fact]
        public void SignedInvoiceIsVerifiedAndATamperedOneIsNot()
        {
            var session = SignedIn();
            var irn = eInvoiceAPI.GenIRNAsync(session, Invoice("VER-1")).Result.RespObj;
            var verified = eInvoiceAPI.VerifySignedInvoice(session, irn).Result;
            Assert.True(verified.IsSuccess, verified.TxnOutcome);
            Assert.True(verified.RespObj.IsVerified);

            // Only the payload part of the JWT is rebuilt, with VER-1 changed to VER-9; the header
            // and signature are kept, so they no longer match and the reply must carry IsVerified
            // false.
            string[] parts = irn.SignedInvoice.Split('.');
            var tampered = JsonConvert.DeserializeObject<ExtractedRespGenIRN>(Jose.JWT.Payload(irn.SignedInvoice));
            tampered.data = tampered.data.Replace("VER-1", "VER-9");
            irn.SignedInvoice = parts[0] + "." + Jose.Base64Url.Encode(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tampered))) + "." + parts[2];
            Assert.False(eInvoiceAPI.VerifySignedInvoice(session, irn).Result.RespObj.IsVerified);
        }

        [Fact]
        public void DynamicB2CQrCodeCarriesThePayment()
        {
            var session = SignedIn();
            // The QR holds a UPI pay link: the address and payee name are percent-encoded (@ as
            // %40, space as %20), the amount 1180.5 goes in am and the document number in tr.
            var qr = eInvoiceAPI.DynamicB2CQrCode(session, "shop@upi", "Bharat Traders", "001122334455", "HDFC0000001", "B2C-1", "15/06/2024", 1180.5, 300);
            Assert.True(qr.IsSuccess, qr.TxnOutcome);
            string text = new ZXing.BarcodeReader().Decode(qr.RespObj).Text;
            Assert.StartsWith("upi://pay?pa=shop%40upi&pn=Bharat%20Traders", text);
            Assert.Contains("&am=1180.5&", text);
            Assert.Contains("&tr=B2C-1", text);
        }

        [Fact]
        public void AStaleTokenIsRefreshedAndTheCallSentAgain()
        {
            var session = SignedIn();
            // The stub refuses the stale token, so the call must raise StartingRefreshAuthToken,
            // fetch a new token, raise RefreshAuthTokenCompleted with SelIrp 1 and resend, all
            // before the caller sees a success.
            session.eInvApiLoginDetails.AuthToken = "stale";
            var raised = new List<string>();
            session.StartingRefreshAuthToken += (s, e) => raised.Add("starting");
            session.RefreshAuthTokenCompleted += (s, e) => raised.Add("completed " + e.SelIrp);
            var details = eInvoiceAPI.GetGSTINDetailsAsync(session, Buyer).Result;
            Assert.True(details.IsSuccess, details.TxnOutcome);
            Assert.NotEqual("stale", session.eInvApiLoginDetails.AuthToken);
            Assert.Equal(new[] { "starting", "completed 1" }, raised);
        }

        [Fact]
        public void WrongAspCredentialsGiveTheGspError()
        {
            var session = SignedIn();
            // A wrong ASP password is not retried away: the GSP error text reaches TxnOutcome, and
            // a new sign-in fails too.
            session.eInvApiSetting.AspPassword = "wrong";
            var details = eInvoiceAPI.GetGSTINDetailsAsync(session, Buyer).Result;
            Assert.False(details.IsSuccess);
            Assert.Contains("Invalid ASP id or password", details.TxnOutcome);
            Assert.False(eInvoiceAPI.GetAuthTokenAsync(session).Result.IsSuccess);
        }

        [Fact]
        public void Gstr1EInvoiceB2bHoldsAGeneratedInvoice()
        {
            var session = SignedIn();
            // An invoice dated 10/07/2024 belongs to period 072024 (MMyyyy). Its GSTR-1 e-invoice
            // B2B data, read with a separate GST sign-in, must list it under the buyer with value
            // 1180 and first-item IGST 144.
            eInvoiceAPI.GenIRNAsync(session, Invoice("EINV-1", "10/07/2024")).Wait();
            var b2b = new GSTR1Service { BaseUrl = stub.Server.BaseUrl }.EINV_B2B(AspId, AspPassword, Supplier, SupplierUser, "072024", stub.SignIn(Supplier, SupplierUser)).Result.data;
            var inv = b2b.Single(e => e.ctin == Buyer).inv.Single();
            Assert.Equal("EINV-1", inv.inum);
            Assert.Equal(1180, inv.val);
            Assert.Equal(144, inv.itms[0].itm_det.iamt);
        }
    }
}
