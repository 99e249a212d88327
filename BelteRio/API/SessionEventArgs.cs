/*
 * Event arguments carrying an IRP number for auth-token and IRP-change events.
 */
using System;

namespace BelteRio.API
{
    public class AuthTokenEventArg : EventArgs
    {
        public int SelIrp { get; set; }
    }

    public class SelIrpChangedEventArg : EventArgs
    {
        public int SelIrp { get; set; }
    }
}
