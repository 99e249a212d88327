/*
 * Async contract for pulling GSTR-1 return sections and pushing save or reset requests for a tax
 * period. Every call repeats the same credential and GSTIN parameters plus ret_period and a string
 * authtoken, and wraps its result in Response<T>, so the interface keeps no session besides
 * BaseUrl.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GspServer
{
    public interface IGSTR1Service
    {
        /// <summary>
        /// Both accessors are on the contract, so any holder of the interface can repoint the
        /// implementation.
        /// </summary>
        string BaseUrl
        {
            get; set;
        }
          
        Task<Response<ReturnSummary>> RETSUM(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<B2b>>> B2B(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<B2cl>>> B2CL(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<B2cs>>> B2CS(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Exp>>> EXP(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Cdnr>>> CDNR(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Cdnur>>> CDNUR(string aspid, string password, string gstin, string username, string ret_period, string authtoken);


        /// <summary>
        /// NIL, HSN and DOCISS return one aggregate object each instead of a list of records.
        /// </summary>
        Task<Response<Nil>> NIL(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<At>>> AT(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Txpd>>> TXP(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<Hsn>> HSN(string aspid, string password, string gstin, string username, string ret_period, string authtoken);


        Task<Response<DocIssue>> DOCISS(string aspid, string password, string gstin, string username, string ret_period, string authtoken);


        /// <summary>
        /// The amendment fetches reuse the B2b, B2cs and Cdnr types of the originals, so amended
        /// records are told apart only by which method produced them.
        /// </summary>
        Task<Response<List<B2b>>> B2BA(string aspid, string password, string gstin, string username, string ret_period, string authtoken);
        Task<Response<List<B2cs>>> B2CSA(string aspid, string password, string gstin, string username, string ret_period, string authtoken);
        Task<Response<List<Cdnr>>> CDNRA(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        

        /// <summary>
        /// The EINV_ variants reuse the same section types as B2B, CDNR, CDNUR and EXP.
        /// </summary>
        Task<Response<List<B2b>>> EINV_B2B(string aspid, string password, string gstin, string username, string ret_period, string authtoken);
        Task<Response<List<Cdnr>>> EINV_CDNR(string aspid, string password, string gstin, string username, string ret_period, string authtoken);
        Task<Response<List<Cdnur>>> EINV_CDNUR(string aspid, string password, string gstin, string username, string ret_period, string authtoken);
        Task<Response<List<Exp>>> EINV_EXP(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        /// <summary>
        /// RETSAVE and RESET are the only members with an extra Content string; RETSAVE's result is
        /// typed as a GSTR1.
        /// </summary>
        Task<Response<GSTR1>> RETSAVE(string aspid, string password, string gstin, string username, string ret_period, string authtoken, string Content);

        /// <summary>
        /// RESET returns a SubmitOrResetGSTR1, a different shape from RETSAVE's result.
        /// </summary>
        Task<Response<SubmitOrResetGSTR1>> RESET(string aspid, string password, string gstin, string username, string ret_period, string authtoken, string Content);


    }
}
