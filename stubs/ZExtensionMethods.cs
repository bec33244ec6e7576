// Stand-in for the Z.ExtensionMethods package (not served here): the string helpers the project
// calls, with RSA from the framework keeping each key in a named key container.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods
{
    public static class Extensions
    {
        public static string[] Split(this string @this, string separator, StringSplitOptions options) => @this.Split(new[] { separator }, options);

        public static string Left(this string @this, int length) => @this.Substring(0, Math.Min(length, @this.Length));

        public static string Right(this string @this, int length) => @this.Substring(Math.Max(0, @this.Length - length));

        public static string EncryptRSA(this string @this, string key)
        {
            using var rsa = Rsa(key);
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(@this), true));
        }

        public static string DecryptRSA(this string @this, string key)
        {
            using var rsa = Rsa(key);
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(@this), true));
        }

        private static RSACryptoServiceProvider Rsa(string key) => new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "Z.ExtensionMethods." + key });
    }
}
