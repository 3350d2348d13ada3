/*
 * Sends ASCII text to a serial device, opening and closing the port on each call. Panel messages
 * get the panel id prepended, STX and ETX bytes around them, and fixed settings of 1200 baud, 8N1
 * and no handshake.
 */
using System.IO.Ports;
using System.Text;

namespace TELVILIO.Utils
{
    public class Serial
    {
        public static void SendToPanel(string panelid, string Data, SerialPortName Port)
        {
            SendToPanel(panelid + Data, Port);
        }

        public static void SendToPanel(string Data, SerialPortName Port)
        {
            Send('\x02' + Data + '\x03', Port, 1200, 8, Parity.None, StopBits.One, Handshake.None);
        }

        public static void Send(string Data, SerialPortName Port, int BaudRate, int DataBits, Parity parity, StopBits StopBits, Handshake handshake)
        {
            var serialPort = new SerialPort();
            // The enum member's name becomes the port name.
            serialPort.PortName = Port.ToString();
            serialPort.BaudRate = BaudRate;
            serialPort.Parity = parity;
            serialPort.StopBits = StopBits;
            serialPort.DataBits = DataBits;
            serialPort.Handshake = handshake;
            serialPort.Open();

            // Characters outside ASCII are encoded as question marks.
            var bytes = Encoding.ASCII.GetBytes(Data);

            serialPort.Write(bytes, 0, bytes.Length);
            serialPort.Close();
        }
    }
}
