/*
 * Exercises the BelteRio API layer with xUnit: settings and per-IRP login details saved to and
 * loaded from temporary JSON files, financial-year bounds, a session's checks before a call, the
 * IRP-change event, the error-code table and null-string JSON output. Each test builds its own
 * objects and files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelteRio.API;
using Newtonsoft.Json;
using Xunit;

namespace BackEnd.Tests
{
    public class BelteRioTests
    {
        static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
        }

        [Fact]
        public void SettingsAndLoginDetailsAreSavedAndLoaded()
        {
            string settingsFile = TempFile(), loginFile = TempFile();
            Shared.SaveAPISetting(new eInvoiceAPISetting { GSPName = "gsp", AspUserId = "asp", BaseUrl = "http://127.0.0.1:1" }, settingsFile);
            Assert.Equal("http://127.0.0.1:1", Shared.LoadAPISetting(settingsFile).BaseUrl);

            File.WriteAllText(loginFile, JsonConvert.SerializeObject(new eInvoiceAPILoginDetails { UserName = "single", Password = "p" }));
            // A file holding a single login object is expected to load for any IRP requested, with
            // IRP set to that number.
            Assert.Equal(2, Shared.LoadAPILoginDetails(2, loginFile).IRP);
            Assert.Equal("single", Shared.LoadAPILoginDetails(2, loginFile).UserName);

            Shared.SaveAPILoginDetails(new eInvoiceAPILoginDetails { IRP = 2, UserName = "second" }, loginFile);
            var saved = JsonConvert.DeserializeObject<List<eInvoiceAPILoginDetails>>(File.ReadAllText(loginFile));
            // After IRP 2 is saved into that file, it becomes a list, with the old object numbered
            // 1 and the new one 2.
            Assert.Equal(new[] { 1, 2 }, saved.ConvertAll(d => d.IRP));
            Assert.Equal(new[] { "single", "second" }, saved.ConvertAll(d => d.UserName));
            Assert.Equal("second", Shared.LoadAPILoginDetails(2, loginFile).UserName);
            // An IRP absent from the list is expected to load as a new object with that IRP and no
            // user name.
            Assert.Equal(3, Shared.LoadAPILoginDetails(3, loginFile).IRP);
            Assert.Null(Shared.LoadAPILoginDetails(3, loginFile).UserName);

            string newFile = TempFile();
            Shared.SaveAPILoginDetails(new eInvoiceAPILoginDetails { IRP = 1, UserName = "first" }, newFile);
            Assert.Equal("first", Shared.LoadAPILoginDetails(1, newFile).UserName);
        }

        [Fact]
        public void FinancialYearRunsFromAprilToMarch()
        {
            // A year written 2024-2025 runs from 1 April 2024 to 31 March 2025.
            Assert.Equal(new DateTime(2024, 4, 1), Shared.FYStartDate("2024-2025"));
            Assert.Equal(new DateTime(2025, 3, 31), Shared.FYEndDate("2024-2025"));
            string fy = Shared.GetCurrFY();
            Assert.InRange(DateTime.Today, Shared.FYStartDate(fy), Shared.FYEndDate(fy));
        }

        [Fact]
        public void ASessionWithoutLoginFailsBeforeAnyCall()
        {
            var session = new eInvoiceSession(false, false)
            {
                eInvApiSetting = new eInvoiceAPISetting { AspUserId = "asp", AspPassword = "secret", BaseUrl = "http://127.0.0.1:9" },
                eInvApiLoginDetails = new eInvoiceAPILoginDetails { UserName = "user" },
            };
            // The password is missing, so both the start and an IRN call must fail with the
            // login-details message before any request is sent.
            var start = session.StartAPITxn().Result;
            Assert.False(start.IsSuccess);
            Assert.Contains("Login Details (UserName, Password)", start.TxnOutcome);

            var irn = eInvoiceAPI.GenIRNAsync(session, new ReqPlGenIRN()).Result;
            Assert.False(irn.IsSuccess);
            Assert.Contains("Login Details (UserName, Password)", irn.TxnOutcome);

            session.eInvApiLoginDetails.Password = "pass";
            session.CancleApiTxn = true;
            session.CancelApiMsg = "closing";
            // With the password now set, the cancel flag makes the outcome the cancel text joined
            // to CancelApiMsg.
            Assert.Equal("API transaction cancled because, closing", session.StartAPITxn().Result.TxnOutcome);

            var request = new RestSharp.RestRequest();
            session.AddApiHeaders(request);
            // The Accept header value is split at semicolons, so charset=UTF-8 must be one of its
            // parts.
            Assert.Contains("charset=UTF-8", ((string)request.Parameters.Single(p => p.Name == "Accept").Value).Split(';'));
        }

        [Fact]
        public void ChoosingAnIrpRaisesSelIrpChanged()
        {
            var session = new eInvoiceSession(false, false);
            // Starts at 0, so the assertion fails if the event is not raised.
            int changedTo = 0;
            session.SelIrpChanged += (s, e) => changedTo = e.SelIrp;
            session.SelIRP = 2;
            Assert.Equal(2, changedTo);
            Assert.Equal(2, session.SelIRP);
        }

        [Fact]
        public void ErrorCodesAreLookedUp()
        {
            Assert.Equal("Invalid GSTIN.", ErrCodeDict.EinvErrCodes["4039"]);
        }

        [Fact]
        public void JsonSettingsWriteANullStringAsEmpty()
        {
            string json = JsonConvert.SerializeObject(new RespPlCancelIRN { Irn = "X" }, APITools.jsonSettings);
            // Expects a null CancelDate to be written as an empty string, with the two properties
            // in this order.
            Assert.Equal("{\"Irn\":\"X\",\"CancelDate\":\"\"}", json);
        }
    }
}
