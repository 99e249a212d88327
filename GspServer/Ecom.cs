/*
 * A single ecom_ty value carried with an error code and message.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GspServer
{
    public class Ecom
    {
        public string ecom_ty { get; set; }
        public string error_cd { get; set; }
        public string error_msg { get; set; }
    }
}
