// The GSP stand-in's e-invoice and e-way bill API, the GSP's own calls (verify a signed invoice,
// dynamic B2C QR code) and GSTR-1's e-invoice sections, answered from the IRNs it generated.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Jose;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GspStub
{
    public partial class GspStubServer
    {
        /// <summary>
        /// The portal's public key file, where the client's TPCrypto reads it.
        /// </summary>
        public const string PublicKeyFile = "eInvoicePublicKey.xml";
        const string Issuer = "IRP stand-in", DateFormat = "yyyy-MM-dd HH:mm:ss";

        class Invoice
        {
            public JObject Request, Reply;
            public string Seller, Period;
            public JObject Ewb;
        }

        /// <summary>
        /// The key is made anew each time the server starts, so invoices and QR codes signed in an
        /// earlier run no longer verify. The real IRP signs with a certificate whose public key it
        /// publishes and which stays the same from session to session.
        /// </summary>
        readonly RSACryptoServiceProvider signingKey = new RSACryptoServiceProvider(2048);
        readonly Dictionary<string, Session> einvTokens = new Dictionary<string, Session>();
        readonly Dictionary<string, Invoice> invoices = new Dictionary<string, Invoice>();
        readonly DateTime started = DateTime.Now;
        long lastAckNo = 112410000000000, lastEwbNo = 341000000000;

        /// <summary>
        /// Makes a new key pair and writes its public half where the client reads it.
        /// </summary>
        void WritePublicKey()
        {
            File.WriteAllText(PublicKeyFile, signingKey.ToXmlString(false));
        }

        static JObject Refused(string code, string message)
        {
            return new JObject
            {
                ["Status"] = 0, ["ProcessStatus"] = 3,
                ["ErrorDetails"] = new JArray { new JObject { ["ErrorCode"] = code, ["ErrorMessage"] = message } },
            };
        }

        static byte[] Aes(byte[] data, byte[] key, bool encrypt)
        {
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = key;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                var transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        /// <summary>
        /// A request's Data: base64 text of the JSON, encrypted under the key.
        /// </summary>
        static JObject Decrypt(string data, byte[] key)
        {
            string base64 = Encoding.UTF8.GetString(Aes(Convert.FromBase64String(data), key, false));
            return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
        }

        static string Now()
        {
            return DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        object EInvoice(string path, HttpListenerRequest request, string body)
        {
            if (path == "/eivital/v1.04/auth")
                return Auth(request.Headers["username"], JObject.Parse(body));
            if (path == "/einvoice/verifysignedinvoice")
                return Verify((string)JObject.Parse(body)["SignedInvoice"]);
            if (path == "/einvoice/b2c/dynamicqrcode")
                return UpiQrCode(request.QueryString);

            Session session;
            if (!einvTokens.TryGetValue(request.Headers["Auth-Token"] ?? "", out session) || session.Expires < DateTime.Now
                || session.Gstin != request.Headers["username"])
                return Refused("1005", "Invalid Token");
            JObject payload = null;
            if (body.Length > 0)
            {
                var wrapper = JObject.Parse(body);
                payload = Decrypt((string)(wrapper["Data"] ?? wrapper["data"]), session.Sek);
            }
            JObject reply = Call(path, payload, request.QueryString, session.Gstin);
            if (reply["ProcessStatus"] != null)
                return reply;
            string data = Convert.ToBase64String(Aes(Encoding.UTF8.GetBytes(reply.ToString(Formatting.None)), session.Sek, true));
            return new JObject { ["Status"] = 1, ["Data"] = data };
        }

        JObject Auth(string gstin, JObject body)
        {
            byte[] sent = Convert.FromBase64String((string)body["Data"]);
            JObject login;
            try
            {
                // A GSP whose name holds "clear" sends the base64 text unencrypted.
                login = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Encoding.ASCII.GetString(sent))));
            }
            catch (FormatException)
            {
                login = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Encoding.UTF8.GetString(signingKey.Decrypt(sent, false)))));
            }
            var taxpayer = Taxpayer(gstin);
            if (taxpayer == null || (string)taxpayer["einvUser"] != (string)login["UserName"] || (string)taxpayer["einvPassword"] != (string)login["Password"])
                return Refused("4022", "Authentication failed");

            var live = einvTokens.FirstOrDefault(t => t.Value.Gstin == gstin && t.Value.Expires > DateTime.Now);
            if (live.Key == null || (bool)login["ForceRefreshAccessToken"])
            {
                einvTokens.Remove(live.Key ?? "");
                var sek = new byte[32];
                new RNGCryptoServiceProvider().GetBytes(sek);
                live = new KeyValuePair<string, Session>(Guid.NewGuid().ToString("N"), new Session
                {
                    Gstin = gstin, UserName = (string)login["UserName"], Sek = sek,
                    Expires = DateTime.Now.AddMinutes((int)Settings["tokenMinutes"]),
                });
                einvTokens[live.Key] = live.Value;
            }
            return new JObject
            {
                ["Status"] = 1,
                ["Data"] = new JObject
                {
                    ["ClientId"] = (string)Settings["aspid"],
                    ["UserName"] = live.Value.UserName,
                    ["AuthToken"] = live.Key,
                    ["Sek"] = Convert.ToBase64String(Aes(live.Value.Sek, Convert.FromBase64String((string)login["AppKey"]), true)),
                    ["TokenExpiry"] = live.Value.Expires.ToString(DateFormat, CultureInfo.InvariantCulture),
                },
            };
        }

        JObject Call(string path, JObject payload, System.Collections.Specialized.NameValueCollection query, string gstin)
        {
            Invoice invoice;
            if (path == "/eicore/v1.03/invoice")
                return Generate(payload);
            if (path == "/eicore/v1.03/invoice/cancel")
            {
                // An active IRN is cancelled at any age, and no cancellation reason is read. The
                // IRP allows cancellation only within 24 hours of generation and expects CnlRsn
                // and CnlRem in the request.
                if (!invoices.TryGetValue((string)payload["Irn"] ?? "", out invoice) || (string)invoice.Reply["Status"] != "ACT")
                    return Refused("9999", "Invoice is not active");
                invoice.Reply["Status"] = "CNL";
                return new JObject { ["Irn"] = payload["Irn"], ["CancelDate"] = invoice.Reply["CancelDate"] = Now() };
            }
            if (path.StartsWith("/eicore/v1.03/invoice/irn/"))
                return invoices.TryGetValue(path.Split('/').Last(), out invoice) ? invoice.Reply : Refused("2283", "IRN details are not found");
            if (path == "/eicore/v1.03/invoice/irnbydocdetails")
            {
                invoice = invoices.Values.FirstOrDefault(i => i.Seller == gstin && (string)i.Request["DocDtls"]["Typ"] == query["doctype"]
                    && (string)i.Request["DocDtls"]["No"] == query["docnum"] && (string)i.Request["DocDtls"]["Dt"] == query["docdate"]);
                return invoice != null ? invoice.Reply : Refused("2283", "IRN details are not found");
            }
            if (path.StartsWith("/eivital/v1.04/master/gstin/") || path.StartsWith("/eivital/v1.04/master/syncgstin/"))
            {
                string asked = path.Split('/').Last().ToUpper();
                var taxpayer = Taxpayer(asked);
                if (taxpayer == null)
                    return Refused("4039", "Invalid GSTIN.");
                var details = (JObject)taxpayer["master"].DeepClone();
                details.AddFirst(new JProperty("Gstin", asked));
                return details;
            }
            if (path == "/eiewb/v1.03/ewaybill")
            {
                if (!invoices.TryGetValue((string)payload["Irn"] ?? "", out invoice) || (string)invoice.Reply["Status"] != "ACT" || invoice.Ewb != null)
                    return Refused("604104", "Invalid IRN");
                int days = Math.Max(1, ((int)payload["Distance"] + 199) / 200);
                invoice.Ewb = new JObject
                {
                    ["EwbNo"] = ++lastEwbNo, ["EwbDt"] = Now(),
                    ["EwbValidTill"] = DateTime.Today.AddDays(days).AddMinutes(1439).ToString(DateFormat, CultureInfo.InvariantCulture),
                };
                invoice.Reply.Merge(invoice.Ewb);
                return invoice.Ewb;
            }
            if (path.StartsWith("/eiewb/v1.03/ewaybill/irn/"))
            {
                if (!invoices.TryGetValue(path.Split('/').Last(), out invoice) || invoice.Ewb == null)
                    return Refused("604105", "E-way bill not found");
                var ewb = (JObject)invoice.Ewb.DeepClone();
                ewb["Status"] = invoice.Ewb["CancelDate"] == null ? "ACT" : "CNL";
                ewb["GenGstin"] = invoice.Seller;
                return ewb;
            }
            if (path == "/ewaybillapi/v1.03/ewayapi")
            {
                // The e-way bill is cancelled at any age, and any reason code in the payload is
                // ignored. The e-way bill system allows cancellation only within 24 hours of
                // generation.
                invoice = invoices.Values.FirstOrDefault(i => i.Ewb != null && (long)i.Ewb["EwbNo"] == (long)payload["ewbNo"]);
                if (invoice == null || invoice.Ewb["CancelDate"] != null)
                    return Refused("4090", "Eway Bill not allowed to cancel");
                return new JObject { ["ewayBillNo"] = invoice.Ewb["EwbNo"].ToString(), ["cancelDate"] = invoice.Ewb["CancelDate"] = Now() };
            }
            return Refused("404", "No such API: " + path);
        }

        /// <summary>
        /// None of the IRP's checks on the invoice (schema, GSTINs, totals) are made here. The only
        /// request refused is one that repeats a seller, year, type and number already generated.
        /// </summary>
        JObject Generate(JObject request)
        {
            var doc = request["DocDtls"];
            string seller = (string)request["SellerDtls"]["Gstin"];
            DateTime date = DateTime.ParseExact((string)doc["Dt"], "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string year = date.Month >= 4 ? date.Year + "-" + (date.Year + 1) : (date.Year - 1) + "-" + date.Year;
            string irn;
            using (var sha = SHA256.Create())
                irn = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(seller + year + doc["Typ"] + doc["No"])).Select(b => b.ToString("x2")));
            // The IRP's duplicate error also returns the existing IRN's details in InfoDtls. This
            // stub returns the error alone.
            if (invoices.ContainsKey(irn))
                return Refused("2150", "Duplicate IRN");

            string ackDt = Now();
            long ackNo = ++lastAckNo;
            var signed = (JObject)request.DeepClone();
            signed["Irn"] = irn;
            signed["AckNo"] = ackNo;
            signed["AckDt"] = ackDt;
            var items = (JArray)request["ItemList"];
            var qrCode = new JObject
            {
                ["SellerGstin"] = seller, ["BuyerGstin"] = request["BuyerDtls"]["Gstin"],
                ["DocNo"] = doc["No"], ["DocTyp"] = doc["Typ"], ["DocDt"] = doc["Dt"],
                ["TotInvVal"] = request["ValDtls"]["TotInvVal"], ["ItemCnt"] = items.Count,
                ["MainHsnCode"] = items.OrderByDescending(i => (double)i["TotItemVal"]).First()["HsnCd"],
                ["Irn"] = irn, ["IrnDt"] = ackDt,
            };
            var reply = new JObject
            {
                ["AckNo"] = ackNo, ["AckDt"] = ackDt, ["Irn"] = irn,
                ["SignedInvoice"] = Sign(signed), ["SignedQRCode"] = Sign(qrCode),
                ["Status"] = "ACT", ["EwbNo"] = null, ["EwbDt"] = null, ["EwbValidTill"] = null,
            };
            invoices[irn] = new Invoice { Request = request, Reply = reply, Seller = seller, Period = date.ToString("MMyyyy") };
            return reply;
        }

        string Sign(JObject data)
        {
            var payload = new Dictionary<string, object> { ["data"] = data.ToString(Formatting.None), ["iss"] = Issuer };
            return JWT.Encode(payload, signingKey, JwsAlgorithm.RS256);
        }

        JObject Verify(string signedInvoice)
        {
            bool verified;
            try
            {
                JWT.Decode(signedInvoice, signingKey);
                verified = true;
            }
            catch (Exception)
            {
                verified = false;
            }
            return new JObject
            {
                ["IsVerified"] = verified, ["JwtIssuerIRP"] = verified ? Issuer : null,
                ["CertificateName"] = Issuer, ["VerifiedWithCertificateEffectiveFrom"] = started.ToString(DateFormat, CultureInfo.InvariantCulture),
                ["CertStartDate"] = started.ToString(DateFormat, CultureInfo.InvariantCulture),
                ["CertExpiryDate"] = started.AddYears(1).ToString(DateFormat, CultureInfo.InvariantCulture),
            };
        }

        /// <summary>
        /// A PNG of the QR code of the UPI payment text built from the query.
        /// </summary>
        static byte[] UpiQrCode(System.Collections.Specialized.NameValueCollection q)
        {
            string text = "upi://pay?pa=" + Uri.EscapeDataString(q["upiid"] ?? "") + "&pn=" + Uri.EscapeDataString(q["payeename"] ?? "")
                + "&acc=" + q["bankac"] + "&ifsc=" + q["ifsc"] + "&am=" + q["invamt"] + "&cu=INR&tr=" + Uri.EscapeDataString(q["invno"] ?? "")
                + "&tn=" + Uri.EscapeDataString("Invoice " + q["invno"] + " dated " + q["invdt"]);
            int size = int.Parse(q["qrcodesize"] ?? "0");
            var writer = new ZXing.BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new ZXing.QrCode.QrCodeEncodingOptions { CharacterSet = "UTF-8", Width = size, Height = size },
            };
            using (var image = writer.Write(text))
            using (var png = new MemoryStream())
            {
                image.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        /// <summary>
        /// GSTR-1's e-invoice sections: the seller's active IRNs of a period, in GSTR-1 shape.
        /// </summary>
        JObject EInvoiceSection(string gstin, string period, string sec)
        {
            var exports = new[] { "EXPWP", "EXPWOP" };
            var entries = new JArray();
            foreach (var invoice in invoices.Values.Where(i => i.Seller == gstin && i.Period == period && (string)i.Reply["Status"] == "ACT"))
            {
                var r = invoice.Request;
                string supTyp = (string)r["TranDtls"]["SupTyp"], typ = (string)r["DocDtls"]["Typ"];
                bool note = typ != "INV", export = exports.Contains(supTyp);
                string inSec = export ? (note ? "cdnur" : "exp") : (note ? "cdnr" : "b2b");
                if (inSec != sec)
                    continue;
                int num = 0;
                var inv = new JObject
                {
                    [note ? "nt_num" : "inum"] = r["DocDtls"]["No"], [note ? "nt_dt" : "idt"] = ((string)r["DocDtls"]["Dt"]).Replace('/', '-'),
                    ["val"] = r["ValDtls"]["TotInvVal"], ["pos"] = r["BuyerDtls"]["Pos"], ["rchrg"] = r["TranDtls"]["RegRev"],
                    ["itms"] = new JArray(r["ItemList"].Select(i => new JObject
                    {
                        ["num"] = ++num,
                        ["itm_det"] = new JObject { ["rt"] = i["GstRt"], ["txval"] = i["AssAmt"], ["iamt"] = i["IgstAmt"], ["camt"] = i["CgstAmt"], ["samt"] = i["SgstAmt"], ["csamt"] = 0 },
                    })),
                };
                if (note)
                    inv["ntty"] = typ == "CRN" ? "C" : "D";
                if (sec == "cdnur")
                {
                    inv["typ"] = supTyp;
                    entries.Add(inv);
                    continue;
                }
                string groupKey = sec == "exp" ? "exp_typ" : "ctin";
                string group = sec == "exp" ? (supTyp == "EXPWP" ? "WPAY" : "WOPAY") : (string)r["BuyerDtls"]["Gstin"];
                var entry = entries.FirstOrDefault(e => (string)e[groupKey] == group);
                if (entry == null)
                    entries.Add(entry = new JObject { [groupKey] = group, [note ? "nt" : "inv"] = new JArray() });
                ((JArray)entry[note ? "nt" : "inv"]).Add(inv);
            }
            return Ok(new JObject { [sec] = entries });
        }
    }
}
