using System;
using System.Security.Cryptography;
using System.Text;

namespace FastPass.Droid.Database
{
    /// <summary>
    /// Protects the stored user id and password with the user's PIN: AES-GCM under a key derived
    /// from the PIN with PBKDF2 (SHA-256) and a random salt. The result is base64 of salt, nonce,
    /// tag and cipher text. Decrypting with another PIN fails the tag check and throws a
    /// CryptographicException, so it never gives back text.
    /// </summary>
    public class SecurityController
    {
        private const int SaltSize = 16;
        private const int NonceSize = 12;
        private const int TagSize = 16;
        private const int KeySize = 32;
        private const int Iterations = 100000;

        public string Encrypt(string pin, string plainText)
        {
            byte[] plain = Encoding.UTF8.GetBytes(plainText);
            byte[] salt = RandomNumberGenerator.GetBytes(SaltSize);
            byte[] nonce = RandomNumberGenerator.GetBytes(NonceSize);
            byte[] tag = new byte[TagSize];
            byte[] cipher = new byte[plain.Length];
            using (AesGcm aes = new AesGcm(DeriveKey(pin, salt), TagSize))
            {
                aes.Encrypt(nonce, plain, cipher, tag);
            }

            byte[] result = new byte[SaltSize + NonceSize + TagSize + cipher.Length];
            salt.CopyTo(result, 0);
            nonce.CopyTo(result, SaltSize);
            tag.CopyTo(result, SaltSize + NonceSize);
            cipher.CopyTo(result, SaltSize + NonceSize + TagSize);
            return Convert.ToBase64String(result);
        }

        public string Decrypt(string pin, string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            if (data.Length < SaltSize + NonceSize + TagSize)
            {
                throw new CryptographicException("The text was not encrypted by Encrypt.");
            }

            byte[] salt = data.AsSpan(0, SaltSize).ToArray();
            byte[] plain = new byte[data.Length - SaltSize - NonceSize - TagSize];
            using (AesGcm aes = new AesGcm(DeriveKey(pin, salt), TagSize))
            {
                aes.Decrypt(data.AsSpan(SaltSize, NonceSize), data.AsSpan(SaltSize + NonceSize + TagSize), data.AsSpan(SaltSize + NonceSize, TagSize), plain);
            }
            return Encoding.UTF8.GetString(plain);
        }

        private static byte[] DeriveKey(string pin, byte[] salt)
        {
            return Rfc2898DeriveBytes.Pbkdf2(pin, salt, Iterations, HashAlgorithmName.SHA256, KeySize);
        }
    }
}
