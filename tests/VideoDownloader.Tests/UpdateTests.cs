/*
 * Drives FormDownload's library update against a VideoSite update folder holding the test's own
 * build of the parser assembly. Each test works in a new temporary program folder that is also the
 * current directory. Convert opens a form, points its static library paths into that folder, and
 * clicks the convert button through reflection. Dispose closes forms, stops the server, restores
 * the directory and deletes the folder.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace VideoDownloader.Tests
{
    /// <summary>
    /// The program's folder is a folder of the test's own, and the current directory, where the
    /// program keeps its version file, is that folder too.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private readonly Ui ui = new Ui();
        private readonly VideoSite site = new VideoSite();
        /// <summary>
        /// A new GUID name per test, deleted recursively in Dispose.
        /// </summary>
        private readonly string program = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "program-" + Guid.NewGuid())).FullName;
        /// <summary>
        /// Captured before the constructor changes it, so Dispose can restore it.
        /// </summary>
        private readonly string directory = Environment.CurrentDirectory;
        /// <summary>
        /// The assembly holding VideoParser; it is served as the newer library, and the first test
        /// compares bytes against it.
        /// </summary>
        private readonly string newer = typeof(VideoParser).Assembly.Location;

        public UpdateTests()
        {
            Environment.CurrentDirectory = program;
            File.Copy(newer, Path.Combine(site.Updates, "ParseVideoUrl.dll"));
        }

        public void Dispose()
        {
            ui.Dispose();
            site.Dispose();
            // The current directory is moved out of program before program is deleted, since
            // Windows will not delete a process's current directory.
            Environment.CurrentDirectory = directory;
            Directory.Delete(program, true);
        }

        private FormDownload Convert(string id)
        {
            // firstRun is set before the constructor; the library paths are set after Show and
            // before activation, so the handlers raised next use the test's folder.
            FormDownload.firstRun = false;
            var form = new FormDownload(new CmdArgs(false, "", true, false, 0));
            form.Show();
            FormDownload.LibraryPath = Path.Combine(program, "ParseVideoUrl.dll");
            FormDownload.oldLibraryPath = Path.Combine(program, "oldLibrary.dll");
            Ui.Raise(form, "OnActivatedDuringCreation", EventArgs.Empty);
            Ui.Get<TextBox>(form, "tbLink").Text = VideoSite.Url(id);
            // OnClick runs the Click handlers the form attached to bConvert, as a real click
            // would.
            Ui.Raise(Ui.Get<Button>(form, "bConvert"), "OnClick", EventArgs.Empty);
            return form;
        }

        [Fact]
        public void APageWithNoLinkIsAskedAgainThenTheNewerParserIsPutInPlace()
        {
            // A library that is not the parser, with local version 1.0 against 1.1 on the server;
            // the page "none" has no link.
            File.Copy(typeof(ZCtrls.BitmapButton).Assembly.Location, Path.Combine(program, "ParseVideoUrl.dll"));
            File.WriteAllText(Path.Combine(program, "version"), "1.0");
            File.WriteAllText(Path.Combine(site.Updates, "version"), "1.1");
            FormDownload form = Convert("none");
            Assert.Equal("1.0", FormDownload.AssemblyVersion);

            ui.Pump(() => Ui.Get<Panel>(form, "pnlMain").Visible);
            Assert.Equal("1.1", FormDownload.AssemblyVersion);
            Assert.Equal("1.1", File.ReadAllText(Path.Combine(program, "version")).Trim());
            Assert.Equal(File.ReadAllBytes(newer), File.ReadAllBytes(Path.Combine(program, "ParseVideoUrl.dll")));
            // After the update only the new library and the version file may remain;
            // oldLibrary.dll must be gone.
            Assert.Equal(new[] { "ParseVideoUrl.dll", "version" }, Array.ConvertAll(Directory.GetFiles(program), Path.GetFileName));
        }

        [Fact]
        public void AConnectionErrorIsSaidAndTheMainPanelComesBack()
        {
            // A port just released has nothing listening, so the form's requests are refused and
            // exactly one message box is expected.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", VideoSite.FreePort());
            FormDownload form = Convert("clip");
            ui.Pump(() => Ui.Get<Panel>(form, "pnlMain").Visible);
            Assert.Equal(new[] { "Connection error" }, ui.Messages);
        }

        [Fact]
        public void OnlyANewerServerVersionIsDownloaded()
        {
            FormDownload.LibraryPath = Path.Combine(program, "ParseVideoUrl.dll");
            // Against local 2.0 only 2.1 is newer; it comes last, so the two earlier rounds check
            // that no file was written.
            foreach (string version in new[] { "1.5", "2.0", "2.1" })
            {
                File.WriteAllText(Path.Combine(site.Updates, "version"), version);
                FormDownload.AssemblyVersion = "2.0";
                FormDownload.UpdateDLLFromServer();
                Assert.Equal(version == "2.1", File.Exists(FormDownload.LibraryPath));
            }
        }
    }
}
