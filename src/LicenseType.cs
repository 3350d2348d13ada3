/*
 * License kinds numbered from one, so the default zero matches no member.
 */
namespace TELVILIO.Utils
{
    public enum LicenseType
    {
        Client = 1,
        Server = 2,
        Development = 3,
    }
}
