/*
 * Drives the GSP stub's return endpoints through the client services. A token comes from an OTP
 * sign-in, or more often from stub.SignIn; a return is saved for the test's own period and then
 * read back, summed, reset or computed. Each test uses its own period, so saves made by tests that
 * share the stub do not mix. Reads that return data no test saved show figures the stub supplies
 * itself.
 */
using System.Collections.Generic;
using System.Linq;
using GspServer;
using Newtonsoft.Json;
using Xunit;
using static BackEnd.Tests.GspStubFixture;

namespace BackEnd.Tests
{
    [Collection("GspStub")]
    public class GspServerTests
    {
        readonly GspStubFixture stub;

        public GspServerTests(GspStubFixture stub)
        {
            this.stub = stub;
        }

        static List<InvItm> Items(double txval, double camt, double samt, double iamt = 0)
        {
            // One line item at rate 18, with the given taxable value and tax amounts passed
            // straight through.
            return new List<InvItm> { new InvItm { num = 1, itm_det = new ItmDet { rt = 18, txval = txval, iamt = iamt, camt = camt, samt = samt } } };
        }

        static Inv Invoice(string inum, double val, double txval)
        {
            // The single item's IGST is 18% of txval, so Invoice("INV-1", 1180, 1000) carries IGST
            // 180, and val is passed as txval plus that tax.
            return new Inv { inum = inum, idt = "10-04-2024", val = val, pos = "29", rchrg = "N", inv_typ = "R", itms = Items(txval, 0, 0, txval * 0.18) };
        }

        [Fact]
        public void SignInByOtpRefreshAndAWrongOtp()
        {
            var auth = new AuthService(stub.Server.BaseUrl);
            // SentOTP must report status_cd 1; a wrong OTP gives status_cd 0 with an error code,
            // while the stub's Otp gives a token and a Sek.
            Assert.Equal(1, auth.SentOTP(AspId, AspPassword, Supplier, SupplierUser).Result.status_cd);
            var wrong = auth.VerifyOTP(AspId, AspPassword, Supplier, SupplierUser, "000000").Result;
            Assert.Equal(0, wrong.status_cd);
            Assert.NotNull(wrong.error.error_cd);

            var token = auth.VerifyOTP(AspId, AspPassword, Supplier, SupplierUser, Otp).Result;
            Assert.Equal(1, token.status_cd);
            Assert.False(string.IsNullOrEmpty(token.data.auth_token));
            Assert.False(string.IsNullOrEmpty(token.data.sek));

            // A refresh issues a different token and retires the old one: B2B answers 0 for the
            // old token and 1 for the new one, and 0 again when the ASP password is wrong.
            var refreshed = auth.RefreshToken(AspId, AspPassword, Supplier, SupplierUser, token.data.auth_token).Result;
            Assert.Equal(1, refreshed.status_cd);
            Assert.NotEqual(token.data.auth_token, refreshed.data.auth_token);

            var gstr1 = new GSTR1Service { BaseUrl = stub.Server.BaseUrl };
            Assert.Equal(0, gstr1.B2B(AspId, AspPassword, Supplier, SupplierUser, "012024", token.data.auth_token).Result.status_cd);
            Assert.Equal(1, gstr1.B2B(AspId, AspPassword, Supplier, SupplierUser, "012024", refreshed.data.auth_token).Result.status_cd);
            Assert.Equal(0, gstr1.B2B(AspId, "wrong", Supplier, SupplierUser, "012024", refreshed.data.auth_token).Result.status_cd);
        }

