using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace VideoDownloader.Tests
{
    /// <summary>
    /// A proxy on a free port of this machine that takes connections and answers each only when the
    /// test says so: for answers the stand-in site never gives, and to hold a run in the middle.
    /// </summary>
    public sealed class HeldServer : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public HeldServer()
        {
            listener.Start();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        }

        public bool Waiting
        {
            get { return listener.Pending(); }
        }

        /// <summary>Takes the oldest connection, reads its request, sends the answer and closes it.</summary>
        public void Answer(string head, byte[] body)
        {
            using (Socket socket = listener.AcceptSocket())
            {
                var request = new StringBuilder();
                var buffer = new byte[1];
                while (!request.ToString().EndsWith("\r\n\r\n") && socket.Receive(buffer) > 0)
                    request.Append((char)buffer[0]);
                socket.Send(Encoding.ASCII.GetBytes(head + "\r\n\r\n"));
                socket.Send(body);
                socket.Shutdown(SocketShutdown.Both);
            }
        }

        /// <summary>Answers with a watch page whose one link is the given address.</summary>
        public void AnswerPage(string link)
        {
            Answer("HTTP/1.0 200 OK\r\nContent-Type: text/html", Encoding.ASCII.GetBytes(
                "{\"url_encoded_fmt_stream_map\": \"type=video%2Fx-flv\\u0026url=" + Uri.EscapeDataString(link) + "\"}"));
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
