/*
 * Async contract for OTP-based authentication: SentOTP yields an untyped object payload, while
 * VerifyOTP and RefreshToken yield an AuthToken.
 */
using System.Threading.Tasks;

namespace GspServer
{
    interface IAuthService
    {
        Task<Response<object>> SentOTP(string aspid, string password, string gstin, string username);
        Task<Response<AuthToken>> VerifyOTP(string aspid, string password, string gstin, string username, string OTP);
        Task<Response<AuthToken>> RefreshToken(string aspid, string password, string gstin, string username, string AuthToken);
    }
}
