using System.Collections.Generic;

namespace BelteRio.API
{
    /// <summary>
    /// A reply body: Status 1 with the encrypted Data, or Status 0 with ErrorDetails.
    /// </summary>
    public class RespPl
    {
        public int Status { get; set; }

        public string Data { get; set; }

        public List<RespErrDetailsPl> ErrorDetails { get; set; }

        public List<RespInfoDtlsPl> InfoDtls { get; set; }
    }
}
