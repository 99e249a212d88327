namespace GspServer
{
    /// <summary>
    /// A note to an unregistered person; typ is B2CL, EXPWP or EXPWOP.
    /// </summary>
    public class Cdnur : Inv
    {
        public string typ { get; set; }
        public string error_msg { get; set; }
        public string error_cd { get; set; }
    }
}
