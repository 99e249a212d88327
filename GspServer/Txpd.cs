namespace GspServer
{
    /// <summary>
    /// Advances adjusted (txpd): the same shape as At.
    /// </summary>
    public class Txpd : At
    {
    }
}
