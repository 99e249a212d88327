/*
 * Generic envelope for API replies: status_cd, an Error with code, message and description, a
 * typed data payload and a reference_id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GspServer
{
    public class Response<T>
    {
        public int status_cd { get; set; }
        public Error error{ get; set; }
        public T data { get; set; }
        public string reference_id{ get; set; }

    }
    public class Error
    {
        public string error_cd { get; set; }
        public string message { get; set; }
        public string error_desc { get; set; }
    }
}
