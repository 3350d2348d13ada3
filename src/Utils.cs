/*
 * Static wrappers that pass each call straight to Verification for the system id and its En form,
 * optionally for a given id.
 */
using TELVILIO.Licensing;

namespace TELVILIO.Utils
{
    public static class Utils
    {
        public static string GetSystemId()
        {
            return Verification.GetSystemId();
        }

        public static string GetSystemIdEn()
        {
            return Verification.GetSystemIdEn();
        }

        public static string GetSystemIdEn(string SystemId)
        {
            return Verification.GetSystemIdEn(SystemId);
        }
    }
}
