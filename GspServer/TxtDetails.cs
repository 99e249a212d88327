namespace GspServer
{
    /// <summary>
    /// A GSTR-3B row: its type or place of supply and its amounts.
    /// </summary>
    public class TxtDetails : ItmDet
    {
        public string ty { get; set; }
        public string pos { get; set; }
        public double inter { get; set; }
        public double intra { get; set; }
    }
}
