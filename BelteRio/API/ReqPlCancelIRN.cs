namespace BelteRio.API
{
    public class ReqPlCancelIRN
    {
        public string Irn { get; set; }

        /// <summary>
        /// 1 duplicate, 2 data entry mistake, 3 order cancelled, 4 others.
        /// </summary>
        public string CnlRsn { get; set; }

        public string CnlRem { get; set; }
    }

    public class RespPlCancelIRN
    {
        public string Irn { get; set; }

        public string CancelDate { get; set; }
    }
}
