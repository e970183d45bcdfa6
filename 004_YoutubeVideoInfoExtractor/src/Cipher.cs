/*
 * Encrypts and decrypts UTF-8 text with AES-128 in CBC mode with PKCS7 padding, and carries the
 * ciphertext as Base64. The key comes from the password through PBKDF2 (Rfc2898DeriveBytes) with a
 * fixed salt and 1000 iterations, and the IV is fixed too. Because of this, text encrypted by one
 * instance decrypts with any instance built from the same password.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace YoutubeVideoInfoExtractor
{
    public class Cipher
    {
        public Cipher(string strPassword)
        {
            _aes.BlockSize = 128;
            _aes.KeySize = 128;
            _aes.IV = HexStringToByteArray("b5f8d2e9c1721ae0e84ad660c482e1f3");
            _aes.Padding = PaddingMode.PKCS7;
            _aes.Mode = CipherMode.CBC;
            _iterations = 1000;
            _salt = Encoding.UTF8.GetBytes("cryptography123example");
            // This must run last because GenerateKey reads _salt and _iterations, which are still
            // null and zero until the lines above set them.
            _aes.Key = GenerateKey(strPassword);
        }

        public string Encrypt(string strPlainText)
        {
            var bytesPlainText = new UTF8Encoding().GetBytes(strPlainText);
            var bytesEncrypted = _aes.CreateEncryptor().TransformFinalBlock(bytesPlainText, 0, bytesPlainText.Length);

            return Convert.ToBase64String(bytesEncrypted);
        }

        public string Decrypt(string encryptedText)
        {
            var encryptedBytes = Convert.FromBase64String(encryptedText);
            var bytesPlainText = _aes.CreateDecryptor().TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);

            return Encoding.UTF8.GetString(bytesPlainText);
        }

        public static byte[] HexStringToByteArray(string strHex)
        {
            // Each pair of hex digits makes one byte, so "0aff" gives {0x0A, 0xFF}; an odd
            // trailing digit makes Substring throw.
            var ahex = new byte[strHex.Length / 2];

            for (var i = 0; i <= strHex.Length - 1; i += 2)
            {
                ahex[i / 2] = Convert.ToByte(Convert.ToInt32(strHex.Substring(i, 2), 16));
            }

            return ahex;
        }

        private byte[] GenerateKey(string strPassword)
        {
            var derivedBytes = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(strPassword), _salt, _iterations);

            // 16 bytes gives the 128-bit key that KeySize expects.
            return derivedBytes.GetBytes(16);
        }

        private readonly int _iterations;
        private readonly byte[] _salt;
        private readonly Aes _aes = Aes.Create("AesManaged");
    }
}
