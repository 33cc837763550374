/*
 * Sends one string over a new TCP connection to local port 5000 and closes the socket once the
 * send returns. Errors are only printed to the console, so callers never learn that a send failed.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace MyMenu
{
    class SockectClient
    {
        public static void sendData(string data)
        {

            try
            {
                using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 5000);
                    s.Connect(new IPEndPoint(IPAddress.Parse("127.0.0.1"), 5000));

                    // ASCII encodes one byte per character and turns non-ASCII characters into
                    // '?', so data.Length equals the byte count sent.
                    s.Send(Encoding.ASCII.GetBytes(data), 0, data.Length, SocketFlags.None);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
