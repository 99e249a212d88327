// Example: a caller's part of each of the library's four parts, run against the GSP stand-in
// (stubs/GspStub) at the URL given.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BelteRio.API;
using DateValidation;
using GspServer;
using Newtonsoft.Json;
using SolroNor;

namespace Example
{
    public static class Program
    {
        // The stand-in's ASP, OTP and taxpayers, as its settings.json names them.
        const string AspId = "asp-stub", AspPassword = "asp&secret", Otp = "575757";
        /// <summary>
        /// The first two digits of each GSTIN, 27 and 29, match the state codes used below. Seller
        /// and buyer are in different states, so the item is taxed with IGST alone.
        /// </summary>
        const string Seller = "27AAACB1234C1Z5", SellerUser = "supplier", Buyer = "29AAACR5678D1Z2";

        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0].TrimEnd('/') : "http://127.0.0.1:8080";

            // No message loop runs here, so the WinForms context must not capture the API calls' awaits.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var box = new TextBox { Text = "5/3/21" };
            // Passes the handler a carriage return, as though Enter were pressed in the box, then
            // prints whatever text the handler left there.
            new DateValidate().IsValidDate(box, new KeyPressEventArgs('\r'));
            Console.WriteLine("DateValidate: 5/3/21 + Enter -> " + box.Text);
            Console.WriteLine("Utility: 05/03/2024 -> " + Utility.GetFormatedDate("05/03/2024").ToString("yyyy-MM-dd"));

            var auth = new AuthService(url);
            // Blocks on each call with Wait and Result. The stub accepts an OTP only after a
            // request for the same GSTIN and user, and it drops the OTP once used. So the request
            // must come first, and a second verify with the same OTP fails.
            auth.SentOTP(AspId, AspPassword, Seller, SellerUser).Wait();
            string token = auth.VerifyOTP(AspId, AspPassword, Seller, SellerUser, Otp).Result.data.auth_token;
            Console.WriteLine("GSP sign-in: auth token " + token);
            var gstr1 = new GSTR1Service { BaseUrl = url };
            // The values tie together: 1000 taxable at 18 percent gives 180 IGST, and val 1180 is
            // their sum.
            var invoice = new Inv { inum = "EX-1", idt = "15-06-2024", val = 1180, pos = "29", rchrg = "N", inv_typ = "R",
                itms = new List<InvItm> { new InvItm { num = 1, itm_det = new ItmDet { rt = 18, txval = 1000, iamt = 180 } } } };
            var b2b = new GSTR1 { gstin = Seller, fp = "062024", b2b = new List<B2b> { new B2b { ctin = Buyer, inv = new List<Inv> { invoice } } } };
            // Saved and read under period 062024. The stub keys kept returns by GSTIN and period,
            // so the B2B read below sees this save only when both match.
            var saved = gstr1.RETSAVE(AspId, AspPassword, Seller, SellerUser, "062024", token, JsonConvert.SerializeObject(b2b)).Result;
            Console.WriteLine("GSTR-1 saved: reference " + saved.reference_id);
            foreach (var entry in gstr1.B2B(AspId, AspPassword, Seller, SellerUser, "062024", token).Result.data)
                foreach (var inv in entry.inv)
                    Console.WriteLine("GSTR-1 B2B: " + entry.ctin + " " + inv.inum + " " + inv.val);

            // A static property, so it is set on the type before the session is built and holds
            // for every session.
            eInvoiceSession.GspApiBaseUrl = url;
            var session = new eInvoiceSession(false, false)
            {
                eInvApiSetting = new eInvoiceAPISetting { GSPName = "GSP stand-in", AspUserId = AspId, AspPassword = AspPassword,
                    BaseUrl = url, AuthUrl = url, EwbByIRN = url, CancelEwbUrl = url },
                eInvApiLoginDetails = new eInvoiceAPILoginDetails { IRP = 1, GSTIN = Seller, UserName = "supplier_api", Password = "einv-secret" },
            };
            // The printed token is read back from the session's login details after the call.
            Console.WriteLine("E-invoice auth token: " + eInvoiceAPI.GetAuthTokenAsync(session).Result.TxnOutcome + " " + session.eInvApiLoginDetails.AuthToken);
            var request = new ReqPlGenIRN
            {
                TranDtls = new TranDtls { SupTyp = "B2B", RegRev = "N" },
                DocDtls = new DocDtls { Typ = "INV", No = "EX-" + DateTime.Now.ToString("HHmmss"), Dt = DateTime.Today.ToString("dd/MM/yyyy") },
                SellerDtls = new SellerDtls { Gstin = Seller, LglNm = "Bharat Traders", Addr1 = "12 Linking Road", Loc = "Mumbai", Pin = 400050, Stcd = "27" },
                BuyerDtls = new BuyerDtls { Gstin = Buyer, LglNm = "Rao Electronics", Pos = "29", Addr1 = "7 MG Road", Loc = "Bengaluru", Pin = 560001, Stcd = "29" },
                ItemList = new List<ItemDtls> { new ItemDtls { SlNo = "1", IsServc = "N", HsnCd = "8471", Qty = 2, Unit = "NOS", UnitPrice = 500,
                    TotAmt = 1000, AssAmt = 1000, GstRt = 18, IgstAmt = 180, TotItemVal = 1180 } },
                ValDtls = new ValDtls { AssVal = 1000, IgstVal = 180, TotInvVal = 1180 },
            };
            var irn = eInvoiceAPI.GenIRNAsync(session, request, 200).Result;
            // RespObj is only read once the call reports success.
            if (!irn.IsSuccess)
            {
                Console.WriteLine("IRN not generated: " + irn.TxnOutcome);
                return;
            }
            var qr = irn.RespObj.ExtractedSignedQrCode;
            Console.WriteLine("IRN: " + irn.RespObj.Irn + " (ack " + irn.RespObj.AckNo + ")");
            Console.WriteLine("QR fields: " + qr.SellerGstin + " -> " + qr.BuyerGstin + ", " + qr.DocTyp + " " + qr.DocNo + " of " + qr.DocDt
                + ", value " + qr.TotInvVal + ", " + qr.ItemCnt + " item(s), main HSN " + qr.MainHsnCode + "; QR image "
                + irn.RespObj.QrCodeImage.Width + "x" + irn.RespObj.QrCodeImage.Height);
        }
    }
}
