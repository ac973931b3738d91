/*
 * Runs video_site.py under python3 on a free local port, serving videos from Folder and updates
 * from Updates. The constructor waits for the port to accept, then sets WebRequest.DefaultWebProxy
 * to it, so the program's requests go to that server whatever host they name. Url builds the watch
 * addresses the tests request, and AddClip writes test clips into Folder with ffmpeg. Dispose
 * kills the server and deletes Folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace VideoDownloader.Tests
{
    /// <summary>
    /// Starts the stand-in video site of stubs/ on a free port of this machine, serving a folder of
    /// its own, and points the program's requests at it as http_proxy would.
    /// </summary>
    public sealed class VideoSite : IDisposable
    {
        /// <summary>
        /// Walks up from the test binaries; if stubs/video_site.py is not found, the throw fails
        /// the first use of this type.
        /// </summary>
        public static readonly string Stubs = FindStubs();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid());
        /// <summary>The update server's folder: ParseVideoUrl.dll and version.</summary>
        public readonly string Updates;
        private readonly Process server;

        /// <summary>
        /// rate is passed to the script unchanged as --rate.
        /// </summary>
        public VideoSite(int rate = 0)
        {
            Updates = Directory.CreateDirectory(Path.Combine(Folder, "updates")).FullName;
            int port = FreePort();
            server = Process.Start(new ProcessStartInfo("python3",
                string.Format("\"{0}\" --port {1} --videos \"{2}\" --updates \"{3}\" --rate {4}", Path.Combine(Stubs, "video_site.py"), port, Folder, Updates, rate))
                { UseShellExecute = false });
            // Polls up to 100 times at 100 ms, about ten seconds; if the server never accepts, the
            // loop just ends and the proxy is set anyway.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public static string Url(string id)
        {
            return "http://www.youtube.com/watch?v=" + id;
        }

        /// <summary>A clip with picture and sound, made with ffmpeg.</summary>
        public string AddClip(string id, int seconds = 2)
        {
            // Written as id.flv in Folder, the same place and naming the tests use for files they
            // write by hand.
            string path = Path.Combine(Folder, id + ".flv");
            Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                string.Format("-v error -y -f lavfi -i testsrc=duration={0}:size=320x240:rate=15 -f lavfi -i sine=duration={0} -c:v flv -c:a libmp3lame -ar 44100 \"{1}\"", seconds, path))
                { UseShellExecute = false });
            // Waits for ffmpeg to exit, so the returned file is complete.
            ffmpeg.WaitForExit();
            return path;
        }

        /// <summary>
        /// Binding to port 0 lets the system pick a free port, which is released at once; tests use
        /// it both to start a server and as a port with nothing listening.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindStubs()
        {
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
                if (File.Exists(Path.Combine(dir, "stubs", "video_site.py")))
                    return Path.Combine(dir, "stubs");
            throw new DirectoryNotFoundException("stubs");
        }

        public void Dispose()
        {
            // Waits for the process to exit after Kill, so the folder is deleted only once the
            // server is gone.
            server.Kill();
            server.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }
}
