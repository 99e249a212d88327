using System.Collections.Generic;

namespace BelteRio.API
{
    /// <summary>
    /// Outcome of one API transaction.
    /// </summary>
    public class TxnResp
    {
        public bool IsSuccess { get; set; }

        public string TxnOutcome { get; set; }
    }

    /// <summary>
    /// Outcome of one API transaction with the object it gave, and the portal's error and info
    /// details.
    /// </summary>
    public class TxnRespWithObj<T> : TxnResp
    {
        public T RespObj { get; set; }

        public List<RespErrDetailsPl> ErrorDetails { get; set; }

        public List<RespInfoDtlsPl> InfoDetails { get; set; }
    }
}