        [Fact]
        public void Gstr1SavedIsReadBackSectionBySection()
        {
            string token = stub.SignIn(Supplier, SupplierUser), period = "022024";
            var gstr1 = new GSTR1Service { BaseUrl = stub.Server.BaseUrl };
            var notes = new List<Inv> { new Inv { ntty = "C", nt_num = "CN-1", nt_dt = "12-02-2024", val = 118, itms = Items(100, 9, 9) } };
            var advance = new List<ItmDet> { new ItmDet { rt = 18, ad_amt = 1000, iamt = 180 } };
            var sent = new GSTR1
            {
                gstin = Supplier, fp = period,
                b2b = new List<B2b> { new B2b { ctin = Buyer, inv = new List<Inv> { Invoice("INV-1", 1180, 1000) } } },
                b2ba = new List<B2b> { new B2b { ctin = Buyer, inv = new List<Inv> { Invoice("INV-0", 590, 500) } } },
                b2cl = new List<B2cl> { new B2cl { pos = "29", inv = new List<Inv> { Invoice("INV-2", 354000, 300000) } } },
                b2cs = new List<B2cs> { new B2cs { sply_ty = "INTRA", typ = "OE", pos = "27", rt = 18, txval = 2000, camt = 180, samt = 180 } },
                b2csa = new List<B2cs> { new B2cs { sply_ty = "INTRA", typ = "OE", pos = "27", rt = 5, txval = 100 } },
                exp = new List<Exp> { new Exp { exp_typ = "WOPAY", inv = new List<Inv> { new Inv { inum = "EXP-1", val = 5000, sbnum = "77" } } } },
                cdnr = new List<Cdnr> { new Cdnr { ctin = Buyer, nt = notes } },
                cdnra = new List<Cdnr> { new Cdnr { ctin = Buyer, nt = notes } },
                cdnur = new List<Cdnur> { new Cdnur { typ = "B2CL", ntty = "C", nt_num = "CN-2", val = 59 } },
                nil = new Nil { inv = new List<Inv> { new Inv { sply_ty = "INTRB2C", nil_amt = 700 } } },
                at = new List<At> { new At { pos = "27", sply_ty = "INTRA", itms = advance } },
                txpd = new List<Txpd> { new Txpd { pos = "27", sply_ty = "INTRA", itms = advance } },
                hsn = new Hsn { data = new List<Datum> { new Datum { num = 1, hsn_sc = "8471", qty = 2, val = 1180, txval = 1000 } } },
                doc_issue = new DocIssue { doc_det = new List<DocDet> { new DocDet { doc_num = 1, docs = new List<Doc> { new Doc { num = 1, from = "INV-1", to = "INV-9", totnum = 9, net_issue = 9 } } } } },
            };
            // RETSAVE takes the whole return as JSON and returns a reference id; each saved
            // section is then read back by its own call.
            var saved = gstr1.RETSAVE(AspId, AspPassword, Supplier, SupplierUser, period, token, JsonConvert.SerializeObject(sent)).Result;
            Assert.Equal(1, saved.status_cd);
            Assert.False(string.IsNullOrEmpty(saved.reference_id));

            // The arguments are kept in an array only to shorten the read calls below.
            string[] a = { AspId, AspPassword, Supplier, SupplierUser, period, token };
            Assert.Equal("INV-1", gstr1.B2B(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data.Single().inv.Single().inum);
            Assert.Equal(1000, gstr1.B2B(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].inv[0].itms[0].itm_det.txval);
            Assert.Equal("INV-0", gstr1.B2BA(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].inv[0].inum);
            Assert.Equal("INV-2", gstr1.B2CL(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].inv[0].inum);
            Assert.Equal(2000, gstr1.B2CS(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].txval);
            Assert.Equal(5, gstr1.B2CSA(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].rt);
            Assert.Equal("77", gstr1.EXP(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].inv[0].sbnum);
            Assert.Equal("CN-1", gstr1.CDNR(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].nt[0].nt_num);
            Assert.Equal(9, gstr1.CDNRA(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].nt[0].itms[0].itm_det.samt);
            Assert.Equal("CN-2", gstr1.CDNUR(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].nt_num);
            // NIL, HSN and DOCISS return a single object instead of a list, so their values sit
            // one level deeper under data.
            Assert.Equal(700, gstr1.NIL(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data.inv[0].nil_amt);
            Assert.Equal(1000, gstr1.AT(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].itms[0].ad_amt);
            Assert.Equal(180, gstr1.TXP(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data[0].itms[0].iamt);
            Assert.Equal("8471", gstr1.HSN(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data.data[0].hsn_sc);
            Assert.Equal("INV-9", gstr1.DOCISS(a[0], a[1], a[2], a[3], a[4], a[5]).Result.data.doc_det[0].docs[0].to);
        }

        [Fact]
        public void Gstr1SummaryTotalsWhatIsSavedAndResetForgetsIt()
        {
            string token = stub.SignIn(Supplier, SupplierUser), period = "032024";
            var gstr1 = new GSTR1Service { BaseUrl = stub.Server.BaseUrl };
            // Three B2B invoices to two buyers plus one B2CS row; gstin and fp are left unset,
            // since the GSTIN and period come with the call.
            var sent = new GSTR1
            {
                b2b = new List<B2b>
                {
                    new B2b { ctin = Buyer, inv = new List<Inv> { Invoice("A-1", 1180, 1000), Invoice("A-2", 236, 200) } },
                    new B2b { ctin = "27AAACE4321F1Z9", inv = new List<Inv> { Invoice("A-3", 118, 100) } },
                },
                b2cs = new List<B2cs> { new B2cs { txval = 400, camt = 36, samt = 36 } },
            };
            gstr1.RETSAVE(AspId, AspPassword, Supplier, SupplierUser, period, token, JsonConvert.SerializeObject(sent)).Wait();

            var sum = gstr1.RETSUM(AspId, AspPassword, Supplier, SupplierUser, period, token).Result.data;
            var b2b = sum.sec_sum.Single(s => s.sec_nm == "B2B");
            // Worked totals: 3 records, value 1180 + 236 + 118 = 1534, taxable 1000 + 200 + 100 =
            // 1300, and IGST 180 + 36 + 18 = 234. That is compared to 6 places because it is
            // summed from doubles made by txval * 0.18.
            Assert.Equal(3, b2b.ttl_rec);
            Assert.Equal(1534, b2b.ttl_val);
            Assert.Equal(1300, b2b.ttl_tax);
            Assert.Equal(234, b2b.ttl_igst, 6);
            var b2cs = sum.sec_sum.Single(s => s.sec_nm == "B2CS");
            Assert.Equal(1, b2cs.ttl_rec);
            Assert.Equal(400, b2cs.ttl_val);
            Assert.Equal(36, b2cs.ttl_sgst);

            // RESET with an empty body clears the period: the summary has no sections, and B2B
            // data becomes null rather than an empty list.
            var reset = gstr1.RESET(AspId, AspPassword, Supplier, SupplierUser, period, token, "{}").Result;
            Assert.Equal(1, reset.status_cd);
            Assert.Empty(gstr1.RETSUM(AspId, AspPassword, Supplier, SupplierUser, period, token).Result.data.sec_sum);
            Assert.Null(gstr1.B2B(AspId, AspPassword, Supplier, SupplierUser, period, token).Result.data);
        }

        [Fact]
        public void Gstr2aIsDrawnFromTheSuppliersGstr1AndTheDataFolder()
        {
            string period = "042024", supplierToken = stub.SignIn(Supplier, SupplierUser), buyerToken = stub.SignIn(Buyer, BuyerUser);
            var sent = new GSTR1
            {
                b2b = new List<B2b> { new B2b { ctin = Buyer, inv = new List<Inv> { Invoice("S-1", 1180, 1000) } }, new B2b { ctin = "27AAACE4321F1Z9", inv = new List<Inv> { Invoice("S-2", 1, 1) } } },
                cdnr = new List<Cdnr> { new Cdnr { ctin = Buyer, nt = new List<Inv> { new Inv { nt_num = "CN-7", val = 118 } } } },
            };
            new GSTR1Service { BaseUrl = stub.Server.BaseUrl }.RETSAVE(AspId, AspPassword, Supplier, SupplierUser, period, supplierToken, JsonConvert.SerializeObject(sent)).Wait();

            var gstr2a = new GSTR2AService { BaseUrl = stub.Server.BaseUrl };
            // The buyer's GSTR-2A shows the supplier's invoice S-1 with the supplier's GSTIN as
            // ctin. S-2, filed to another GSTIN, is left out, and credit note CN-7 is carried over
            // the same way.
            var b2b = gstr2a.B2B(AspId, AspPassword, Buyer, BuyerUser, period, buyerToken).Result.data.Single();
            Assert.Equal(Supplier, b2b.ctin);
            Assert.Equal("S-1", b2b.inv.Single().inum);
            var cdn = gstr2a.CDN(AspId, AspPassword, Buyer, BuyerUser, period, buyerToken).Result.data.Single();
            Assert.Equal(Supplier, cdn.ctin);
            Assert.Equal("CN-7", cdn.nt.Single().nt_num);
            // Nobody filed to the supplier, so its own GSTR-2A B2B is an empty list.
            Assert.Empty(gstr2a.B2B(AspId, AspPassword, Supplier, SupplierUser, period, supplierToken).Result.data);
            // No test saves ISD-17, so this entry comes from the stub's own data.
            Assert.Equal("ISD-17", gstr2a.ISD(AspId, AspPassword, Buyer, BuyerUser, period, buyerToken).Result.data[0].doclist[0].docnum);
        }

        [Fact]
        public void Gstr3bSavedIsReadBackAndAutoLiabilityReachesItsSubtotals()
        {
            string token = stub.SignIn(Buyer, BuyerUser), period = "052024";
            var gstr3b = new GSTR3BService { BaseUrl = stub.Server.BaseUrl };
            var sent = new GSTR3B
            {
                gstin = Buyer, ret_period = period,
                sup_details = new SupDetails { osup_det = new TxtDetails { txval = 5000, iamt = 900 } },
                itc_elg = new ItcElg { itc_avl = new List<TxtDetails> { new TxtDetails { ty = "IMPG", iamt = 72000 } } },
            };
            Assert.Equal(1, gstr3b.RETSAVE(AspId, AspPassword, Buyer, BuyerUser, period, token, JsonConvert.SerializeObject(sent)).Result.status_cd);
            var read = gstr3b.GSTR3B(AspId, AspPassword, Buyer, BuyerUser, period, token).Result.data;
            Assert.Equal(900, read.sup_details.osup_det.iamt);
            Assert.Equal("IMPG", read.itc_elg.itc_avl[0].ty);

            // The auto-liability figures (150000 taxable, for example) are not the 5000 that was
            // saved, so they come from the stub's own data; the checks reach the nested subtotal
            // and table entries.
            var auto = gstr3b.AUTOLIAB(AspId, AspPassword, Buyer, BuyerUser, period, token).Result.data.r3bautopop;
            Assert.Equal(period, auto.ret_period);
            Assert.Equal(150000, auto.osup_3_1a.subtotal.txval);
            Assert.Equal(4500, auto.osup_3_1a.det.tbl4a.camt);
            Assert.Equal(2000.5, auto.osup_3_1c.det.tbl4b.txval);
            Assert.Equal(9000, auto.inter_sup.osup_unreg_3_2.det.tbl7b_1[0].iamt);
        }

        [Fact]
        public void Gstr9RecordsComeOnlyAfterTheyAreComputed()
        {
            string token = stub.SignIn(Buyer, BuyerUser), period = "032025";
            var gstr9 = new GSTR9Service { BaseUrl = stub.Server.BaseUrl };
            // RECORDS fails with status 0 and a message until CALRCDS has run for the period, so
            // the two must be called in that order.
            var before = gstr9.RECORDS(AspId, AspPassword, Buyer, BuyerUser, period, token).Result;
            Assert.Equal(0, before.status_cd);
            Assert.NotNull(before.error.message);

            Assert.Equal(1, gstr9.CALRCDS(AspId, AspPassword, Buyer, BuyerUser, period, token).Result.status_cd);
            var records = gstr9.RECORDS(AspId, AspPassword, Buyer, BuyerUser, period, token).Result.data;
            Assert.Equal(1200000, records.table4.b2b.txval);
            Assert.Equal(16000, records.table9.iamt.txpaid_cash);
            Assert.Equal("8471", records.table17.items[0].hsn_sc);
        }
    }
}
