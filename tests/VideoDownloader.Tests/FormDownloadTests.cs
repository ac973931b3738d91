using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VideoDownloader.Properties;
using Xunit;

namespace VideoDownloader.Tests
{
    public class FormDownloadTests : IDisposable
    {
        private readonly Ui ui = new Ui();

        public void Dispose()
        {
            ui.Dispose();
        }

        private static FormDownload Open(CmdArgs args, bool firstRun = false)
        {
            FormDownload.firstRun = firstRun;
            var form = new FormDownload(args);
            form.Show();
            return form;
        }

        private static FormDownload Open()
        {
            return Open(new CmdArgs(false, "", true, true, 0));
        }

        [Fact]
        public void FirstRunTakesTheDocumentsFolderAndShowsTheTutorial()
        {
            // The form must clear the stored firstRun flag and save it; Reload reads back the
            // stored value.
            Settings.Default.firstRun = true;
            FormDownload form = Open(new CmdArgs(false, "", true, true, 0), true);

            string documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Assert.Equal(documents, FormDownload.DownloadFolder);
            Assert.Equal(documents, form.tbPath.Text);
            Assert.True(form.FormT.Visible);
            // Convert stays disabled while the link box is empty.
            Assert.False(Ui.Get<Button>(form, "bConvert").Enabled);
            Settings.Default.Reload();
            Assert.False(Settings.Default.firstRun);
        }

