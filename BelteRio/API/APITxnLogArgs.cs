/*
 * Carries the record of one API transaction for logging: when it ran, whether it succeeded, the
 * action and outcome text, the error code and information, and lists of error and info details.
 */
using System;
using System.Collections.Generic;

namespace BelteRio.API
{
    /// <summary>
    /// One API transaction as handed to eInvoiceSession.LogAPITxn.
    /// </summary>
    public class APITxnLogArgs
    {
        public DateTime TxnDateTime { get; set; }

        public bool IsSuccess { get; set; }

        public string ApiAction { get; set; }

        public string OutcomeMsg { get; set; }

        public string ErrCode { get; set; }

        public string ErrInfo { get; set; }

        public List<RespErrDetailsPl> ErrorDetails { get; set; }

        public List<RespInfoDtlsPl> InfoDetails { get; set; }
    }
}
