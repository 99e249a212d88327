namespace GspServer
{
    /// <summary>
    /// A row of GSTR-1's HSN summary.
    /// </summary>
    public class Datum : Itm
    {
        public int num { get; set; }
        public double val { get; set; }
    }
}
