namespace GspServer
{
    /// <summary>
    /// A range of issued documents.
    /// </summary>
    public class Doc
    {
        public int num { get; set; }
        public string from { get; set; }
        public string to { get; set; }
        public int totnum { get; set; }
        public int cancel { get; set; }
        public int net_issue { get; set; }
    }
}
