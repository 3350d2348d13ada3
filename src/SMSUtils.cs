/*
 * Sends SMS messages through HTTP gateways, configured either from app settings or from a
 * dtosmsConfig. SendV2 routes default accounts through a login-then-send exchange via sendRequest,
 * and hands other configurations to Send. sendRequest reduces each XML reply to its data text, or
 * to null on error.
 */
using System;
using System.Net.Http;
using System.Xml;
using System.Net;
using System.Threading.Tasks;
using TELVILIO.Dto;
using System.Configuration;

namespace TELVILIO.Utils
{
    public class SMSUtils
    {
        /// <summary>
        /// Succeeds only on an HTTP success status whose body, passed through ToStrLower, equals
        /// the fixed confirmation text.
        /// </summary>
        public static async Task<bool> Send(string ContactNo, string Message)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var url = ConfigurationManager.AppSettings["smsUrl"];
                    var username = ConfigurationManager.AppSettings["smsUser"];
                    var password = ConfigurationManager.AppSettings["smsPassword"];
                    var mask = ConfigurationManager.AppSettings["smsMask"];

                    client.BaseAddress = new Uri(url);

                    var response = await client.GetAsync(string.Format("sendsms_url.html?Username={0}&Password={1}&From={2}&To={3}&Message={4}", Uri.EscapeDataString(username), Uri.EscapeDataString(password), Uri.EscapeDataString(mask), Uri.EscapeDataString(ContactNo), Uri.EscapeDataString(Message)));
                    if (response.IsSuccessStatusCode)
                    {
                        var result =  await response.Content.ReadAsStringAsync();
                        if (result.ToStrLower() == "message sent successfully!")
                            return true;
                        else return false;
                    }
                    else return false;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Fills configuration.pattern as a format string with {0} user, {1} password, {2} mask,
        /// {3} recipient and {4} message; a null configuration returns false.
        /// </summary>
        public static async Task<bool> Send(dtosmsConfig configuration)
        {
            try
            {
                if (configuration != null)
                {
                    using (HttpClient client = new HttpClient())
                    {
                        var url = configuration.servername;
                        var username = configuration.username;
                        var password = configuration.password;
                        var mask = configuration.mask;
                        var pattern = configuration.pattern;

                        client.BaseAddress = new Uri(url);
                       
                        // When port converts to a value above zero, the recipient goes through
                        // ToLong and back to text; otherwise msgto is used as given.
                        var response = await client.GetAsync(string.Format(pattern,Uri.EscapeDataString(username),Uri.EscapeDataString(password),Uri.EscapeDataString(mask), Uri.EscapeDataString(configuration.port.ToInt() > 0 ? string.Format("{0}", configuration.msgto.ToLong()) : configuration.msgto),Uri.EscapeDataString(configuration.message)));
                        // Only the status code decides success; the body is not read.
                        if (response.IsSuccessStatusCode)
                            return true;
                        else return false;
                    }
                }
                else return false;
            }
            catch { throw; }
        }

        public static async Task<bool> SendV2(dtosmsConfig configuration)
        {
            bool rtnValue = false;
            if (configuration.isdefaultacct)
            {
                var baseUrl = ConfigurationManager.AppSettings["smsDefaultUrl"] ?? "https://telenorcsms.com.pk:27677";
                var url = string.Format("{0}/corporate_sms2/api/auth.jsp?msisdn={1}&password={2}", baseUrl, "SMS_ACCOUNT_MSISDN", "SMS_ACCOUNT_PASSWORD");
                // Runs synchronously on the caller's thread; null means login failed, so nothing
                // is sent and false is returned.
                var sessionid = sendRequest(url);

                if(sessionid != null)
                {
                    // Prefixes 92 to the recipient, so a ToLong value of 3001234567 becomes
                    // 923001234567.
                    var msg = string.Format("{0}/corporate_sms2/api/sendsms.jsp?session_id={1}&text={2}&to={3}&mask={4}", baseUrl, sessionid, Uri.EscapeDataString(configuration.message),
                        string.Format("92{0}", configuration.msgto.ToLong()),Uri.EscapeDataString(configuration.mask));
                    var msgId = await Task.Run(() => sendRequest(msg));
                    rtnValue = msgId != null;
                }                
            }
            else rtnValue = await Send(configuration);
            return rtnValue;
        }

        /// <summary>
        /// Downloads a URL and returns the first data element's text from the XML reply, or null.
        /// </summary>
        private static string sendRequest(string url)
        {
            string response = null;
            try
            {
                using (WebClient wc = new WebClient())
                    response = wc.DownloadString(url);
                XmlDocument xmldoc = new XmlDocument();
                // A null resolver keeps the parser from fetching external resources named in the
                // reply.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(response);

                XmlNodeList responseStatus = xmldoc.GetElementsByTagName("response");
                XmlNodeList data = xmldoc.GetElementsByTagName("data");

                // Only the first response element is checked, and only for the exact text Error.
                if (responseStatus.Count > 0 && responseStatus[0].InnerText == "Error")
                    return null;

                // With no data element, data[0] is null and the exception is caught below, giving
                // null.
                return data[0].InnerText;
            }
            catch (Exception ex)
            {
                // Download, parse and lookup failures reach the caller only as null.
                Console.WriteLine(ex.Message);
            }
            return null;
        }
    }
}
