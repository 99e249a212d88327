using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BelteRio.API
{
    /// <summary>
    /// The API's crypto: AES-256 in ECB mode with PKCS7 padding under the AppKey or Sek, and RSA
    /// PKCS#1 v1.5 under the portal's public key for the auth request.
    /// </summary>
    public static class TPCrypto
    {
        public static byte[] GenAesKey()
        {
            using (var aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.GenerateKey();
                return aes.Key;
            }
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes of PlainText under a base64 key, as base64.
        /// </summary>
        public static string AesEncryptBase64(string PlainText, string Base64Key)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(PlainText);
            using (var aes = NewAes(Base64Key))
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
        }

        /// <summary>
        /// Decrypts a base64 value and gives the result as base64, as the Sek under the AppKey.
        /// </summary>
        public static string AesDecryptBase64(string EncryptedBase64, string Base64Key)
        {
            return Convert.ToBase64String(AesDecrypt(EncryptedBase64, Base64Key));
        }

        /// <summary>
        /// Decrypts base64 data to UTF-8 text.
        /// </summary>
        public static string AesDecryptData(string EncryptedBase64, string Base64Key)
        {
            return Encoding.UTF8.GetString(AesDecrypt(EncryptedBase64, Base64Key));
        }

        /// <summary>
        /// Encrypts the bytes under the public key in FileNames.PublicKeyFile, as base64; with
        /// Encrypt false, the bytes as they are, as base64.
        /// </summary>
        public static string EncryptUsingPubKey(byte[] Data, bool Encrypt = true)
        {
            if (!Encrypt)
                return Convert.ToBase64String(Data);
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(File.ReadAllText(FileNames.PublicKeyFile));
                return Convert.ToBase64String(rsa.Encrypt(Data, false));
            }
        }

        private static byte[] AesDecrypt(string EncryptedBase64, string Base64Key)
        {
            byte[] bytes = Convert.FromBase64String(EncryptedBase64);
            using (var aes = NewAes(Base64Key))
                return aes.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length);
        }

        private static Aes NewAes(string Base64Key)
        {
            var aes = Aes.Create();
            aes.Key = Convert.FromBase64String(Base64Key);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
