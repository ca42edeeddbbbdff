/*
 * Encrypts and decrypts strings with AES held in memory, returning Base64. The key is the SHA-256
 * hash of a GUID created once per process, so it is 32 bytes and changes on every run; text
 * encrypted in one run can be decrypted only in the same process. The IV is fixed, so the same
 * text gives the same ciphertext within a run.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace chromeleon2mcds
{
    internal class Utils_Crypt
    {
        /// <summary>
        /// The static initializer runs once per process, so EncryptString and DecryptString use the
        /// same key during that run.
        /// </summary>
        private static readonly byte[] tarabelo = SHA256.Create().ComputeHash( Encoding.UTF8.GetBytes( Guid.NewGuid().ToString() ) );

        internal static string EncryptString( string text )
        {
            byte[] b;

            using ( Aes aesAlg = Aes.Create() )
            {
                aesAlg.Key = tarabelo;
                aesAlg.IV = new byte[ 16 ];

                ICryptoTransform encryptor = aesAlg.CreateEncryptor( aesAlg.Key, aesAlg.IV );

                // Streeams
                using MemoryStream msEncrypt = new();
                using CryptoStream csEncrypt = new( msEncrypt, encryptor, CryptoStreamMode.Write );
                // Disposing the writer flushes and closes the CryptoStream, which writes the final
                // padded block before ToArray reads the buffer.
                using ( StreamWriter swEncrypt = new( csEncrypt ) )
                {
                    swEncrypt.Write( text );
                }

                b = msEncrypt.ToArray();
            }

            return Convert.ToBase64String( b );
        }

        /// <summary>
        /// Expects Base64 produced by EncryptString in the same process; text that is not Base64
        /// makes FromBase64String throw.
        /// </summary>
        internal static string DecryptString( string cipherText )
        {
            using ( Aes aesAlg = Aes.Create() )
            {
                aesAlg.Key = tarabelo;
                aesAlg.IV = new byte[ 16 ];

                ICryptoTransform decryptor = aesAlg.CreateDecryptor( aesAlg.Key, aesAlg.IV );

                // Streams
                using MemoryStream msDecrypt = new( Convert.FromBase64String( cipherText ) );
                using CryptoStream csDecrypt = new( msDecrypt, decryptor, CryptoStreamMode.Read );
                using StreamReader srDecrypt = new( csDecrypt );
                return srDecrypt.ReadToEnd();
            }
        }

    }
}
