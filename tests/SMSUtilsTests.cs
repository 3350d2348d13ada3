using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using TELVILIO.Dto;
using TELVILIO.Utils;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts stubs/sms_gateway.py on the port of the smsUrl setting, and stops it at the end.
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        public readonly string Outbox = Path.GetFullPath("outbox.txt");
        private readonly Process gateway;

        public GatewayFixture()
        {
            File.Delete(Outbox);
            var port = new Uri(ConfigurationManager.AppSettings["smsUrl"]).Port;
            var script = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/sms_gateway.py");
            gateway = Process.Start("python3", new[] { script, port.ToString(), Outbox });
            for (var tries = 0; tries < 100; tries++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            gateway.Kill();
        }
    }

    public class SMSUtilsTests : IClassFixture<GatewayFixture>
    {
        private readonly GatewayFixture gateway;

        public SMSUtilsTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        private static dtosmsConfig Config(string message)
        {
            return new dtosmsConfig
            {
                servername = ConfigurationManager.AppSettings["smsUrl"],
                username = ConfigurationManager.AppSettings["smsUser"],
                password = ConfigurationManager.AppSettings["smsPassword"],
                mask = ConfigurationManager.AppSettings["smsMask"],
                pattern = "sendsms_url.html?Username={0}&Password={1}&From={2}&To={3}&Message={4}",
                msgto = "0300-1234567",
                message = message
            };
        }

        [Fact]
        public async Task SendsThroughAppSettingsGateway()
        {
            Assert.True(await SMSUtils.Send("03001234567", "Fish & chips"));
            Assert.Contains("TELVILIO\t03001234567\tFish & chips\n", File.ReadAllText(gateway.Outbox));
            Assert.False(await SMSUtils.Send("", "Fish & chips"));
        }

        [Fact]
        public async Task SendsThroughPattern()
        {
            var config = Config("Pattern & text");
            config.port = "80";
            Assert.True(await SMSUtils.Send(config));
            Assert.Contains("TELVILIO\t3001234567\tPattern & text\n", File.ReadAllText(gateway.Outbox));
            Assert.False(await SMSUtils.Send(null));
        }

        [Fact]
        public async Task SendsThroughDefaultAccount()
        {
            var config = Config("Default & text");
            config.isdefaultacct = true;
            Assert.True(await SMSUtils.SendV2(config));
            Assert.Contains("TELVILIO\t923001234567\tDefault & text\n", File.ReadAllText(gateway.Outbox));
            config.message = "";
            Assert.False(await SMSUtils.SendV2(config));
        }
    }
}
