/*
 * Calls VideoParser directly against a VideoSite: GetVideoData fetches the page, then
 * GetVideoRequest picks a link and reports a file name and status. The tests expect status 2 when
 * the page has no link and status 1 when the connection is refused.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace VideoDownloader.Tests
{
    public class VideoParserTests : IDisposable
    {
        private readonly VideoSite site = new VideoSite();

        public void Dispose()
        {
            site.Dispose();
        }

        /// <summary>
        /// Fails the test unless both the fetch and the request succeed, then returns the chosen
        /// file name.
        /// </summary>
        private string FileNameFor(string id, VideoParser.VideoFormat priority)
        {
            var parser = new VideoParser { PriorityFormat = priority };
            Assert.True(parser.GetVideoData(VideoSite.Url(id), null, null));
            string fileName;
            int status;
            Assert.NotNull(parser.GetVideoRequest(out fileName, out status));
            return fileName;
        }

        [Fact]
        public void ThePriorityFormatIsChosenElseTheFirstUnderASafeTitle()
        {
            File.WriteAllText(Path.Combine(site.Folder, "v.flv"), "flv");
            File.WriteAllText(Path.Combine(site.Folder, "v.mp4"), "mp4");
            // Expected: colon, quotes, angle brackets, slash and question mark each become "_",
            // while "&" and spaces stay, e.g. "a/b?" gives "a_b_".
            File.WriteAllText(Path.Combine(site.Folder, "v.title"), "Me & you: \"live\" <at> a/b?");

            Assert.Equal("Me & you_ _live_ _at_ a_b_.mp4", FileNameFor("v", VideoParser.VideoFormat.mp4));
            // No webm is served, so the parser is expected to take flv.
            Assert.Equal("Me & you_ _live_ _at_ a_b_.flv", FileNameFor("v", VideoParser.VideoFormat.webm));
        }

        [Fact]
        public void APageWithNoLinkGivesStatus2()
        {
            var parser = new VideoParser();
            Assert.True(parser.GetVideoData(VideoSite.Url("none"), null, null));
            string fileName;
            int status;
            Assert.Null(parser.GetVideoRequest(out fileName, out status));
            Assert.Equal(2, status);
            // No link on the page also means an empty list of available addresses.
            Assert.Empty(parser.AvailableVideoURLs());
        }

        [Fact]
        public void ARefusedConnectionGivesStatus1()
        {
            // Nothing listens on the proxy port, so GetVideoData returns false.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", VideoSite.FreePort());
            var parser = new VideoParser();
            Assert.False(parser.GetVideoData(VideoSite.Url("v"), null, null));
            string fileName;
            int status;
            Assert.Null(parser.GetVideoRequest(out fileName, out status));
            Assert.Equal(1, status);
        }
    }
}
