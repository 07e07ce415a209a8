// Stand-in for the GeneXus .NET runtime (GeneXus.Encryption), written from this project's calls:
// keys and Base64 ciphers on System.Security.Cryptography (AES, key from the SHA-256 of the key
// text, random IV in front of the cipher).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GeneXus.Encryption
{
   public class Crypto
   {
      private static readonly string serverKey = GetEncryptionKey();

      /// <summary>
      /// A new random key, as 32 hexadecimal digits.
      /// </summary>
      public static string GetEncryptionKey( )
      {
         byte[] key = new byte[16];
         using ( RandomNumberGenerator rng = RandomNumberGenerator.Create() )
         {
            rng.GetBytes(key);
         }
         return BitConverter.ToString(key).Replace("-", "");
      }

      /// <summary>
      /// The one key of the running site.
      /// </summary>
      public static string GetServerKey( )
      {
         return serverKey;
      }

      public static string Encrypt64( string text, string key )
      {
         using ( Aes aes = NewAes(key) )
         {
            aes.GenerateIV();
            byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
            byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
            byte[] result = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(result, 0);
            cipher.CopyTo(result, aes.IV.Length);
            return Convert.ToBase64String(result);
         }
      }

      /// <summary>
      /// The text that Encrypt64 gave cipher for, "" when cipher is no such text.
      /// </summary>
      public static string Decrypt64( string cipher, string key )
      {
         try
         {
            byte[] data = Convert.FromBase64String(cipher ?? "");
            using ( Aes aes = NewAes(key) )
            {
               if ( data.Length <= 16 )
               {
                  return "";
               }
               byte[] iv = new byte[16];
               Array.Copy(data, iv, 16);
               aes.IV = iv;
               return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
            }
         }
         catch ( FormatException )
         {
            return "";
         }
         catch ( CryptographicException )
         {
            return "";
         }
      }

      private static Aes NewAes( string key )
      {
         Aes aes = Aes.Create();
         using ( SHA256 sha = SHA256.Create() )
         {
            aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
         }
         return aes;
      }
   }
}
