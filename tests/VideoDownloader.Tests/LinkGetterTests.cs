/*
 * Tests the direct-link getter by pumping the Windows Forms message loop until its events arrive.
 * In the first two tests a HeldServer proxy holds each request until the test answers it, so a run
 * can be stopped mid-request or handed a crafted page. The third test uses a VideoSite serving
 * files from its folder. Each test gets a fresh Ui, disposed afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using Xunit;

namespace VideoDownloader.Tests
{
    public class LinkGetterTests : IDisposable
    {
        private readonly Ui ui = new Ui();

        public void Dispose()
        {
            ui.Dispose();
        }

        [Fact]
        public void AStoppedRunRaisesNoLinkAndLeavesTheNextRunActive()
        {
            using (var held = new HeldServer())
            {
                var getter = new VideoDirectLinkGetter();
                int links = 0;
                getter.LinkReceived += (sender, e) => links++;
                getter.BeginInspectURL(VideoSite.Url("a"), null, null);
                // Read before Stop and the second BeginInspectURL, so it keeps the first run's
                // worker and the test can wait for that run to end.
                var first = Ui.Get<BackgroundWorker>(getter, "Parser");
                // Waits until run "a" has reached the proxy, so Stop lands while its request is
                // still unanswered.
                ui.Pump(() => held.Waiting);
                getter.Stop();
                getter.BeginInspectURL(VideoSite.Url("b"), null, null);

                // HeldServer accepts the oldest connection first, so this page goes to the stopped
                // run "a".
                held.AnswerPage("http://www.youtube.com/videoplayback?file=a.flv");
                // Once the stopped worker has finished, no link may have come from it, and run "b"
                // must still be active.
                ui.Pump(() => !first.IsBusy);
                Assert.True(getter.IsActive);
                Assert.Equal(0, links);
                held.AnswerPage("http://www.youtube.com/videoplayback?file=b.flv");
                ui.Pump(() => links == 1);
            }
        }

        [Fact]
        public void ALinkThatCannotBeRequestedRaisesErrorOccured()
        {
            using (var held = new HeldServer())
            {
                var getter = new VideoDirectLinkGetter();
                VideoDirectLinkGetterEventArgs error = null;
                getter.ErrorOccured += (sender, e) => error = e;
                getter.BeginInspectURL(VideoSite.Url("a"), null, null);
                // "::" is not a valid absolute address; the test expects ErrorOccured with Status
                // 0.
                held.AnswerPage("::");
                ui.Pump(() => error != null);
                Assert.Equal(0, error.Status);
            }
        }

        [Fact]
        public void TheChosenQualityIsTakenOnlyForItsRun()
        {
            using (var site = new VideoSite())
            {
                File.WriteAllText(Path.Combine(site.Folder, "v.flv"), "small");
                File.WriteAllText(Path.Combine(site.Folder, "v.mp4"), "medium");
                var getter = new VideoDirectLinkGetter(VideoParser.VideoFormat.flv);
                string fileName = null;
                getter.LinkReceived += (sender, e) => fileName = e.FileName;

                getter.BeginInspectURL(VideoSite.Url("v"), null, null, VideoParser.VideoQuality.medium);
                // Also waits for IsActive to be false, so the first run has ended before fileName
                // is cleared and the next run starts.
                ui.Pump(() => fileName != null && !getter.IsActive);
                Assert.Equal("v.mp4", fileName);
                fileName = null;
                // Given no quality, this run is expected to fall back to the flv priority format,
                // so medium did not carry over.
                getter.BeginInspectURL(VideoSite.Url("v"), null, null);
                ui.Pump(() => fileName != null);
                Assert.Equal("v.flv", fileName);
            }
        }
    }
}
