// Stand-in for UnityEngine.SystemInfo (device facts of the machine the game runs on).
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        private static string uniqueIdentifier;

        public static string deviceName => Environment.MachineName;

        public static string deviceModel => "PC";

        // Stable per machine and user, hex like Unity's.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (uniqueIdentifier == null)
                {
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    uniqueIdentifier = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return uniqueIdentifier;
            }
        }
    }
}
