using System;
using System.Configuration;
using System.Threading.Tasks;
using TELVILIO.Dto;
using TELVILIO.Utils;

namespace Example
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Usage: dotnet run --project example -- CONTACT_NO MESSAGE");
                return;
            }

            var config = new dtosmsConfig
            {
                servername = ConfigurationManager.AppSettings["smsUrl"],
                username = ConfigurationManager.AppSettings["smsUser"],
                password = ConfigurationManager.AppSettings["smsPassword"],
                mask = ConfigurationManager.AppSettings["smsMask"],
                pattern = "sendsms_url.html?Username={0}&Password={1}&From={2}&To={3}&Message={4}",
                msgto = args[0],
                message = args[1]
            };
            Console.WriteLine("Send: " + await SMSUtils.Send(args[0], args[1]));
            Console.WriteLine("Send(config): " + await SMSUtils.Send(config));
            config.isdefaultacct = true;
            Console.WriteLine("SendV2: " + await SMSUtils.SendV2(config));

            Serial.SendToPanel("01", args[1], SerialPortName.COM1);
            Console.WriteLine("Sent to the panel on COM1");

            Console.WriteLine("System id: " + Utils.GetSystemId());
            Console.WriteLine("Encoded: " + Utils.GetSystemIdEn());
        }
    }
}
