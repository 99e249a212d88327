/*
 * Token fields read from a flat authenticate reply by AuthService.
 */
namespace GspServer
{
    public class AuthToken
    {
        public string auth_token { get; set; }
        public string expiry { get; set; }
        public string sek { get; set; }
    }
}
