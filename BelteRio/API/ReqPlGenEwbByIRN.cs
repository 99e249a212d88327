namespace BelteRio.API
{
    /// <summary>
    /// An e-way bill for a registered invoice, with its transport details.
    /// </summary>
    public class ReqPlGenEwbByIRN
    {
        public string Irn { get; set; }

        public int Distance { get; set; }

        /// <summary>
        /// 1 road, 2 rail, 3 air, 4 ship.
        /// </summary>
        public string TransMode { get; set; }

        public string TransId { get; set; }

        public string TransName { get; set; }

        public string TransDocDt { get; set; }

        public string TransDocNo { get; set; }

        public string VehNo { get; set; }

        /// <summary>
        /// R regular, O over dimensional cargo.
        /// </summary>
        public string VehType { get; set; }
    }

    public class RespPlGenEwbByIRN
    {
        public long EwbNo { get; set; }

        public string EwbDt { get; set; }

        public string EwbValidTill { get; set; }
    }
}
