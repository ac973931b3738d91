using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace VideoDownloader.Tests
{
    public class DownloadTests : IDisposable
    {
        private readonly Ui ui = new Ui();
        private readonly string output = Path.Combine(Path.GetTempPath(), "out-" + Guid.NewGuid());
        private VideoSite site;

        public DownloadTests()
        {
            Directory.CreateDirectory(output);
        }

        public void Dispose()
        {
            ui.Dispose();
            site.Dispose();
            Directory.Delete(output, true);
        }

        /// <summary>Types the video's URL in a new main window and presses Convert.</summary>
        private FormDownload Convert(string id, bool convert = false, int preset = 0)
        {
            FormDownload.firstRun = false;
            FormDownload.openDir = true;
            Environment.SetEnvironmentVariable("WINDIR", VideoSite.Stubs);
            var form = new FormDownload(new CmdArgs(false, "", true, convert, preset));
            form.Show();
            form.tbPath.Text = output;
            Ui.Get<TextBox>(form, "tbLink").Text = VideoSite.Url(id);
            Ui.Raise(Ui.Get<Button>(form, "bConvert"), "OnClick", EventArgs.Empty);
            return form;
        }

        [Fact]
        public void DownloadsTheVideoUnderItsTitleIntoTheOutputFolder()
        {
            site = new VideoSite();
            string clip = site.AddClip("clip");
            File.WriteAllText(Path.Combine(site.Folder, "clip.title"), "A clip");
            FormDownload form = Convert("clip");

            var pnlMain = Ui.Get<Panel>(form, "pnlMain");
            Assert.False(pnlMain.Visible);
            ui.Pump(() => pnlMain.Visible);
            Assert.Equal(File.ReadAllBytes(clip), File.ReadAllBytes(Path.Combine(output, "A clip.flv")));
            Assert.Empty(ui.Messages);
        }

        [Fact]
        public void CancelStopsTheDownloadAndDeletesThePartialFile()
        {
            site = new VideoSite(20000);
            site.AddClip("clip");
            FormDownload form = Convert("clip");
            string partial = Path.Combine(output, "clip.flv");
            var bar = Ui.Get<PBar>(form, "prbDownload");
            ui.Pump(() => bar.Value > 0);

            Ui.Raise(Ui.Get<Button>(form, "cancel"), "OnClick", EventArgs.Empty);
            ui.Pump(() => Ui.Get<Panel>(form, "pnlMain").Visible && !File.Exists(partial), 10);
        }

        [Fact]
        public void AnAnswerThatIsNotVideoRaisesErrorOccured()
        {
            site = new VideoSite();
            var downloader = new Downloader();
            string error = null;
            downloader.ErrorOccured += (sender, e) => error = e.Message;
            downloader.Start((HttpWebRequest)WebRequest.Create(VideoSite.Url("clip")), Path.Combine(output, "page"));
            ui.Pump(() => error != null);
            Assert.Equal("Download Error", error);
        }
    }
}
