/*
 * Encrypts strings with AES to Base64 and back. The key is 32 bytes, hashed with SHA-256 from a
 * fresh GUID when the class is first used. The key exists only in memory, so only the same process
 * run that encrypted a text can decrypt it.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace empower2mcds {
  internal class Utils_Crypt {

    private static readonly byte[] tarabelo = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(Guid.NewGuid().ToString()));

    internal static string EncryptString(string text) {
      byte[] cipherTextBytes;

      using (var aes = Aes.Create()) {
        aes.Key = tarabelo;
        aes.IV = new   byte[16];

        var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

        using (var ms = new MemoryStream()) {
          using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write)) {
            using (var sw = new StreamWriter(cs)) {
              sw.Write(text);
            }

            // This is read after the writer is disposed, which closes the CryptoStream and flushes
            // its final padded block; ToArray still works on the closed MemoryStream.
            cipherTextBytes = ms.ToArray();
          }
        }
      }
      return Convert.ToBase64String(cipherTextBytes);
    }

   
    internal static string DecryptString(string cipherText) {
      using (var aes = Aes.Create()) {
        aes.Key = tarabelo;
        aes.IV = new   byte[16];

        var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

        using (var ms = new MemoryStream(Convert.FromBase64String(cipherText))) {
          using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read)) {
            using (var sr = new StreamReader(cs)) {
              return sr.ReadToEnd();
            }
          }
        }
      }
    }

  }



}
