using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
namespace GspServer{
    //GSTR9 Service Interface
    public interface IGSTR9Service{
        //Base API url to send request to the server. This is configurable
        string BaseUrl {get;set;}

        /// <summary>
        /// Computes the annual records for the given taxpayer id and return period; RECORDS only
        /// fetches them.
        /// </summary>
        Task<Response<GSTR9>> CALRCDS(string aspid, string password, string gstin, string username, string ret_period,string authtoken);

        //To Fetch The Records
        Task<Response<GSTR9>> RECORDS(string aspid, string password, string gstin, string username, string ret_period,string authtoken);

    }

}
