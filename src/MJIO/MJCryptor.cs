/*
 * Offers hex text conversion, SHA-1 hashing, and repeating-key XOR transforms. Each XOR transform
 * cycles a fixed ASCII key over the input bytes, so applying the same key twice returns the
 * original bytes; this is why the encode and decode pairs share one key. dDecrypt differs from the
 * others: the key travels inside its comma-separated hex input.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CyleDor.MJIO
{
    /// <summary>
    /// 간단 암호화 루틴 및 16진수 변환
    /// </summary>
    public class MJCryptor
    {
        private static readonly byte[] SERVER_SOURCE_KEY = Encoding.ASCII.GetBytes("SERVER_KEY_PLACEHOLDER");

        private static readonly byte[] LIST_URL_SOURCE = Encoding.ASCII.GetBytes("LIST_KEY_PLACEHOLDER");

        private static readonly byte[] MD5_SOURCE_KEY = Encoding.ASCII.GetBytes("MD5_KEY_PLACEHOLDER");

        public static string toHexString(byte[] b, string tok)
        {
            // Each byte takes four characters ("0xNN"), plus one for a single-character separator.
            StringBuilder sb = new StringBuilder(b.Length * 5);
            int size = b.Length;

            for (int i = 0; i < size; i++)
            {
                sb.Append("0x" + b[i].ToString("X2"));
                // Skipping the last separator gives, for the bytes {0x1A, 0xFF} and ",", the
                // string "0x1A,0xFF".
                if (i == size - 1)
                    continue;

                sb.Append(tok);
            }
            return sb.ToString();
        }


        public static byte[] toHexBytes(string s, string tok)
        {
            string[] split = s.Split(new string[] { tok }, StringSplitOptions.None);
            int length = split.Length;
            byte[] ret = new byte[length];
            // Convert.ToByte with base 16 accepts an optional "0x" prefix, so this reverses
            // toHexString output when given the same separator.
            for (int i = 0; i < length; i++)
                ret[i] = Convert.ToByte(split[i], 16);
            return ret;
        }



        public static string toHashString(byte[] src)
        {
            SHA1 sha = SHA1.Create();
            // SHA-1 yields 20 bytes, so the result is 20 "0xNN" tokens joined by commas.
            return toHexString(sha.ComputeHash(src), ",");
        }



        private static byte[] xorEncode(byte[] b, byte[] c)
        {
            int num = b.Length;
            byte[] array = new byte[num];
            for (int i = 0; i < num; i++)
            {
                // The & binds before ^, so the mask applies to the key byte; with byte values the
                // result is a plain XOR. The key index wraps with i % c.Length.
                array[i] = (byte)(b[i] ^ c[i % c.Length] & 255);
            }
            return array;
        }



        public static byte[] uEncryptS(string serverurl)
        {
            // Trimming before encoding means the leading and trailing whitespace is not kept after
            // decoding.
            serverurl = serverurl.Trim();
            return xorEncode(Encoding.UTF8.GetBytes(serverurl), SERVER_SOURCE_KEY);
        }



        public static byte[] uEncryptL(string listurl)
        {
            listurl = listurl.Trim();
            return xorEncode(Encoding.UTF8.GetBytes(listurl), LIST_URL_SOURCE);
        }



        private static string xorDecode(byte[] b, byte[] c)
        {
            int num = b.Length;
            byte[] array = new byte[num];
            for (int i = 0; i < num; i++)
            {
                array[i] = (byte)(b[i] ^ c[i % c.Length] & 255);
            }
            return Encoding.UTF8.GetString(array);
        }



        public static string uDecryptL(byte[] b)
        {
            return xorDecode(b, LIST_URL_SOURCE);
        }



        public static string uDecryptS(byte[] b)
        {
            return xorDecode(b, SERVER_SOURCE_KEY);
        }



        public static byte[] dDecrypt(string s)
        {
            // The input is comma-separated hex tokens: the first two and the last two form a
            // 4-byte key, and the tokens between them are the payload. For example,
            // "0A,0B,10,20,0C,0D" gives the key {0A,0B,0C,0D} and the result {1A,2B}.
            string[] array = s.Trim().Split(",".ToCharArray());
            // With fewer than four tokens, num is negative and allocating array2 throws.
            int num = array.Length - 4;
            byte[] array2 = new byte[num];
            byte[] array3 = new byte[4];
            array3[0] = Convert.ToByte(array[0], 16);
            array3[1] = Convert.ToByte(array[1], 16);
            array3[2] = Convert.ToByte(array[array.Length - 2], 16);
            array3[3] = Convert.ToByte(array[array.Length - 1], 16);
            for (int i = 0; i < array2.Length; i++)
            {
                // Payload token i sits at position i + 2 because the two leading key tokens come
                // first.
                array2[i] = (byte)((Convert.ToByte(array[i + 2], 16) ^ array3[i % array3.Length]) & 255);
            }
            return array2;
        }



        /// <summary>
        /// The inverse of mDecrypt over the text's UTF-8 bytes.
        /// </summary>
        public static byte[] encrypt(string s)
        {
            // The XOR is its own inverse, so this applies the same transform to the UTF-8 bytes
            // that mDecrypt later reverses.
            return mDecrypt(Encoding.UTF8.GetBytes(s));
        }



        public static byte[] mDecrypt(byte[] b)
        {
            byte[] array = new byte[b.Length];
            int num = b.Length;
            for (int i = 0; i < num; i++)
            {
                // Output length always equals input length, and an empty input yields an empty
                // array.
                array[i] = (byte)(b[i] ^ MD5_SOURCE_KEY[i % MD5_SOURCE_KEY.Length] & 255);
            }
            return array;
        }
    }
}
