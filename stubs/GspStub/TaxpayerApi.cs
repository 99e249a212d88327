// The GSP stand-in's taxpayer return API: sign-in, GSTR-1, GSTR-2A, GSTR-3B and GSTR-9.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GspStub
{
    public partial class GspStubServer
    {
        class Session
        {
            public string Gstin, UserName;
            public DateTime Expires;
            public byte[] Sek;
        }

        readonly Dictionary<string, string> otps = new Dictionary<string, string>();
        readonly Dictionary<string, Session> taxpayerTokens = new Dictionary<string, Session>();
        readonly Dictionary<string, JObject> gstr1Returns = new Dictionary<string, JObject>();
        readonly Dictionary<string, JObject> gstr3bReturns = new Dictionary<string, JObject>();
        readonly Dictionary<string, JToken> gstr9Records = new Dictionary<string, JToken>();

        /// <summary>
        /// GSTR-1 actions and the key their section is kept and answered under.
        /// </summary>
        static readonly Dictionary<string, string> Gstr1Sections = new Dictionary<string, string>
        {
            ["B2B"] = "b2b", ["B2BA"] = "b2ba", ["B2CL"] = "b2cl", ["B2CS"] = "b2cs", ["B2CSA"] = "b2csa",
            ["EXP"] = "exp", ["CDNR"] = "cdnr", ["CDNRA"] = "cdnra", ["CDNUR"] = "cdnur", ["NIL"] = "nil",
            ["AT"] = "at", ["TXP"] = "txpd", ["HSNSUM"] = "hsn", ["DOCISS"] = "doc_issue",
        };

        /// <summary>
        /// GSTR-2A actions drawn from the suppliers' GSTR-1, with the GSTR-1 section each reads.
        /// </summary>
        static readonly Dictionary<string, string> Gstr2aFromGstr1 = new Dictionary<string, string>
        {
            ["B2B"] = "b2b", ["B2BA"] = "b2ba", ["CDN"] = "cdnr", ["CDNA"] = "cdnra",
        };

        static JObject Ok(JObject reply = null)
        {
            var ok = new JObject { ["status_cd"] = 1 };
            ok.Merge(reply ?? new JObject());
            return ok;
        }

        JObject Taxpayer(string api, NameValueCollection q, string body)
        {
            if (q["aspid"] != (string)Settings["aspid"] || q["password"] != (string)Settings["password"])
                return GspError("AUT4033", "Invalid ASP id or password");
            string gstin = q["gstin"], user = q["username"], action = q["action"];
            var taxpayer = Taxpayer(gstin);
            if (taxpayer == null || (string)taxpayer["username"] != user)
                return GspError("AUT4034", "Unknown taxpayer " + gstin + " / " + user);
            if (api == "authenticate")
                return Authenticate(action, gstin, user, q);

            Session session;
            if (!taxpayerTokens.TryGetValue(q["authtoken"] ?? "", out session) || session.Gstin != gstin
                || session.UserName != user || session.Expires < DateTime.Now)
                return GspError("AUTH4033", "Invalid or expired auth token");
            string key = gstin + "|" + q["ret_period"];
            switch (api + " " + action)
            {
                case "gstr1 RETSAVE":
                    JObject kept;
                    if (!gstr1Returns.TryGetValue(key, out kept))
                        gstr1Returns[key] = kept = new JObject();
                    // Bodies are read as plain JSON and merged at once, each known non-empty
                    // section replacing the kept one. The GST portal instead takes an encrypted
                    // data payload and processes a save asynchronously, reporting on it later
                    // against the reference id.
                    foreach (var section in JObject.Parse(body).Properties().Where(p => Gstr1Sections.ContainsValue(p.Name) && p.Value.HasValues))
                        kept[section.Name] = section.Value;
                    return Ok(new JObject { ["reference_id"] = Guid.NewGuid().ToString("N") });
                case "gstr1 RESET":
                    gstr1Returns.Remove(key);
                    return Ok(new JObject { ["reference_id"] = Guid.NewGuid().ToString("N") });
                case "gstr1 RETSUM":
                    return Ok(ReturnSummary(gstin, q["ret_period"], gstr1Returns.TryGetValue(key, out kept) ? kept : new JObject()));
                case "gstr3b RETSAVE":
                    gstr3bReturns[key] = JObject.Parse(body);
                    return Ok(new JObject { ["reference_id"] = Guid.NewGuid().ToString("N") });
                case "gstr3b RETSUM":
                    JObject saved;
                    return gstr3bReturns.TryGetValue(key, out saved) ? Ok((JObject)saved.DeepClone())
                        : GspError("RET13509", "No GSTR-3B saved for " + q["ret_period"]);
                case "gstr3b AUTOLIAB":
                    // Answers from a fixed data document with only gstin and ret_period replaced,
                    // whereas the portal computes the auto-populated liability from the period's
                    // filed returns.
                    var auto = (JObject)DataDocument("gstr3b-autoliab.json");
                    auto["r3bautopop"]["gstin"] = gstin;
                    auto["r3bautopop"]["ret_period"] = q["ret_period"];
                    return Ok(auto);
                case "gstr9 CALRCDS":
                    // Also a fixed document, kept per gstin and period, rather than figures
                    // computed from the year's returns.
                    gstr9Records[key] = DataDocument("gstr9.json");
                    return Ok(new JObject { ["reference_id"] = Guid.NewGuid().ToString("N") });
                case "einvoice EINV":
                    return EInvoiceSection(gstin, q["ret_period"], q["sec"]);
                case "gstr9 RECORDS":
                    JToken records;
                    return gstr9Records.TryGetValue(key, out records) ? Ok((JObject)records.DeepClone())
                        : GspError("RT-9R-1001", "Records not computed: call CALRCDS first");
            }
            if (api == "gstr1" && Gstr1Sections.ContainsKey(action))
            {
                JObject kept;
                var reply = new JObject();
                if (gstr1Returns.TryGetValue(key, out kept) && kept[Gstr1Sections[action]] != null)
                    reply[Gstr1Sections[action]] = kept[Gstr1Sections[action]].DeepClone();
                return Ok(reply);
            }
            if (api == "gstr2a" && Gstr2aFromGstr1.ContainsKey(action))
                return Ok(new JObject { [action.ToLower()] = FromSuppliers(gstin, q["ret_period"], Gstr2aFromGstr1[action]) });
            if (api == "gstr2a")
            {
                var section = DataDocument("gstr2a.json")[action.ToLower()];
                if (section != null)
                    return Ok(new JObject { [action.ToLower()] = section });
            }
            return GspError("RET191106", "Unknown action " + action + " for " + api);
        }

        JObject Authenticate(string action, string gstin, string user, NameValueCollection q)
        {
            string who = gstin + "|" + user;
            switch (action)
            {
                case "OTPREQUEST":
                    // The OTP is a fixed setting printed to the console, while the portal sends a
                    // fresh OTP to the taxpayer's registered mobile.
                    otps[who] = (string)Settings["otp"];
                    Console.WriteLine("OTP for " + who + ": " + otps[who]);
                    return Ok();
                case "AUTHTOKEN":
                    string otp;
                    if (!otps.TryGetValue(who, out otp) || otp != q["OTP"])
                        return GspError("AUTH4038", "Invalid OTP");
                    otps.Remove(who);
                    return Ok(NewTaxpayerToken(gstin, user));
                case "REFRESHTOKEN":
                    Session session;
                    if (!taxpayerTokens.TryGetValue(q["AuthToken"] ?? "", out session) || session.Gstin != gstin
                        || session.UserName != user || session.Expires < DateTime.Now)
                        return GspError("AUTH4033", "Invalid or expired auth token");
                    taxpayerTokens.Remove(q["AuthToken"]);
                    return Ok(NewTaxpayerToken(gstin, user));
            }
            return GspError("AUTH4001", "Unknown action " + action);
        }

        JObject NewTaxpayerToken(string gstin, string user)
        {
            int minutes = (int)Settings["tokenMinutes"];
            string token = Guid.NewGuid().ToString("N");
            taxpayerTokens[token] = new Session { Gstin = gstin, UserName = user, Expires = DateTime.Now.AddMinutes(minutes) };
            return new JObject
            {
                ["auth_token"] = token,
                ["expiry"] = minutes.ToString(),
                ["sek"] = Convert.ToBase64String(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray()),
            };
        }

        /// <summary>
        /// The other taxpayers' GSTR-1 entries of a period whose ctin is the asking gstin, with
        /// ctin set to the supplier.
        /// </summary>
        JArray FromSuppliers(string gstin, string period, string section)
        {
            var entries = new JArray();
            foreach (var kept in gstr1Returns.Where(r => r.Key.EndsWith("|" + period) && !r.Key.StartsWith(gstin + "|")))
                foreach (var entry in (kept.Value[section] ?? new JArray()).Where(e => (string)e["ctin"] == gstin))
                {
                    var copy = entry.DeepClone();
                    copy["ctin"] = kept.Key.Split('|')[0];
                    entries.Add(copy);
                }
            return entries;
        }

        /// <summary>
        /// sec_sum of each kept section: its record count (invoices and notes, or rows), the sum of
        /// its values (val, else txval), taxable values and taxes.
        /// </summary>
        static JObject ReturnSummary(string gstin, string period, JObject kept)
        {
            var sums = new JArray();
            foreach (var section in kept.Properties())
            {
                var rows = section.Value is JArray ? (JArray)section.Value
                    : (JArray)((JObject)section.Value).Properties().Select(p => p.Value).FirstOrDefault(v => v is JArray) ?? new JArray();
                int records = rows.Sum(r => (r["inv"] ?? r["nt"] ?? r["docs"]) is JArray ? ((JArray)(r["inv"] ?? r["nt"] ?? r["docs"])).Count : 1);
                Func<string, double> total = name => section.Value.SelectTokens("$.." + name).Sum(t => (double)t);
                sums.Add(new JObject
                {
                    ["sec_nm"] = section.Name.ToUpper(),
                    ["ttl_rec"] = records,
                    ["ttl_val"] = section.Value.SelectTokens("$..val").Any() ? total("val") : total("txval"),
                    ["ttl_tax"] = total("txval"),
                    ["ttl_igst"] = total("iamt"),
                    ["ttl_cgst"] = total("camt"),
                    ["ttl_sgst"] = total("samt"),
                    ["ttl_cess"] = total("csamt"),
                });
            }
            return new JObject { ["gstin"] = gstin, ["ret_period"] = period, ["sec_sum"] = sums };
        }
    }
}
