namespace BelteRio.API
{
    public static class FileNames
    {
        /// <summary>
        /// The login details file that eInvoiceSession loads.
        /// </summary>
        public const string ApiLoginDetailsFile = "<ApiLoginDetailsFile>";

        /// <summary>
        /// The portal's RSA public key, as the XML that RSA.FromXmlString reads.
        /// </summary>
        public const string PublicKeyFile = "eInvoicePublicKey.xml";
    }
}
