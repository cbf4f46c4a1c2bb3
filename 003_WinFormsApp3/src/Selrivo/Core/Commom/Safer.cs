/*
 * Text encrypted by EncryptString can only be read back by DecryptString on a Safer built from the
 * same key string, because both derive their AES key from that string in the constructor. The
 * shared key is fixed once built, while each encryption picks its own IV and stores it at the
 * front of the output, which is where decryption reads it from.
 */
using System.Security.Cryptography;
using System.Text;

namespace Selrivo.Core.Commom
{
    /// <summary>
    /// Encrypts text with AES keyed by the SHA-256 of the given key; the random IV goes before the
    /// cipher text, and the whole is written as Base64.
    /// </summary>
    public class Safer
    {
        private const int IV_LENGTH = 16;
        private readonly byte[] _key;

        public Safer(string key)
        {
            using (var sha = SHA256.Create())
            {
                // SHA-256 always gives 32 bytes, so any key string becomes a 256-bit AES key.
                _key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }

        public string EncryptString(string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = _key;
                // A new IV on each call makes two encryptions of the same text give different
                // Base64.
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
                }
            }
        }

        public string DecryptString(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using (var aes = Aes.Create())
            {
                aes.Key = _key;
                // The first 16 bytes, one AES block, are the IV that EncryptString put first.
                aes.IV = data.Take(IV_LENGTH).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, IV_LENGTH, data.Length - IV_LENGTH));
                }
            }
        }
    }
}