        [Fact]
        public void PresetListOpensPicksOnDoubleClickAndHidesOnClickElsewhere()
        {
            FormDownload form = Open();
            var tbFormat = Ui.Get<TextBox>(form, "tbFormat");
            var lbFormat = Ui.Get<ListBox>(form, "lbFormat");

            Ui.Raise(tbFormat, "OnClick", EventArgs.Empty);
            Assert.True(lbFormat.Visible);
            lbFormat.SelectedIndex = 3;
            // A double click copies the selected preset into tbFormat and closes the list.
            Ui.Raise(lbFormat, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            Assert.Equal(lbFormat.Items[3], tbFormat.Text);
            Assert.False(lbFormat.Visible);

            Ui.Raise(Ui.Get<ZCtrls.BitmapButton>(form, "bFormat"), "OnClick", EventArgs.Empty);
            Assert.True(lbFormat.Visible);
            // Clicking another control closes the list and shows the conversion checkbox again.
            Ui.Raise(Ui.Get<TextBox>(form, "tbLink"), "OnClick", EventArgs.Empty);
            Assert.False(lbFormat.Visible);
            Assert.True(Ui.Get<CheckBox>(form, "cbConvert").Visible);
        }

        [Fact]
        public void UrlChecksKeepConvertDisabledAndRejectOtherSites()
        {
            FormDownload form = Open();
            var tbLink = Ui.Get<TextBox>(form, "tbLink");
            var bConvert = Ui.Get<Button>(form, "bConvert");

            // Any non-empty text enables Convert; other sites are rejected only on click, with a
            // message, and the main panel stays.
            tbLink.Text = "http://vimeo.com/1";
            Assert.True(bConvert.Enabled);
            Ui.Raise(bConvert, "OnClick", EventArgs.Empty);
            // The mobile host gets a message of its own.
            tbLink.Text = "http://m.youtube.com/watch?v=abc";
            Ui.Raise(bConvert, "OnClick", EventArgs.Empty);
            tbLink.Text = "";
            Assert.False(bConvert.Enabled);

            Assert.Equal(new[] { "Incorrect Url. Please write a correct Url like in example",
                "Incorrect Url. Mobile version of YouTube is not supported" }, ui.Messages);
            Assert.True(Ui.Get<Panel>(form, "pnlMain").Visible);
        }

        [Fact]
        public void SettingsAreSavedAndAnEditIsDiscardedByCancelAndClose()
        {
            FormDownload form = Open();
            string folder = Path.GetTempPath().TrimEnd('/');
            var chkDir = Ui.Get<CheckBox>(form, "chkDir");
            bool openDir = FormDownload.openDir;

            Ui.Raise(Ui.Get<Button>(form, "bSettings"), "OnClick", EventArgs.Empty);
            Assert.True(Ui.Get<Panel>(form, "pnlSettings").Visible);
            form.tbPath.Text = folder;
            chkDir.Checked = !openDir;
            Ui.Raise(Ui.Get<Button>(form, "bSaveSettings"), "OnClick", EventArgs.Empty);
            Settings.Default.Reload();
            Assert.Equal(folder, Settings.Default.dir);
            Assert.Equal(!openDir, Settings.Default.openDir);
            Assert.True(Ui.Get<Panel>(form, "pnlMain").Visible);

            // Cancel and Close both revert unsaved edits to the saved values and leave the stored
            // folder as it was.
            foreach (string close in new[] { "bCancelSettings", "bCloseSettings" })
            {
                form.tbPath.Text = "/elsewhere";
                chkDir.Checked = openDir;
                Ui.Raise(Ui.Get<Control>(form, close), "OnClick", EventArgs.Empty);
                Assert.Equal(folder, form.tbPath.Text);
                Assert.Equal(!openDir, chkDir.Checked);
            }
            Settings.Default.Reload();
            Assert.Equal(folder, Settings.Default.dir);
        }

        [Fact]
        public void HelpWalksTheFiveStepsAndSkipResetsIt()
        {
            FormDownload form = Open();
            Ui.Raise(Ui.Get<Button>(form, "bHelp"), "OnClick", EventArgs.Empty);
            FormTutor tutor = form.FormT;
            Assert.True(tutor.Visible);
            Assert.True(tutor.Step1Text.Visible);

            var right = Ui.Get<Button>(tutor, "btnRight");
            // FormTutor.Step is static; four clicks from step 1 reach step 5.
            for (int i = 0; i < 4; i++)
                Ui.Raise(right, "OnClick", EventArgs.Empty);
            Assert.Equal(5, FormTutor.Step);
            Assert.True(tutor.Step5Text.Visible);
            Ui.Raise(Ui.Get<Button>(tutor, "btnLeft"), "OnClick", EventArgs.Empty);
            Assert.Equal(4, FormTutor.Step);
            Assert.True(tutor.Step4Picture.Visible);
            Assert.False(tutor.Step5Picture.Visible);

            // Skip resets to step 1 and hides the tutor, so reopening shows only step 1.
            Ui.Raise(Ui.Get<Button>(tutor, "btnSkip"), "OnClick", EventArgs.Empty);
            Assert.Equal(1, FormTutor.Step);
            Assert.False(tutor.Visible);
            tutor.Show();
            Assert.True(tutor.Step1Picture.Visible);
            Assert.False(tutor.Step4Picture.Visible);
        }

        [Fact]
        public void DraggingTheBackgroundRaisesNoErrorAndCloseCloses()
        {
            FormDownload form = Open();
            var left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            // Any exception from these drag handlers fails the test.
            Ui.Raise(Ui.Get<Panel>(form, "pnlMain"), "OnMouseDown", left);
            Ui.Raise(Ui.Get<Label>(form, "lUrl"), "OnMouseDown", left);
            Ui.Raise(form.FormT, "OnMouseMove", left);

            Ui.Raise(Ui.Get<ZCtrls.BitmapButton>(form, "bClose"), "OnClick", EventArgs.Empty);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void CommandLineFillsTheUrlAndReportsBadArguments()
        {
            MethodInfo main = typeof(FormDownload).Assembly.GetType("VideoDownloader.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            FormDownload.firstRun = false;
            string url = null, preset = null;
            // Main blocks until its form closes, so the hook reads the boxes and closes it.
            ui.OnForm = form =>
            {
                if (form is FormDownload)
                {
                    url = Ui.Get<TextBox>(form, "tbLink").Text;
                    preset = Ui.Get<TextBox>(form, "tbFormat").Text;
                    form.Close();
                }
            };

            // "YTMP3:" supplies a watch URL id; an empty "convert:" number is reported as a wrong
            // format.
            main.Invoke(null, new object[] { new[] { "YTMP3:abc123", "convert:" } });
            Assert.Equal("http://www.youtube.com/watch?v=abc123", url);
            // An out-of-range preset number is reported, and the preset box shows MP3.
            main.Invoke(null, new object[] { new[] { "YTMP3:abc123", "convert:99" } });
            Assert.Equal("MPEG Layer-3 (MP3)", preset);

            Assert.Equal(new[] { "Wrong format of command line arguments.",
                "The number of type for converting is out of range." }, ui.Messages);
        }
    }
}
