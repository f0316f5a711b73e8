using System.Security.Cryptography;
using System.Text;

namespace AllaZa
{
    /// <summary>
    /// MD5 hashing of passwords before they are sent
    /// </summary>
    public static class MD5Core
    {
        /// <summary>
        /// Hex MD5 of the text; an empty field (null) hashes as ""
        /// </summary>
        public static string GetHashString(string m_input)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(m_input ?? "")))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
