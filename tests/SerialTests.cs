using System.Diagnostics;
using System.IO;
using System.Threading;
using TELVILIO.Utils;
using Xunit;

namespace Tests
{
    public class SerialTests
    {
        [Fact]
        public void SendsFramedTextToPanel()
        {
            File.Delete("COM1");
            File.Delete("panel.out");
            var socat = Process.Start("socat", "-u PTY,link=COM1,raw,echo=0 CREATE:panel.out");
            try
            {
                for (var tries = 0; tries < 100 && !(File.Exists("COM1") && File.Exists("panel.out")); tries++)
                    Thread.Sleep(100);
                Serial.SendToPanel("01", "HELLO", SerialPortName.COM1);
                for (var tries = 0; tries < 50 && new FileInfo("panel.out").Length < 9; tries++)
                    Thread.Sleep(100);
                Assert.Equal("\x02" + "01HELLO\x03", File.ReadAllText("panel.out"));
            }
            finally
            {
                socat.Kill();
            }
        }
    }
}
