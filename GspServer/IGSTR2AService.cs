/*
 * Async contract for fetching GSTR-2A sections for one tax period. It takes the same credential,
 * GSTIN, ret_period and authtoken parameters as the GSTR-1 contract, and wraps every result in
 * Response<T>.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GspServer
{
    public interface IGSTR2AService
    {
        string BaseUrl
        {
            get; set;
        }
        Task<Response<List<B2b>>> B2B(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        /// <summary>
        /// CDN returns Cdnr records, the same type GSTR-1 uses for CDNR, so credit-note handling
        /// code can serve both returns.
        /// </summary>
        Task<Response<List<Cdnr>>> CDN(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Td>>> TDS(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Tc>>> TCS(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Isd>>> ISD(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Impg>>> IMPG(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        Task<Response<List<Impgsez>>> IMPGSEZ(string aspid, string password, string gstin, string username, string ret_period, string authtoken);

        /// <summary>
        /// B2BA and CDNA reuse the B2b and Cdnr types, so amended entries differ from originals
        /// only by the method that produced them.
        /// </summary>
        Task<Response<List<B2b>>> B2BA(string aspid, string password, string gstin, string username, string ret_period, string authtoken);
        Task<Response<List<Cdnr>>> CDNA(string aspid, string password, string gstin, string username, string ret_period, string authtoken);
    }
}
