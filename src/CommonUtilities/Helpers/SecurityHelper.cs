using System;
using System.Security.Cryptography;
using System.Text;

namespace Mellelix.CommonUtilities.Helpers
{
    /// <summary>
    /// Hashes the values that seal a record.
    /// </summary>
    public class SecurityHelper
    {
        public string ComputeHash(string value)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(value)));
            }
        }
    }
}
