namespace BelteRio.API
{
    /// <summary>
    /// A request body: the encrypted payload.
    /// </summary>
    public class ReqPl
    {
        public string Data { get; set; }
    }

    /// <summary>
    /// A request body of the e-way bill API: the action and the encrypted payload.
    /// </summary>
    public class ReqPlWithAction
    {
        public string action { get; set; }

        public string data { get; set; }
    }
}
