using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace TELVILIO.Licensing
{
    public static class Verification
    {
        /// <summary>
        /// The machine name and the physical address of the first network interface that has one.
        /// </summary>
        public static string GetSystemId()
        {
            var address = NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => a.Trim('0').Length > 0);
            return Environment.MachineName + "-" + address;
        }

        public static string GetSystemIdEn()
        {
            return GetSystemIdEn(GetSystemId());
        }

        /// <summary>
        /// The SHA-256 hex digest of the id's UTF-8 bytes.
        /// </summary>
        public static string GetSystemIdEn(string SystemId)
        {
            return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(SystemId)));
        }
    }
}
