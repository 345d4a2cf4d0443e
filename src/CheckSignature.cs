/*
 * Verifies a request signature: the token, timestamp and nonce are sorted, joined, hashed with
 * SHA-1, and the lowercase hex digest is compared with the supplied signature.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Selrerex.WX.Framework
{
    public class CheckSignature
    {
        public const string Token = "YOUR_TOKEN";

        public static bool Check(string signature, string timestamp, string nonce, string token = null)
        {
            return signature == GetSignature(timestamp, nonce, token);
        }

        public static string GetSignature(string timestamp, string nonce, string token = null)
        {
            token = token ?? Token;
            // Sorting makes the argument order irrelevant; with the default comparer, timestamp
            // "20", nonce "3" and token "a" join to "203a".
            var arr = new[] { token, timestamp, nonce }.OrderBy(z => z).ToArray();
            var arrString = string.Join("", arr);
            var sha1 = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(arrString));
            StringBuilder result = new StringBuilder();
            foreach (var b in sha1)
            {
                // Two lowercase digits per byte turn the 20-byte hash into 40 characters, and
                // Check compares case-sensitively.
                result.AppendFormat("{0:x2}", b);
            }
            return result.ToString();
        }
    }
}
