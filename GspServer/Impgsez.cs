namespace GspServer
{
    /// <summary>
    /// Import of goods from an SEZ (GSTR-2A impgsez).
    /// </summary>
    public class Impgsez : Impg
    {
        public string sgstin { get; set; }
        public string tdname { get; set; }
    }
}
