using System.Linq;

namespace TELVILIO.Utils
{
    public static class StringExtensions
    {
        public static string ToStrLower(this string value)
        {
            return (value ?? string.Empty).ToLower();
        }

        /// <summary>
        /// The text as an int, or 0 when it is not a number.
        /// </summary>
        public static int ToInt(this string value)
        {
            int result;
            int.TryParse(value, out result);
            return result;
        }

        /// <summary>
        /// The digits of the text as a long, so "0300-1234567" gives 3001234567; 0 when there are none.
        /// </summary>
        public static long ToLong(this string value)
        {
            long result;
            long.TryParse(new string((value ?? string.Empty).Where(char.IsDigit).ToArray()), out result);
            return result;
        }
    }
}
