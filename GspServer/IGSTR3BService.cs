using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
namespace GspServer{
    //Interface For GSTR3B Service
    public interface IGSTR3BService{
        //Base API url to send request to the server. This is configurable
        string BaseUrl {get;set;}

         //To fetch the GSTR3B 
        Task<Response<GSTR3B>> GSTR3B(string aspid, string password, string gstin, string username, string ret_period,string authtoken);

         //To fetch the auto liabilty 
        Task<Response<Auto.GSTR3BAutoCalc>> AUTOLIAB(string aspid, string password, string gstin, string username, string ret_period,string authtoken);

        //To save GSTR3B
        Task<Response<GSTR3B>> RETSAVE(string aspid, string password, string gstin, string username, string ret_period,string authtoken, string Content);
    }

}
