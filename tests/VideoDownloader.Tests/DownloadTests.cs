using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VideoDownloader.Tests
{
    /// <summary>
    /// Each test writes into its own GUID-named temp folder, removed with its contents in Dispose.
    /// </summary>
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
            if (site != null)
                site.Dispose();
            Directory.Delete(output, true);
        }

        private FormDownload Open(bool convert, int preset)
        {
            // Clearing firstRun keeps the form from showing the tutorial and disabling Convert.
            FormDownload.firstRun = false;
            FormDownload.openDir = true;
            // The form started next reads VideoSite.Stubs as the Windows folder.
            Environment.SetEnvironmentVariable("WINDIR", VideoSite.Stubs);
            var form = new FormDownload(new CmdArgs(false, "", true, convert, preset));
            form.Show();
            form.tbPath.Text = output;
            return form;
        }

        /// <summary>Types the video's URL in a new main window and presses Convert.</summary>
        private FormDownload Convert(string id, bool convert = false, int preset = 0)
        {
            FormDownload form = Open(convert, preset);
            Ui.Get<TextBox>(form, "tbLink").Text = VideoSite.Url(id);
            Ui.Raise(Ui.Get<Button>(form, "bConvert"), "OnClick", EventArgs.Empty);
            return form;
        }

        private static DataReceivedEventArgs Line(string data)
        {
            // DataReceivedEventArgs has no public constructor, so its non-public one is called
            // with the line.
            return (DataReceivedEventArgs)Activator.CreateInstance(typeof(DataReceivedEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { data }, null);
        }

        private static string TmpFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "converterTMP");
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
            // The main panel is hidden during the download and shown again once it ends.
            ui.Pump(() => pnlMain.Visible);
            // The file is named from the .title text plus ".flv", not from the clip id.
            Assert.Equal(File.ReadAllBytes(clip), File.ReadAllBytes(Path.Combine(output, "A clip.flv")));
            Assert.Empty(ui.Messages);
        }

        [Fact]
        public void CancelStopsTheDownloadAndDeletesThePartialFile()
        {
            // A slow site, so the cancel lands while bytes are still arriving.
            site = new VideoSite(20000);
            site.AddClip("clip");
            FormDownload form = Convert("clip");
            string partial = Path.Combine(output, "clip.flv");
            var bar = Ui.Get<PBar>(form, "prbDownload");
            // Waiting for progress makes the cancel hit a running transfer.
            ui.Pump(() => bar.Value > 0);

            Ui.Raise(Ui.Get<Button>(form, "cancel"), "OnClick", EventArgs.Empty);
            ui.Pump(() => Ui.Get<Panel>(form, "pnlMain").Visible && !File.Exists(partial), 10);
        }

        private static HttpWebRequest Request(string file)
        {
            return (HttpWebRequest)WebRequest.Create("http://www.youtube.com/videoplayback?file=" + file);
        }

        private DownloaderEventArgs Download(HttpWebRequest request, string path)
        {
            var downloader = new Downloader();
            DownloaderEventArgs done = null;
            downloader.Finished += (sender, e) => done = e;
            downloader.Start(request, path);
            ui.Pump(() => done != null);
            return done;
        }

        /// <summary>Starts a download from the slow site and runs until its first bytes are written.</summary>
        private Downloader StartSlowly(string path)
        {
            var downloader = new Downloader();
            DownloaderEventArgs last = null;
            downloader.UpdateProgress += (sender, e) => last = e;
            downloader.ErrorOccured += (sender, e) => ui.Messages.Add(e.Message);
            downloader.Start(Request("clip.flv"), path);
            // Returns only once a progress report says downloading, so callers act on an active
            // transfer.
            ui.Pump(() => last != null && last.State == Downloader.DownloaderState.downloading);
            return downloader;
        }

        [Fact]
        public void AnAnswerThatIsNotVideoRaisesErrorOccuredAndWritesNothing()
        {
            site = new VideoSite();
            var downloader = new Downloader();
            string error = null;
            bool finished = false;
            downloader.ErrorOccured += (sender, e) => error = e.Message;
            downloader.Finished += (sender, e) => finished = true;
            // The watch page is not a video answer: it must raise "Download Error", never
            // Finished, and leave no file.
            downloader.Start((HttpWebRequest)WebRequest.Create(VideoSite.Url("clip")), Path.Combine(output, "page"));
            // Waits for the worker to end too, so the file check does not race it.
            ui.Pump(() => error != null && !Ui.Get<BackgroundWorker>(downloader, "bgwr").IsBusy);
            Assert.Equal("Download Error", error);
            Assert.False(finished);
            Assert.False(File.Exists(Path.Combine(output, "page")));
        }

        [Fact]
        public void AnExistingFileIsContinuedOnlyByAPartialAnswer()
        {
            site = new VideoSite();
            byte[] clip = File.ReadAllBytes(site.AddClip("clip"));
            string path = Path.Combine(output, "clip.flv");
            File.WriteAllBytes(path, clip.Take(1000).ToArray());
            HttpWebRequest rest = Request("clip.flv");
            // Asks for the bytes after the first 1000; the partial answer is appended and
            // TotalBytes reports the full length.
            rest.AddRange(1000);
            Assert.Equal(clip.Length, Download(rest, path).TotalBytes);
            Assert.Equal(clip, File.ReadAllBytes(path));

            // Without a range the full answer overwrites the file; appending would leave 1000
            // extra bytes.
            Assert.Equal(clip.Length, Download(Request("clip.flv"), path).TotalBytes);
            Assert.Equal(clip, File.ReadAllBytes(path));
        }

        [Fact]
        public void AnAnswerWithNoLengthIsReadToItsEnd()
        {
            using (var held = new HeldServer())
            {
                var video = new byte[100000];
                new Random(1).NextBytes(video);
                string path = Path.Combine(output, "clip.flv");
                var downloader = new Downloader();
                bool finished = false;
                downloader.Finished += (sender, e) => finished = true;
                downloader.Start(Request("clip.flv"), path);
                // HTTP/1.0 with no Content-Length ends the body only when the connection closes,
                // so all 100000 bytes must be read.
                held.Answer("HTTP/1.0 200 OK\r\nContent-Type: video/x-flv", video);
                ui.Pump(() => finished);
                Assert.Equal(video, File.ReadAllBytes(path));
            }
        }

        [Fact]
        public void APauseDuringAReadEndsTheRunAsPaused()
        {
            site = new VideoSite(20000);
            site.AddClip("clip");
            Downloader downloader = StartSlowly(Path.Combine(output, "clip.flv"));
            DownloaderEventArgs last = null;
            downloader.UpdateProgress += (sender, e) => last = e;

            // Pausing mid-read must end the worker with a paused report and no error.
            downloader.PauseResume();
            ui.Pump(() => !Ui.Get<BackgroundWorker>(downloader, "bgwr").IsBusy);
            Assert.Equal(Downloader.DownloaderState.paused, last.State);
            Assert.True(downloader.IsPaused);
            Assert.Empty(ui.Messages);
        }

        [Fact]
        public void AStoppedDownloadEndsAndDeletesItsFileBeforeTheNextStarts()
        {
            site = new VideoSite(20000);
            byte[] clip = File.ReadAllBytes(site.AddClip("clip"));
            string first = Path.Combine(output, "first.flv"), second = Path.Combine(output, "second.flv");
            Downloader downloader = StartSlowly(first);
            bool finished = false;
            downloader.Finished += (sender, e) => finished = true;

            // Start follows Stop at once: the first file must be gone and the second complete,
            // with no errors.
            downloader.Stop();
            downloader.Start(Request("clip.flv"), second);
            ui.Pump(() => finished);
            Assert.Empty(ui.Messages);
            Assert.False(File.Exists(first));
            Assert.Equal(clip, File.ReadAllBytes(second));
        }

        [Fact]
        public void ConvertsTheDownloadedVideoToThePreset()
        {
            site = new VideoSite();
            site.AddClip("clip");
            FormDownload form = Convert("clip", true, 4);

            string result = Path.Combine(output, "clip.mp4");
            ui.Pump(() => Ui.Get<Panel>(form, "pnlMain").Visible && File.Exists(result), 120);
            var ffprobe = Process.Start(new ProcessStartInfo("ffprobe",
                "-v error -show_entries stream=codec_name,width,height,sample_rate -of csv=p=0 \"" + result + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Preset 4 must give H.264 at 480x320 and AAC at 48000 Hz.
            Assert.Equal("h264,480,320\naac,48000\n", ffprobe.StandardOutput.ReadToEnd());
            // TmpName may be null, so a name that is surely absent is checked instead.
            Assert.False(File.Exists(Path.Combine(TmpFolder(), form.TmpName ?? "none")));
        }

        [Fact]
        public void PresetsAreFoundByTheirNames()
        {
            site = new VideoSite();
            FormDownload form = Open(true, 0);
            var presets = Ui.Get<ListBox>(form, "lbFormat").Items;

            Assert.Equal(0, FormDownload.GetIndexOfExtension((string)presets[0]));
            Assert.Equal(1, FormDownload.GetIndexOfExtension((string)presets[1]));
            // The MP3 preset sits at index 12; an unknown name gives -1 and a null extension.
            Assert.Equal(12, FormDownload.GetIndexOfExtension("MPEG Layer-3 (MP3)"));
            Assert.Equal(-1, FormDownload.GetIndexOfExtension("Nokia 3310"));
            Assert.Equal(".mp4", form.GetExtension((string)presets[11]));
            Assert.Equal(".mp3", form.GetExtension("MPEG Layer-3 (MP3)"));
            Assert.Null(form.GetExtension("Nokia 3310"));
        }

        [Fact]
        public void ConverterOutputMovesTheBarAndAFailureKeepsTheSource()
        {
            site = new VideoSite();
            FormDownload form = Open(true, 4);
            // Duration 2.00 s and time=1.50 give 1.50 / 2.00 = 75%.
            form.sortOutputHandler(null, Line("  Duration: 00:00:02.00, start: 0.000000, bitrate: 299 kb/s"));
            form.sortOutputHandler(null, Line("frame=   20 fps=0.0 q=28.0 size=     100kB time=1.50 bitrate= 500.0kbits/s"));
            var bar = Ui.Get<PBar>(form, "prbDownload");
            ui.Pump(() => bar.Value == 75);
            Assert.Equal("75%", Ui.Get<Label>(form, "lDownConv").Text);

            string source = Path.Combine(output, "clip.flv");
            File.Copy(site.AddClip("clip"), source);
            form.fileName = "clip.flv";
            form.ConvertVideo(source, output, "clip", Ui.Get<TextBox>(form, "tbFormat").Text);
            // Conversion moves the source away, and a failure line must put it back, reset
            // MediaFileLength and leave no .mp4.
            Assert.False(File.Exists(source));
            form.sortOutputHandler(null, Line("Conversion failed!"));
            ui.Pump(() => form.MediaFileLength == 0 && File.Exists(source), 120);
            Assert.False(File.Exists(Path.Combine(output, "clip.mp4")));
        }

        [Fact]
        public void CancelEndsTheConverterAndRemovesItsFiles()
        {
            site = new VideoSite();
            site.AddClip("clip", 20);
            FormDownload form = Convert("clip", true, 0);
            ui.Pump(() => Ui.Get<Label>(form, "lConversion").Visible, 120);

            Ui.Raise(Ui.Get<Button>(form, "cancel"), "OnClick", EventArgs.Empty);
            string tmp = Path.Combine(TmpFolder(), form.TmpName);
            ui.Pump(() => Ui.Get<Panel>(form, "pnlMain").Visible && !File.Exists(tmp) && !File.Exists(tmp + "_.mp4"));
            // Rechecked after a pause so a converter still writing after cancel would be caught.
            Thread.Sleep(500);
            Assert.False(File.Exists(tmp + "_.mp4"));
            // Nothing may be left in the output folder after a cancelled conversion.
            Assert.Empty(Directory.GetFiles(output));
        }
    }
}
