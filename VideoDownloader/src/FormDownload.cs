/*
 * Takes a video page URL, gets a direct media link through VideoDirectLinkGetter, downloads it
 * with Downloader and, when conversion is checked, runs a helper executable on the file using the
 * argument row from CItems that matches the chosen label. On the first activation the parser
 * library is loaded from bytes into a separate AppDomain. If that load fails, or a link or
 * download fails twice in a row, a version line and a download URL are fetched from the update
 * server, and a newer library is swapped in and reloaded. Static state (app, LibraryPath,
 * AssemblyVersion) is shared by the load and update steps. Three stacked panels (main, settings,
 * progress) share the window, and the handlers choose which one is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using VideoDownloader.Properties;
using System.Web;

namespace VideoDownloader
{
    public class FormDownload : Form
    {
        /// <summary>
        /// Domain holding the loaded parser assembly. Each LoadAssembly call replaces it, and
        /// UnloadAndRenameDll unloads it from a helper domain.
        /// </summary>
        public static AppDomain app { get; set; }

        /// <summary>
        /// Relative name, so it resolves against the current working directory rather than the
        /// executable's folder. The same holds for the "version" file.
        /// </summary>
        public static string TmpDllName = "TmpDllName.dll";

        public static string LibraryPath { get; set; }

        /// <summary>
        /// Backup location for the current library while a downloaded one is moved into
        /// LibraryPath. It is deleted once the new library loads.
        /// </summary>
        public static string oldLibraryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\oldLibrary.dll";
        public static Assembly assembly { get; set; }
        /// <summary>
        /// Dotted version string read from the "version" file, or "1.0" when that file or the
        /// library cannot be read. UpdateDLLFromServer compares it part by part with the server's
        /// value.
        /// </summary>
        public static string AssemblyVersion { get; set; }
        public static string DownloadFolder { get; set; }
        private static string ServerUrl = "http://updates.example/updater/urlparser/info.php";
        public static string Login { get; set; }
        public static string Password { get; set; }
        /// <summary>
        /// Counts tries for the current URL across link-received and parsing-error events. Reaching
        /// 2 triggers a library update and a return to the main panel.
        /// </summary>
        private int attempt;
        private static int BufferLength = 2048;


        /// <summary>
        /// Both flags are read from saved settings when the type initializes. Only openDir is
        /// refreshed later, in bSaveSettings_Click.
        /// </summary>
        public static bool openDir = VideoDownloader.Properties.Settings.Default.openDir;
        public static bool firstRun = VideoDownloader.Properties.Settings.Default.firstRun;
        public VideoDirectLinkGetter yt;

        /// <summary>
        /// Messages keyed by conversion state. SetConversionStatus looks up the "Completed" and
        /// "ErrorCompleted" keys.
        /// </summary>
        private Dictionary<string, string> ConversionStatuses = new Dictionary<string, string>
        {
            {"File", "Press the \"Select File\" button and choose an .flv video file for conversion"},
            {"Format", "Choose a conversion format from format list and press the \"Convert\" button"},
            {"Progress", "The video conversion process is in progress"},
            {"Completed", "The video conversion process has been completed"},
            {"ErrorFormat", "Error! Choose a conversion format from format list and press the \"Convert\" button"},
            {"ErrorCompleted", "Error! Something went wrong. Try use different format or file"}
        };
        /// <summary>
        /// Replaced on each ConvertVideo call. cancel_Click kills it and whenExitProcess stops its
        /// error-stream reading.
        /// </summary>
        private Process ConversionProcess = new Process();
        public FormTutor FormT = new FormTutor();
        public static string defaultURL = "http://www.youtube.com/watch?v=";
        public static CmdArgs cArgs;
        public string fileName { get; set; }
        /// <summary>
        /// Set by cancel_Click before killing the converter, so whenExitProcess only resets the
        /// progress display and start ignores a link that arrives after cancelling.
        /// </summary>
        private bool ConversionStopped;

        /// <summary>
        /// Each row holds a display label, the converter options spliced into the command line, and
        /// the output extension. Rows are found by substring match on the label. The last row is
        /// not among the lbFormat items, so it is reached only through a command-line type or the
        /// out-of-range fallback.
        /// </summary>
        private static readonly string[,] CItems =
        {
            {"Apple iPhone 5 (best)  \r\n(1280*720, H.264, 3Mbit/s, AAC 160Kbit/s, 48 kHz)", "-f mp4 -vcodec libx264 -acodec libfaac -ar 48000 -s 1280x720 -vb 3000k -ab 160k", "mp4"},
            {"Apple iPhone 5 (best)  \r\n(960*640, H.264, 3Mbit/s, AAC 160Kbit/s, 48KHz)", "-f mp4 -vcodec libx264 -acodec libfaac -ar 48000 -s 960x640 -vb 3000k -ab 160k", "mp4"},
            {"Apple iPhone 4S HD Video (best)  \r\n(1280*720, H.264, 3Mbit/s, AAC 160Kbit/s, 48 kHz)", "-f mp4 -vcodec libx264 -acodec libfaac -ar 48000 -s 1280x720 -vb 3000k -ab 160k", "mp4"},
            {"Apple iPhone 4 (best)  \r\n(960*640, H.264, 2.5Mbit/s, AAC 160Kbit/s, 48KHz)", "-f mp4 -s 960x480 -vcodec libx264 -vb 2500k -acodec libfaac -ar 48000 -ab 160k", "mp4"},
            {"Apple iPhone 3G/3GS (best)  \r\n(480*320, H.264, 2.5Mbit/s, AAC 160Kbit/s, 48KHz)", "-f mp4 -vcodec libx264 -acodec libfaac -ar 48000 -s 480x320 -vb 2500k -ab 160k", "mp4"},
            {"Apple iPhone 4 for HD TV (best)  \r\n(1280*720, H.264, 2.5Mbit/s, 720p, AAC 160Kbit/s, 48KHz)", "-f mp4 -vcodec libx264 -acodec libfaac -ar 48000 -s 1280x720 -vb 2500k -ab 160k", "mp4"},
            {"Apple iPhone 4 (standard)  \r\n(960*640, H.264, 1.5Mbit/s, AAC 128Kbit/s, 48KHz)", "-f mp4 -vcodec libx264 -acodec libfaac -ar 48000 -s 960x480 -vb 1500k -ab 128k", "mp4"},
            {"Apple iPhone 3G/3GS (standard)  \r\n(480*320, H.264, 1.5Mbit/s, AAC 128Kbit/s, 48KHz)", "-f mp4 -vcodec libx264 -vb 1500k -acodec libfaac -ab 128k -ar 48000 -s 480x320", "mp4"},
            {"Apple iPhone 4, 3G/3GS for TV PAL (standard)  \r\n(576*520, H.264, 2.5Mbit/s, 576p, AAC 128Kbit/s, 48KHz)", "-f mp4 -vcodec libx264 -acodec libfaac -ar 48000 -s 576x520 -vb 2500k -ab 128k", "mp4"},
            {"Apple iPhone 4, 3G/3GS for TV NTSC (standard)  \r\n(486*440, H.264, 2.5Mbit/s, 480p, AAC 128Kbit/s, 48KHz)", "-f mp4 -vcodec libx264 -acodec libfaac -ar 48000 -s 486x440 -vb 2500k -ab 128k", "mp4"},
            {"Apple iPhone 4 (low)  \r\n(960*640, H.264, 0.75Mbit/s, AAC 128Kbit/s, 44.1KHz)", "-f mp4 -vcodec libx264 -acodec libfaac -s 960x640 -vb 750k -ab 128k", "mp4"},
            {"Apple iPhone 3G/3GS (low)  \r\n(480*320, H.264, 0.75Mbit/s, AAC 128Kbit/s, 44.1KHz)", "-f mp4 -vcodec libx264 -acodec libfaac -s 480x320 -vb 750k -ab 128k", "mp4"},
            {"MPEG Layer-3 (MP3)", "-vn -acodec libmp3lame", "mp3"}
        };

        /// <summary>
        /// Decides the download folder, applies command-line options and defers library loading
        /// until the window is first activated.
        /// </summary>
        public FormDownload(CmdArgs _cArgs)
        {
            
            InitializeComponent();
            cArgs = _cArgs;
            if (firstRun)
            {
                // On first run the folder defaults to the user's Personal folder. The tutor is
                // shown unless the app was started with an id, and the cleared flag is saved so
                // this branch runs once.
                DownloadFolder = VideoDownloader.Properties.Settings.Default.dir =
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (!cArgs._hasId)
                    FormT.Show(this);
                VideoDownloader.Properties.Settings.Default.firstRun = false;
                VideoDownloader.Properties.Settings.Default.Save();
            }
            else
                DownloadFolder = VideoDownloader.Properties.Settings.Default.dir;
            if (cArgs._hasId)
                tbLink.Text = defaultURL + cArgs._id;
            tbFormat.TabIndex = 0;
            cbConvert.Checked = cArgs._convert;
            if (cArgs._convert)
            {
                // With 13 rows, _type 12 selects the last row. A value of 13 or -1 also falls back
                // to the last row, but sets _done so the automatic start in
                // OnActivatedDuringCreation is skipped.
                if (cArgs._type >=0 && cArgs._type < CItems.GetLength(0))
                    tbFormat.Text = CItems[cArgs._type, 0];
                else
                {
                    tbFormat.Text = CItems[CItems.GetLength(0) - 1, 0];
                    cArgs._done = true;
                    MessageBox.Show("The number of type for converting is out of range.", "Wrong type");
                }
            }
            fileName = "";
            Login = "";
            Password = "";
            attempt = 0;
            // The parser library sits next to the executable. This must be set before the first
            // Activated event, which ends in LoadAssembly.
            LibraryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ParseVideoUrl.dll";
            tbPath.Text = DownloadFolder;
            chkDir.Checked = openDir;
            
            // Lets the borderless window be dragged from any child control, not only the form
            // surface.
            FormMover.AddEventToAllControls(this, FormDownload_MouseMove);
            Activated += MyForm_Activated;
            ActivatedDuringCreation += MyForm_ActivatedDuringCreation;
        }

        /// <summary>
        /// Unsubscribes itself first, so only the first activation loads the library and may
        /// auto-start. Returning to the window later does nothing here.
        /// </summary>
        void MyForm_Activated(object sender, EventArgs e)
        {
            Activated -= MyForm_Activated;
            OnActivatedDuringCreation(new EventArgs());
        }

        public event EventHandler ActivatedDuringCreation;
        /// <summary>
        /// Raises the event (which runs LoadDLL synchronously) before the automatic click, so the
        /// parser is loaded when the download starts.
        /// </summary>
        protected virtual void OnActivatedDuringCreation(EventArgs e)
        {
            if (ActivatedDuringCreation != null)
                ActivatedDuringCreation(this, e);
            // _done keeps a command-line id from starting more than once.
            if (cArgs._hasId && !cArgs._done)
            {
                cArgs._done = true;
                buttonConvert_Click(bConvert, new EventArgs());
            }
        }

        void MyForm_ActivatedDuringCreation(object sender, EventArgs e)
        {
            LoadDLL();
        }

        /// <summary>
        /// If loading the library throws, the version falls back to "1.0" and an update is tried,
        /// so any server version above 1.0 is downloaded. A load that works but has no readable
        /// version file also gets "1.0", with no update.
        /// </summary>
        private void LoadDLL()
        {
            try
            {
                LoadAssembly();
                try
                {
                    var sr = new StreamReader("version");
                    AssemblyVersion = sr.ReadToEnd();
                    sr.Close();
                }
                catch
                {
                    AssemblyVersion = "1.0";
                }
            }
            catch
            {
                AssemblyVersion = "1.0";
                UpdateDLLFromServer();
            }
        }
        /// <summary>
        /// Reads the whole library into memory and loads it from those bytes, so the FileStream is
        /// closed before the load.
        /// </summary>
        public static void LoadAssembly()
        {
            byte[] tmp;
            using (FileStream fs = File.OpenRead(LibraryPath))
            {
                tmp = new byte[fs.Length];
                fs.Read(tmp, 0, (int)fs.Length);
            }
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Creates a new domain on every call and overwrites app. The old domain is unloaded
            // only in UnloadAndRenameDll.
            app = AppDomain.CreateDomain("VideoParser", null, setup);
            assembly = app.Load(tmp);
        }

        /// <summary>
        /// Expects two response lines, the version and the library URL, both HTML-decoded. Any
        /// network, parse or index exception is swallowed and no update happens.
        /// </summary>
        public static void UpdateDLLFromServer()
        {
            try
            {
                var myReq = (HttpWebRequest) WebRequest.Create(ServerUrl);
                var httpresponse = (HttpWebResponse) myReq.GetResponse();
                string verId = null, urlForDownloadingDll = null;
                using (Stream stream = httpresponse.GetResponseStream())
                {
                    using (var sr = new StreamReader(stream))
                    {
                        verId = HttpUtility.HtmlDecode(sr.ReadLine());
                        urlForDownloadingDll = HttpUtility.HtmlDecode(sr.ReadLine());
                        sr.Close();
                    }
                }
                // Example: local "1.0" against server "1.2" ties at part 0, then 0 < 2 sets need.
                // If every part is equal, need stays false. The loop follows the local part count,
                // so a server value with fewer parts throws and ends in the empty catch.
                var main = AssemblyVersion.Split('.');
                var server = verId.Split('.');
                bool need = false;
                // The first part that differs decides, so 2.0 is not older than 1.5.
                for (int i = 0; i < main.Length; i++)
                    if (int.Parse(main[i]) != int.Parse(server[i]))
                    {
                        need = int.Parse(main[i]) < int.Parse(server[i]);
                        break;
                    }
                if (need) 
                    DownloadNewDLL(urlForDownloadingDll, verId);
            }
            catch
            {}
        }
        /// <summary>
        /// Streams the response into TmpDllName in BufferLength chunks, then swaps it in. A failed
        /// download skips the swap.
        /// </summary>
        public static void DownloadNewDLL(string url, string version)
        {
            try
            {
                var myReq = (HttpWebRequest)WebRequest.Create(url);
                var httpresponse = (HttpWebResponse)myReq.GetResponse();
                using (Stream stream = httpresponse.GetResponseStream())
                using (var fs = new FileStream(TmpDllName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read))
                {
                    byte [] file = new byte[BufferLength];
                    int rb=0;
                    while((rb = stream.Read(file, 0, file.Length)) > 0)
                        fs.Write(file, 0, rb);
                    fs.Close();
                }
                UnloadAndRenameDll(version);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs three stages, each with its own catch, so a failure in one does not stop the next.
        /// The stages unload the current parser domain, move files (current library to backup, temp
        /// file into LibraryPath), then reload and either commit or roll back.
        /// </summary>
        public static void UnloadAndRenameDll(string version)
        {
            try
            {
                AppDomainSetup setup = new AppDomainSetup();
                setup.ApplicationBase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The helper domain receives the current parser domain through SetData and unloads
                // it in LoaderCallback. The helper is then unloaded itself.
                var pApp = AppDomain.CreateDomain("YaCsi", null, setup);
                pApp.SetData("app", app);
                pApp.DoCallBack(LoaderCallback);
                AppDomain.Unload(pApp);
            }
            catch
            {
            }
            try
            {
                if (File.Exists(LibraryPath))
                    File.Move(LibraryPath, oldLibraryPath);
                if (File.Exists(TmpDllName))
                {
                    File.Copy(TmpDllName, LibraryPath);
                    File.Delete(TmpDllName);
                }
            }
            catch
            {
            }
            try
            {
                LoadAssembly();
                // The version is only recorded after LoadAssembly succeeds, so a broken download
                // keeps the previous version number.
                AssemblyVersion = version;
                try
                {
                    var myFile = new StreamWriter("version", false);
                    myFile.WriteLine(AssemblyVersion);
                    myFile.Close();
                }
                catch
                {}
               if (File.Exists(oldLibraryPath))
                    File.Delete(oldLibraryPath);
            }
            catch
            {
                // Rollback: the library that failed to load goes back to the temp name, and the
                // backup is restored and reloaded.
                if (File.Exists(LibraryPath))
                    File.Move(LibraryPath, TmpDllName);
                if (File.Exists(oldLibraryPath))
                {
                    File.Move(oldLibraryPath, LibraryPath);
                    LoadAssembly();
                }
            }
        }

        // Runs in the new domain, where the static app is not set: the old domain comes through SetData.
        private static void LoaderCallback()
        {
            AppDomain.Unload((AppDomain)AppDomain.CurrentDomain.GetData("app"));
        }
        
        /// <summary>
        /// Handler for LinkReceived. It starts a fresh download of the resolved link into the
        /// output folder under the name from the event.
        /// </summary>
        public void start(object sender, VideoDirectLinkGetterEventArgs e)
        {
            // After a cancel, the progress panel is hidden and the stop flag is set, so a link
            // that arrives late is dropped.
            if (!pnlProgress.Visible && ConversionStopped)
                return;
            d = new Downloader(prbDownload, lDownConv);
            // Incremented per received link. The first download error retries through
            // DownloadAndConvert, and the second (attempt 2) triggers the update.
            attempt++;
            fileName = e.FileName;
            lDownload.Visible = true;
            lConversion.Visible = false;
            cancel.Visible = true;

            d.Start(e.DownloadRequest, tbPath.Text + "\\" + fileName);
            d.Finished += d_Finished;
            d.ErrorOccured += d_ErrorOccured;
        }

        /// <summary>
        /// When attempt has reached 2, the counter is reset, an update is tried and the main panel
        /// returns. Otherwise the whole link lookup is repeated.
        /// </summary>
        void d_ErrorOccured(object sender, DownloaderEventArgs e)
        {
            if (attempt > 1)
            {
                attempt = 0;
                UpdateDLLFromServer();
                pnlProgress.Visible = false;
                pnlMain.Visible = true;
                return;
            }
                DownloadAndConvert();
        }
        /// <summary>
        /// An mp4 source gets "_" added so the converted output does not collide with it. For
        /// example, "clip.mp4" becomes "clip_" plus ".mp4", while "clip.flv" converted to mp3
        /// becomes "clip.mp3".
        /// </summary>
        void d_Finished(object sender, DownloaderEventArgs e)
        {
            string name = null;
            if (Path.GetExtension(fileName) == ".mp4")
                name = Path.GetFileNameWithoutExtension(fileName) + "_";
            else name = Path.GetFileNameWithoutExtension(fileName);
            if (cbConvert.Checked)
                ConvertVideo(tbPath.Text + "\\" + fileName, tbPath.Text, name, tbFormat.Text);
            else
            {
                // Download-only path: reset progress, optionally open the output folder in
                // Explorer, and return to the main panel.
                prbDownload.Value = 0;
                lDownConv.Text = "";
                lConversion.Visible = false;
                if (openDir)
                {
                    string winDir = Environment.GetEnvironmentVariable("WINDIR");
                    var prc = new Process { StartInfo = { FileName = winDir + "\\explorer.exe", Arguments = DownloadFolder } };
                    prc.Start();
                }
                pnlMain.Visible = true;
                pnlProgress.Visible = false;
                bConvert.Enabled = true;
            }
        }

        /// <summary>
        /// Closes the format list, then enables Convert only for non-empty text.
        /// </summary>
        public void tbLink_TextChanged(object sender, EventArgs e)
        {
            pnlMain_MouseDown(sender, e);
            if (tbLink.Text != "" && tbLink.Text != null)
                bConvert.Enabled = true;
            else
                bConvert.Enabled = false;
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            pnlMain_MouseDown(sender, e);
            DownloadAndConvert();
        }

        /// <summary>
        /// Checks the host by substring before showing the progress panel and starting an
        /// asynchronous lookup. start or parsingError continues the flow.
        /// </summary>
        private void DownloadAndConvert()
        {
            string url = tbLink.Text;
            bool supportedSite = false;

            if (url.Contains("youtube.com") || url.Contains("youtu.be"))
                supportedSite = true;

            if (supportedSite == false)
            {
                MessageBox.Show("Incorrect Url. Please write a correct Url like in example");
                return;
            }
            // Checked after the general test because "m.youtube.com" also contains "youtube.com".
            if(url.Contains("m.youtube.com"))
            {
                MessageBox.Show("Incorrect Url. Mobile version of YouTube is not supported");
                return;
            }

            pnlMain.Visible = false;
            pnlProgress.Visible = true;
            cancel.Visible = false;

            // A new getter is created for every try, with handlers attached to that instance only.
            yt = new VideoDirectLinkGetter(new ProgressBar());
            yt.LinkReceived += start;
            yt.ErrorOccured += parsingError;

            // Credentials are passed only when both are non-empty. The constructor sets both to
            // empty.
            if (Login != "" && Password != "")
                yt.BeginInspectURL(url, Login, Password); //asynchronous execution
            else
                yt.BeginInspectURL(url, null, null);
        }

        public string ErrorLine { get; set; }
        public int MediaFileLength { get; set; }
        public string TmpName { get; set; }
        /// <summary>
        /// Moves the source into an AppData temp folder under a GUID name, copies the helper
        /// executable there and runs it hidden with stderr redirected. For GUID "abc" and ".mp4",
        /// it reads tmp\abc and writes tmp\abc_.mp4. whenExitProcess later moves the result into
        /// the output folder.
        /// </summary>
        public void ConvertVideo(string source, string destination, string fileName, string convertTo)
        {
            // Both lookups use the full label from tbFormat. If no row matches, index is -1 and
            // the method returns before any file is touched.
            int index = GetIndexOfExtension(convertTo);
            format = GetExtension(convertTo);
            ErrorLine = null;
            TmpName = null;
            convertedName = fileName;

            if (index < 0)
                return;
            try
            {
                TmpName = Guid.NewGuid().ToString();
                string tmpFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\converterTMP";
                var arguments = "-i \"" + tmpFolder + '\\' + TmpName + "\" -sameq " + CItems[index, 1] + " -copyright \"Video Downloader\" -y \"" + tmpFolder + '\\' + TmpName + "_" + format + "\"";
                var start = new ProcessStartInfo();
                if (!Directory.Exists(tmpFolder))
                    Directory.CreateDirectory(tmpFolder);
                start.FileName = tmpFolder + "\\Downloader_Utils.exe";
                File.Copy(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Downloader_Utils.exe", start.FileName, true);
                start.WindowStyle = ProcessWindowStyle.Hidden;
                start.CreateNoWindow = true;
                start.Arguments = arguments;
                start.UseShellExecute = false;
                start.RedirectStandardError = true;

                //FFMPEG
                ConversionProcess = new Process();
                ConversionProcess.StartInfo = start;
                
                ConversionProcess.OutputDataReceived += standardOutputHandler;
                ConversionProcess.ErrorDataReceived += sortOutputHandler;
                ConversionProcess.Exited += whenExitProcess;
                ConversionProcess.EnableRaisingEvents = true;
                if (File.Exists(source))
                {
                    try
                    {
                        // The move comes before Start so the converter reads the temp copy. If the
                        // start fails, the file is moved back to its source path.
                        File.Move(source, tmpFolder + '\\' + TmpName);
                        ConversionProcess.Start();
                        ConversionProcess.BeginErrorReadLine();
                        // Returning here leaves the rest of the flow to the Exited and
                        // ErrorDataReceived handlers.
                        return;
                    }
                    catch (Exception ex)
                    {
                        try 
                        {
                            File.Move(tmpFolder + '\\' + TmpName, source);
                        }
                        catch (Exception)
                        {}
                        MessageBox.Show(ex.Message, "Conversion failed: result file not found");
                        return;
                    }
                }
                MessageBox.Show(string.Format("File {0} not found! Operation interrupted.", source), "Conversion Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Failed to start convertion: utils not found");
            }
        }

        private string format;
        private string convertedName;
        private Downloader d;

        /// <summary>
        /// Converter stderr arrives on a worker thread, so each line is posted to the UI thread.
        /// Lines are used to detect errors, read the total duration once, then update the
        /// percentage.
        /// </summary>
        public void sortOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                if (!string.IsNullOrEmpty(outLine.Data))
                {
                    if (outLine.Data.Contains("failed") || outLine.Data.Contains("lame: output buffer too small") || outLine.Data.Contains("no such file or directory") || outLine.Data.Contains("Unable to find a suitable output format for 'pipe:'")) 
                    {
                        // A matching line sets ErrorLine unless one containing "lame: output
                        // buffer too small" is already stored. In that case the next matching line
                        // clears it instead.
                        if (ErrorLine == null || !ErrorLine.Contains("lame: output buffer too small"))
                            ErrorLine = outLine.Data;
                        else
                            ErrorLine = null;
                    }
                    // Zero means the duration has not been read yet. whenExitProcess resets it so
                    // the next conversion reads it again.
                    if (MediaFileLength == 0)
                    {
                        if (outLine.Data.Contains("Duration:"))
                        {
                            int durationStartIndex = outLine.Data.LastIndexOf("Duration:");
                            // Takes the 11 characters after "Duration: ". For "00:02:23.47",
                            // splitting on non-digits gives 00, 02, 23 and 47, so (0*3600 + 2*60 +
                            // 23)*100 + 47 = 14347 hundredths of a second.
                            var durationMMSS = System.Text.RegularExpressions.Regex.Split(outLine.Data.Substring(durationStartIndex + "Duration:".Length + 1, "00:02:23.47".Length), "\\D");
                            if (durationMMSS.Length == 4)
                                MediaFileLength = (int.Parse(durationMMSS[0]) * 3600 + int.Parse(durationMMSS[1]) * 60 +
                                                   int.Parse(durationMMSS[2])) * 100 + int.Parse(durationMMSS[3]);
                            else
                                MediaFileLength = int.Parse(durationMMSS[0]) * 3600;
                        }
                    }
                    else
                    {
                        if (outLine.Data.Contains("time="))
                        {
                            // For "time=71.73 bitrate=", the parts 71 and 73 give 7173 hundredths.
                            // Against a 14347 total, 7173*100/14347 rounds to 50%.
                            var outputMMSS = System.Text.RegularExpressions.Regex.Split(outLine.Data, "time=");
                            var outputMMSS2 = System.Text.RegularExpressions.Regex.Split(outputMMSS[1], " bitrate=");
                            var mmss = outputMMSS2[0].Split('.');
                            double outputTime = double.Parse(mmss[0]) * 100 + double.Parse(mmss[1]);
                            var value = (int) Math.Round(outputTime*100/MediaFileLength);
                            prbDownload.Value = value;
                            lDownConv.Text = value + "%";
                            lDownload.Visible = false;
                            lConversion.Visible = true;
                        }
                    }
                }
            }
            ));
        }

        public void standardOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
            }
            ));
        }

        /// <summary>
        /// Exited fires off the UI thread, so the finish work is posted back. The cancelled case
        /// only resets the display, because cancel_Click has already restored the panels and
        /// removed the temp files.
        /// </summary>
        public void whenExitProcess(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                if (ConversionStopped)
                {
                    prbDownload.Value = 0;
                    lDownConv.Text = "";
                    ConversionStopped = false;
                }
                else
                {
                prbDownload.Value = 0;
                lDownConv.Text = "";
                lConversion.Visible = false;
                pnlMain.Visible = true;
                pnlProgress.Visible = false;
                bConvert.Enabled = true;
                var tmpFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\converterTMP";
                // The extension is taken again from the current tbFormat text, not from the format
                // field set in ConvertVideo.
                string extension = GetExtension(tbFormat.Text);
                // Success: any existing file with the final name is deleted, the temp output is
                // moved into place and the temp input is removed.
                if (ErrorLine == null)
                {
                    SetConversionStatus("Completed");
                    try
                    {
                        if (File.Exists(tmpFolder + "\\" + TmpName + "_" + extension))
                        {
                            if (File.Exists(tbPath.Text + "\\" + convertedName + extension))
                                File.Delete(tbPath.Text + "\\" + convertedName + extension);
                            var sourceFilename = tmpFolder + "\\" + TmpName + "_" + extension;
                            File.Move(sourceFilename, tbPath.Text + "\\" + convertedName + extension);
                        }
                        if (File.Exists(tmpFolder + "\\" + TmpName))
                            File.Delete(tmpFolder + "\\" + TmpName);
                        TmpName = null;
                    }
                    catch (Exception ex)
                    {
                        ErrorLine = ex.Message;
                        MessageBox.Show(ex.Message);
                        TmpName = null;
                    }
                }
                else
                {
                    // Failure: the downloaded file is moved back to its original name in the
                    // output folder, but only if that name is free.
                    SetConversionStatus("ErrorCompleted");
                    try
                    {
                        if (File.Exists(tmpFolder + "\\" + TmpName) && !File.Exists(tbPath.Text + "\\" + fileName))
                            File.Move(tmpFolder + "\\" + TmpName, tbPath.Text + "\\" + fileName);
                    }
                    catch (Exception ex)
                    {
                        ErrorLine = ex.Message;
                        MessageBox.Show(ex.Message);
                        TmpName = null;
                    }
                }
                if (openDir)
                {
                    string winDir = Environment.GetEnvironmentVariable("WINDIR");
                    var prc = new Process { StartInfo = { FileName = winDir + "\\explorer.exe", Arguments = DownloadFolder } };
                    prc.Start();
                }
                MediaFileLength = 0;
                ConversionProcess.CancelErrorRead();
                }
            }
            ));
        }

        /// <summary>
        /// Looks up the message for Key. An unknown key leaves Status null.
        /// </summary>
        private void SetConversionStatus(string Key)
        {
            string Status;
            ConversionStatuses.TryGetValue(Key, out Status);
        }

        /// <summary>
        /// Drops the first character, then returns the first row whose label contains the rest, or
        /// -1. CItems.Length / 3 is the row count, 13. An empty string makes Remove throw.
        /// </summary>
        public static int GetIndexOfExtension(string ext)
        {
            ext = ext.Remove(0, 1);
            for (int i = 0; i < CItems.Length / 3; i++)
            {
                if (CItems[i, 0].Contains(ext))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns "." plus the third column of the first row whose label contains type, or null.
        /// For example, the MP3 label gives ".mp3".
        /// </summary>
        public string GetExtension(string type)
        {
            for (int i = 0; i < CItems.Length / 3; i++)
            {
                if (CItems[i, 0].Contains(type))
                    return "." + CItems[i, 2];
            }
            return null;
        }

        private void bMinimize_Click(object sender, EventArgs e)
        {
            pnlMain_MouseDown(sender, e);
            WindowState = FormWindowState.Minimized;
        }
        
        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        private void bSettings_Click(object sender, EventArgs e)
        {
            pnlMain_MouseDown(sender, e);
            pnlMain.Visible = false;
            pnlSettings.Visible = true;
        }

        /// <summary>
        /// Reloads the saved folder and flag into the controls, so unsaved edits are dropped.
        /// Cancel and Save also close the panel through this method.
        /// </summary>
        private void bCloseSettings_Click(object sender, EventArgs e)
        {
            tbPath.Text = DownloadFolder;
            chkDir.Checked = openDir;
            pnlSettings.Visible = false;
            pnlMain.Visible = true;
        }

        /// <summary>
        /// tbPath is read-only, so this dialog is the only way to change it. start uses its text as
        /// the download target.
        /// </summary>
        public void click_Path(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = DownloadFolder;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                tbPath.Text = folderBrowserDialog.SelectedPath;

        }        

        /// <summary>
        /// Updates the static fields and saved settings together, so DownloadFolder and openDir
        /// match what is persisted.
        /// </summary>
        public void bSaveSettings_Click(object sender, EventArgs e)
        {            
            DownloadFolder = VideoDownloader.Properties.Settings.Default.dir = tbPath.Text;
            openDir = VideoDownloader.Properties.Settings.Default.openDir = chkDir.Checked;
            VideoDownloader.Properties.Settings.Default.Save();
            bCloseSettings_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            bCloseSettings_Click(sender, e);
        }

        /// <summary>
        /// The list and the convert checkbox share space, so showing one hides the other.
        /// </summary>
        private void bFormat_Click(object sender, EventArgs e)
        {
            lbFormat.Visible = !lbFormat.Visible;
            cbConvert.Visible = !cbConvert.Visible;
        }

        /// <summary>
        /// Owner drawing is needed because the labels contain line breaks that a standard list row
        /// would not show.
        /// </summary>
        private void listBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            using (var brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString((string)lbFormat.Items[e.Index], e.Font, brush, e.Bounds);
        }

        /// <summary>
        /// Allows 13 pixels per text line. A label with one "\r\n" has 2 lines, so its item height
        /// is 26.
        /// </summary>
        private void listBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 13 * GetLinesNumber((string)lbFormat.Items[e.Index]); 
        }

        /// <summary>
        /// Counts "\r\n" pairs plus one, moving past each pair by 2 so the search continues after
        /// it.
        /// </summary>
        private int GetLinesNumber(string text)
        {
            int lines = 1;
            int strIndex = 0;

            while ((strIndex = text.IndexOf("\r\n", strIndex)) != -1)
            {
                lines++;
                strIndex += 2;
            }

            return lines;

        }

        /// <summary>
        /// Wired to double-click. Copying the label into tbFormat decides the row used by
        /// GetIndexOfExtension and GetExtension.
        /// </summary>
        public void lbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbFormat.Text = lbFormat.SelectedItem.ToString();
            lbFormat.Visible = false;
            cbConvert.Visible = true;
            pnlMain_MouseDown(sender, e);
        }

        /// <summary>
        /// Reopens the tutor at step 1, hiding the controls of steps 2 to 5.
        /// </summary>
        private void bHelp_Click(object sender, EventArgs e)
        {
            pnlMain_MouseDown(sender, e);
            if (!FormT.Visible)
            {
                FormT.Step5Picture.Visible = false;
                FormT.Step5Text.Visible = false;
                FormT.Step5Title.Visible = false;
                FormT.Step4Picture.Visible = false;
                FormT.Step4Text.Visible = false;
                FormT.Step4Title.Visible = false;
                FormT.Step3Picture.Visible = false;
                FormT.Step3Text.Visible = false;
                FormT.Step3Title.Visible = false;
                FormT.Step2Picture.Visible = false;
                FormT.Step2Text.Visible = false;
                FormT.Step2Title.Visible = false;
                FormT.Step1Picture.Visible = true;
                FormT.Step1Text.Visible = true;
                FormT.Step1Title.Visible = true;
                FormTutor.Step = 1;
                FormT.Show(this);
            }
        }
        /// <summary>
        /// Drags are ignored when they start on mp3aviLink, so clicking the link does not move the
        /// window.
        /// </summary>
        private void FormDownload_MouseMove(object sender, MouseEventArgs e)
        {
            //前提 : e.Button == MouseButtons.Left
            if (e.Button == MouseButtons.Left && sender != mp3aviLink)
                FormMover.Move(this);
        }
        
        /// <summary>
        /// ConnectionError and unknown statuses return to the main panel. NoLink retries once, then
        /// on the second failure (attempt 2) tries a library update.
        /// </summary>
        public void parsingError(object sender, VideoDirectLinkGetterEventArgs e)
        {
            if (e.Status == (int)VideoParser.Status.ConnectionError)
            {
                MessageBox.Show("Connection error");
                pnlProgress.Visible = false;
                pnlMain.Visible = true;
            }
            else if (e.Status == (int)VideoParser.Status.NoLink)
            {
                attempt++;
                if (attempt > 1)
                {
                    attempt = 0;
                    UpdateDLLFromServer();
                    pnlProgress.Visible = false;
                    pnlMain.Visible = true;
                    return;
                }
                DownloadAndConvert();
            }
            else
            {
                pnlProgress.Visible = false;
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Closes the open format list and brings the checkbox back. Many handlers call it so a
        /// click elsewhere dismisses the list.
        /// </summary>
        public void pnlMain_MouseDown(object sender, EventArgs e)
        {
            if (lbFormat.Visible)
            {
                lbFormat.Visible = false;
                cbConvert.Visible = true;
            }
        }

        // because border style of borderless don't have close, minimize and maximize boxes
        protected override CreateParams CreateParams
        {
            // WS_MINIMIZEBOX lets the taskbar minimize the window. CS_DBLCLKS makes the window
            // class receive double-click messages.
            get
            {
                const int WS_MINIMIZEBOX = 0x20000;
                const int CS_DBLCLKS = 0x8;

                CreateParams cp = base.CreateParams;
                cp.Style = cp.Style | WS_MINIMIZEBOX;
                cp.ClassStyle = cp.ClassStyle | CS_DBLCLKS;

                return cp;
            }
        }

        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The visible stage label decides what to stop: the converter process or the Downloader.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                    if (lConversion.Visible)
                    {
                        lConversion.Visible = false;
                        // The flag is set before Kill so whenExitProcess takes the cancelled
                        // branch. WaitForExit lets the process end before its temp input and
                        // output are deleted.
                        ConversionStopped = true;
                        ConversionProcess.Kill();
                        ConversionProcess.WaitForExit();
                        string tmpFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\converterTMP";
                        File.Delete(tmpFolder + "\\" + TmpName);
                        File.Delete(tmpFolder + "\\" + TmpName + "_" + format);
                    }
                    if (lDownload.Visible)
                    {
                        d.Stop();
                    }
                    pnlMain.Visible = true;
                    pnlProgress.Visible = false;
                }
            ));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private System.ComponentModel.IContainer components = null;
        private TextBox tbLink;
        private PBar prbDownload;
        private FolderBrowserDialog folderBrowserDialog;
        private Button bConvert;
        private ZCtrls.BitmapButton bMinimize;
        private ZCtrls.BitmapButton bClose;
        private Button bSettings;
        private Button bHelp;
        private Panel pnlSettings;
        public TextBox tbPath;
        private ZCtrls.BitmapButton bCloseSettings;
        private Panel pnlMain;
        private Button bSaveSettings;
        private Button bCancelSettings;
        private Panel pnlProgress;
        private Label lDownConv;
        private TextBox tbFormat;
        private ZCtrls.BitmapButton bFormat;
        private ListBox lbFormat;
        private CheckBox cbConvert;
        private Label folderLbl;
        private Label settingsLbl;
        private Label lConvert;
        private Label lExample;
        private Label lUrl;
        private Label lDownload;
        private Label lConversion;
        private Button cancel;
        private CheckBox chkDir;
        private LinkLabel mp3aviLink;

        /// <summary>
        /// The three panels share position (0,0) and size 605x297 and are stacked, so only
        /// visibility decides which one shows. The lbFormat items repeat the first 12 labels of
        /// CItems.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDownload));
            this.tbLink = new System.Windows.Forms.TextBox();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.bConvert = new System.Windows.Forms.Button();
            this.bHelp = new System.Windows.Forms.Button();
            this.bSettings = new System.Windows.Forms.Button();
            this.bMinimize = new ZCtrls.BitmapButton();
            this.bClose = new ZCtrls.BitmapButton();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.chkDir = new System.Windows.Forms.CheckBox();
            this.bCancelSettings = new System.Windows.Forms.Button();
            this.bSaveSettings = new System.Windows.Forms.Button();
            this.folderLbl = new System.Windows.Forms.Label();
            this.settingsLbl = new System.Windows.Forms.Label();
            this.bCloseSettings = new ZCtrls.BitmapButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tbFormat = new System.Windows.Forms.TextBox();
            this.cancel = new System.Windows.Forms.Button();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.bFormat = new ZCtrls.BitmapButton();
            this.lExample = new System.Windows.Forms.Label();
            this.lConvert = new System.Windows.Forms.Label();
            this.lDownConv = new System.Windows.Forms.Label();
            this.lUrl = new System.Windows.Forms.Label();
            this.cbConvert = new System.Windows.Forms.CheckBox();
            this.lbFormat = new System.Windows.Forms.ListBox();
            this.lConversion = new System.Windows.Forms.Label();
            this.lDownload = new System.Windows.Forms.Label();
            this.prbDownload = new PBar();
            this.pnlSettings.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbLink
            // 
            this.tbLink.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbLink.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbLink.ForeColor = System.Drawing.SystemColors.GrayText;
            this.tbLink.Location = new System.Drawing.Point(60, 117);
            this.tbLink.Name = "tbLink";
            this.tbLink.Size = new System.Drawing.Size(488, 20);
            this.tbLink.TabIndex = 0;
            this.tbLink.Click += new System.EventHandler(this.pnlMain_MouseDown);
            this.tbLink.TextChanged += new System.EventHandler(this.tbLink_TextChanged);
            // 
            // tbPath
            // 
            this.tbPath.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbPath.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.tbPath.Location = new System.Drawing.Point(56, 131);
            this.tbPath.Name = "tbPath";
            this.tbPath.ReadOnly = true;
            this.tbPath.Size = new System.Drawing.Size(492, 22);
            this.tbPath.TabIndex = 0;
            this.tbPath.Click += new System.EventHandler(this.click_Path);
            // 
            // bConvert
            // 
            this.bConvert.Enabled = false;
            this.bConvert.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.bConvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bConvert.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.bConvert.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.bConvert.Location = new System.Drawing.Point(387, 194);
            this.bConvert.Name = "bConvert";
            this.bConvert.Size = new System.Drawing.Size(170, 64);
            this.bConvert.TabIndex = 28;
            this.bConvert.Text = "Convert";
            this.bConvert.UseVisualStyleBackColor = true;
            this.bConvert.EnabledChanged += new System.EventHandler(this.bConvert_EnabledChanged);
            this.bConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            this.bConvert.MouseEnter += new System.EventHandler(this.bConvert_MouseEnter);
            this.bConvert.MouseLeave += new System.EventHandler(this.bConvert_MouseLeave);
            // 
            // bHelp
            // 
            this.bHelp.BackColor = System.Drawing.Color.Transparent;
            this.bHelp.FlatAppearance.BorderSize = 0;
            this.bHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bHelp.Font = new System.Drawing.Font("Arial", 11.25F);
            this.bHelp.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.bHelp.Location = new System.Drawing.Point(514, 49);
            this.bHelp.Name = "bHelp";
            this.bHelp.Size = new System.Drawing.Size(47, 34);
            this.bHelp.TabIndex = 27;
            this.bHelp.Text = "Help";
            this.bHelp.UseVisualStyleBackColor = true;
            this.bHelp.Click += new System.EventHandler(this.bHelp_Click);
            this.bHelp.MouseEnter += new System.EventHandler(this.bHelp_MouseEnter);
            this.bHelp.MouseLeave += new System.EventHandler(this.bHelp_MouseLeave);
            // 
            // bSettings
            // 
            this.bSettings.BackColor = System.Drawing.Color.Transparent;
            this.bSettings.FlatAppearance.BorderSize = 0;
            this.bSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSettings.Font = new System.Drawing.Font("Arial", 11.25F);
            this.bSettings.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.bSettings.Location = new System.Drawing.Point(447, 48);
            this.bSettings.Name = "bSettings";
            this.bSettings.Size = new System.Drawing.Size(69, 36);
            this.bSettings.TabIndex = 26;
            this.bSettings.Text = "Settings";
            this.bSettings.UseVisualStyleBackColor = true;
            this.bSettings.Click += new System.EventHandler(this.bSettings_Click);
            this.bSettings.MouseEnter += new System.EventHandler(this.bSettings_MouseEnter);
            this.bSettings.MouseLeave += new System.EventHandler(this.bSettings_MouseLeave);
            // 
            // bMinimize
            // 
            this.bMinimize.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bMinimize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bMinimize.BackgroundImage")));
            this.bMinimize.BorderColor = System.Drawing.Color.Empty;
            this.bMinimize.FocusRectangleEnabled = true;
            this.bMinimize.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.bMinimize.Image = null;
            this.bMinimize.ImageBorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this.bMinimize.ImageBorderEnabled = false;
            this.bMinimize.ImageDropShadow = true;
            this.bMinimize.ImageFocused = ((System.Drawing.Image)(resources.GetObject("bMinimize.ImageFocused")));
            this.bMinimize.ImageInactive = ((System.Drawing.Image)(resources.GetObject("bMinimize.ImageInactive")));
            this.bMinimize.ImageMouseOver = ((System.Drawing.Image)(resources.GetObject("bMinimize.ImageMouseOver")));
            this.bMinimize.ImageNormal = ((System.Drawing.Image)(resources.GetObject("bMinimize.ImageNormal")));
            this.bMinimize.ImagePressed = ((System.Drawing.Image)(resources.GetObject("bMinimize.ImagePressed")));
            this.bMinimize.InnerBorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this.bMinimize.InnerBorderColor_Focus = System.Drawing.SystemColors.ButtonHighlight;
            this.bMinimize.InnerBorderColor_MouseOver = System.Drawing.SystemColors.ButtonHighlight;
            this.bMinimize.Location = new System.Drawing.Point(545, 17);
            this.bMinimize.Name = "bMinimize";
            this.bMinimize.OffsetPressedContent = true;
            this.bMinimize.Size = new System.Drawing.Size(14, 16);
            this.bMinimize.StretchImage = false;
            this.bMinimize.TabIndex = 15;
            this.bMinimize.TextDropShadow = true;
            this.bMinimize.UseVisualStyleBackColor = false;
            this.bMinimize.Click += new System.EventHandler(this.bMinimize_Click);
            // 
            // bClose
            // 
            this.bClose.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.bClose.FocusRectangleEnabled = true;
            this.bClose.Image = null;
            this.bClose.ImageBorderColor = System.Drawing.Color.WhiteSmoke;
            this.bClose.ImageBorderEnabled = false;
            this.bClose.ImageDropShadow = true;
            this.bClose.ImageFocused = ((System.Drawing.Image)(resources.GetObject("bClose.ImageFocused")));
            this.bClose.ImageInactive = ((System.Drawing.Image)(resources.GetObject("bClose.ImageInactive")));
            this.bClose.ImageMouseOver = ((System.Drawing.Image)(resources.GetObject("bClose.ImageMouseOver")));
            this.bClose.ImageNormal = ((System.Drawing.Image)(resources.GetObject("bClose.ImageNormal")));
            this.bClose.ImagePressed = ((System.Drawing.Image)(resources.GetObject("bClose.ImagePressed")));
            this.bClose.InnerBorderColor = System.Drawing.Color.LightGray;
            this.bClose.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.bClose.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.bClose.Location = new System.Drawing.Point(566, 18);
            this.bClose.Name = "bClose";
            this.bClose.OffsetPressedContent = true;
            this.bClose.Size = new System.Drawing.Size(17, 13);
            this.bClose.StretchImage = false;
            this.bClose.TabIndex = 16;
            this.bClose.TextDropShadow = true;
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // pnlSettings
            // 
            this.pnlSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSettings.BackgroundImage")));
            this.pnlSettings.Controls.Add(this.chkDir);
            this.pnlSettings.Controls.Add(this.bCancelSettings);
            this.pnlSettings.Controls.Add(this.bSaveSettings);
            this.pnlSettings.Controls.Add(this.folderLbl);
            this.pnlSettings.Controls.Add(this.settingsLbl);
            this.pnlSettings.Controls.Add(this.bCloseSettings);
            this.pnlSettings.Controls.Add(this.tbPath);
            this.pnlSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(605, 297);
            this.pnlSettings.TabIndex = 19;
            this.pnlSettings.Visible = false;
            // 
            // chkDir
            // 
            this.chkDir.AutoSize = true;
            this.chkDir.BackColor = System.Drawing.Color.WhiteSmoke;
            this.chkDir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDir.BackgroundImage")));
            this.chkDir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkDir.Checked = true;
            this.chkDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDir.Font = new System.Drawing.Font("Arial", 9F);
            this.chkDir.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.chkDir.Location = new System.Drawing.Point(53, 208);
            this.chkDir.Name = "chkDir";
            this.chkDir.Size = new System.Drawing.Size(213, 19);
            this.chkDir.TabIndex = 23;
            this.chkDir.Text = "Open output folder after convertion";
            this.chkDir.UseVisualStyleBackColor = false;
            // 
            // bCancelSettings
            // 
            this.bCancelSettings.BackColor = System.Drawing.Color.Transparent;
            this.bCancelSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bCancelSettings.BackgroundImage")));
            this.bCancelSettings.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.bCancelSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.bCancelSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.bCancelSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCancelSettings.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.bCancelSettings.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.bCancelSettings.Location = new System.Drawing.Point(444, 190);
            this.bCancelSettings.Name = "bCancelSettings";
            this.bCancelSettings.Size = new System.Drawing.Size(106, 37);
            this.bCancelSettings.TabIndex = 7;
            this.bCancelSettings.Text = "Cancel";
            this.bCancelSettings.UseVisualStyleBackColor = false;
            this.bCancelSettings.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // bSaveSettings
            // 
            this.bSaveSettings.BackColor = System.Drawing.Color.Transparent;
            this.bSaveSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bSaveSettings.BackgroundImage")));
            this.bSaveSettings.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.bSaveSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.bSaveSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.bSaveSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSaveSettings.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bSaveSettings.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.bSaveSettings.Location = new System.Drawing.Point(333, 190);
            this.bSaveSettings.Name = "bSaveSettings";
            this.bSaveSettings.Size = new System.Drawing.Size(106, 37);
            this.bSaveSettings.TabIndex = 6;
            this.bSaveSettings.Text = "Save";
            this.bSaveSettings.UseVisualStyleBackColor = false;
            this.bSaveSettings.Click += new System.EventHandler(this.bSaveSettings_Click);
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.BackColor = System.Drawing.Color.Transparent;
            this.folderLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.folderLbl.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.folderLbl.Location = new System.Drawing.Point(54, 107);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new System.Drawing.Size(73, 15);
            this.folderLbl.TabIndex = 5;
            this.folderLbl.Text = "Output path:";
            // 
            // settingsLbl
            // 
            this.settingsLbl.AutoSize = true;
            this.settingsLbl.BackColor = System.Drawing.Color.Transparent;
            this.settingsLbl.Font = new System.Drawing.Font("Arial Narrow", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.settingsLbl.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.settingsLbl.Location = new System.Drawing.Point(50, 41);
            this.settingsLbl.Name = "settingsLbl";
            this.settingsLbl.Size = new System.Drawing.Size(113, 37);
            this.settingsLbl.TabIndex = 4;
            this.settingsLbl.Text = "Settings";
            // 
            // bCloseSettings
            // 
            this.bCloseSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bCloseSettings.BackgroundImage")));
            this.bCloseSettings.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.bCloseSettings.FocusRectangleEnabled = true;
            this.bCloseSettings.Image = null;
            this.bCloseSettings.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.bCloseSettings.ImageBorderEnabled = false;
            this.bCloseSettings.ImageDropShadow = true;
            this.bCloseSettings.ImageFocused = ((System.Drawing.Image)(resources.GetObject("bCloseSettings.ImageFocused")));
            this.bCloseSettings.ImageInactive = ((System.Drawing.Image)(resources.GetObject("bCloseSettings.ImageInactive")));
            this.bCloseSettings.ImageMouseOver = ((System.Drawing.Image)(resources.GetObject("bCloseSettings.ImageMouseOver")));
            this.bCloseSettings.ImageNormal = ((System.Drawing.Image)(resources.GetObject("bCloseSettings.ImageNormal")));
            this.bCloseSettings.ImagePressed = ((System.Drawing.Image)(resources.GetObject("bCloseSettings.ImagePressed")));
            this.bCloseSettings.InnerBorderColor = System.Drawing.Color.LightGray;
            this.bCloseSettings.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.bCloseSettings.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.bCloseSettings.Location = new System.Drawing.Point(544, 40);
            this.bCloseSettings.Name = "bCloseSettings";
            this.bCloseSettings.OffsetPressedContent = true;
            this.bCloseSettings.Size = new System.Drawing.Size(15, 14);
            this.bCloseSettings.StretchImage = false;
            this.bCloseSettings.TabIndex = 1;
            this.bCloseSettings.TextDropShadow = true;
            this.bCloseSettings.UseVisualStyleBackColor = true;
            this.bCloseSettings.Click += new System.EventHandler(this.bCloseSettings_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMain.BackgroundImage")));
            this.pnlMain.Controls.Add(this.bConvert);
            this.pnlMain.Controls.Add(this.bHelp);
            this.pnlMain.Controls.Add(this.bSettings);
            this.pnlMain.Controls.Add(this.lConvert);
            this.pnlMain.Controls.Add(this.lExample);
            this.pnlMain.Controls.Add(this.lUrl);
            this.pnlMain.Controls.Add(this.cbConvert);
            this.pnlMain.Controls.Add(this.lbFormat);
            this.pnlMain.Controls.Add(this.bFormat);
            this.pnlMain.Controls.Add(this.tbFormat);
            this.pnlMain.Controls.Add(this.bClose);
            this.pnlMain.Controls.Add(this.bMinimize);
            this.pnlMain.Controls.Add(this.tbLink);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(605, 297);
            this.pnlMain.TabIndex = 2;
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            this.pnlMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseDown);
            // 
            // lConvert
            // 
            this.lConvert.AutoSize = true;
            this.lConvert.BackColor = System.Drawing.Color.Transparent;
            this.lConvert.Font = new System.Drawing.Font("Arial", 9F);
            this.lConvert.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.lConvert.Location = new System.Drawing.Point(53, 183);
            this.lConvert.Name = "lConvert";
            this.lConvert.Size = new System.Drawing.Size(65, 15);
            this.lConvert.TabIndex = 25;
            this.lConvert.Text = "Convert to:";
            // 
            // lExample
            // 
            this.lExample.AutoSize = true;
            this.lExample.BackColor = System.Drawing.Color.Transparent;
            this.lExample.Font = new System.Drawing.Font("Arial", 7.5F);
            this.lExample.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.lExample.Location = new System.Drawing.Point(52, 147);
            this.lExample.Name = "lExample";
            this.lExample.Size = new System.Drawing.Size(228, 13);
            this.lExample.TabIndex = 24;
            this.lExample.Text = "(Example: http://www.youtube.com/watch?v=...)";
            // 
            // lUrl
            // 
            this.lUrl.AutoSize = true;
            this.lUrl.BackColor = System.Drawing.Color.Transparent;
            this.lUrl.Font = new System.Drawing.Font("Arial", 9F);
            this.lUrl.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.lUrl.Location = new System.Drawing.Point(53, 92);
            this.lUrl.Name = "lUrl";
            this.lUrl.Size = new System.Drawing.Size(35, 15);
            this.lUrl.TabIndex = 23;
            this.lUrl.Text = "URL:";
            // 
            // cbConvert
            // 
            this.cbConvert.AutoSize = true;
            this.cbConvert.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cbConvert.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbConvert.BackgroundImage")));
            this.cbConvert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cbConvert.Checked = true;
            this.cbConvert.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbConvert.Font = new System.Drawing.Font("Arial", 9F);
            this.cbConvert.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.cbConvert.Location = new System.Drawing.Point(57, 247);
            this.cbConvert.Name = "cbConvert";
            this.cbConvert.Size = new System.Drawing.Size(100, 19);
            this.cbConvert.TabIndex = 22;
            this.cbConvert.Text = "Convert video";
            this.cbConvert.UseVisualStyleBackColor = false;
            // 
            // lbFormat
            // 
            this.lbFormat.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbFormat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbFormat.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.lbFormat.Items.AddRange(new object[] {
            "Apple iPhone 5 (best)  \r\n(1280*720, H.264, 3Mbit/s, AAC 160Kbit/s, 48 kHz)",
            "Apple iPhone 5 (best)  \r\n(960*640, H.264, 3Mbit/s, AAC 160Kbit/s, 48KHz)",
            "Apple iPhone 4S HD Video (best)  \r\n(1280*720, H.264, 3Mbit/s, AAC 160Kbit/s, 48 kHz)",
            "Apple iPhone 4 (best)  \r\n(960*640, H.264, 2.5Mbit/s, AAC 160Kbit/s, 48KHz)",
            "Apple iPhone 3G/3GS (best)  \r\n(480*320, H.264, 2.5Mbit/s, AAC 160Kbit/s, 48KHz)",
            "Apple iPhone 4 for HD TV (best)  \r\n(1280*720, H.264, 2.5Mbit/s, 720p, AAC 160Kbit/s, " +
                "48KHz)",
            "Apple iPhone 4 (standard)  \r\n(960*640, H.264, 1.5Mbit/s, AAC 128Kbit/s, 48KHz)",
            "Apple iPhone 3G/3GS (standard)  \r\n(480*320, H.264, 1.5Mbit/s, AAC 128Kbit/s, 48KHz)",
            "Apple iPhone 4, 3G/3GS for TV PAL (standard)  \r\n(576*520, H.264, 2.5Mbit/s, 576p, AA" +
                "C 128Kbit/s, 48KHz)",
            "Apple iPhone 4, 3G/3GS for TV NTSC (standard)  \r\n(486*440, H.264, 2.5Mbit/s, 480p, A" +
                "AC 128Kbit/s, 48KHz)",
            "Apple iPhone 4 (low)  \r\n(960*640, H.264, 0.75Mbit/s, AAC 128Kbit/s, 44.1KHz)",
            "Apple iPhone 3G/3GS (low)  \r\n(480*320, H.264, 0.75Mbit/s, AAC 128Kbit/s, 44.1KHz)"});
            this.lbFormat.Location = new System.Drawing.Point(54, 233);
            this.lbFormat.Name = "lbFormat";
            this.lbFormat.Size = new System.Drawing.Size(302, 54);
            this.lbFormat.TabIndex = 21;
            this.lbFormat.Visible = false;
            this.lbFormat.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_DrawItem);
            this.lbFormat.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBox_MeasureItem);
            this.lbFormat.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbFormat_SelectedIndexChanged);
            // 
            // bFormat
            // 
            this.bFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bFormat.BackgroundImage")));
            this.bFormat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.bFormat.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.bFormat.FocusRectangleEnabled = true;
            this.bFormat.Image = null;
            this.bFormat.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.bFormat.ImageBorderEnabled = false;
            this.bFormat.ImageDropShadow = true;
            this.bFormat.ImageFocused = ((System.Drawing.Image)(resources.GetObject("bFormat.ImageFocused")));
            this.bFormat.ImageInactive = ((System.Drawing.Image)(resources.GetObject("bFormat.ImageInactive")));
            this.bFormat.ImageMouseOver = ((System.Drawing.Image)(resources.GetObject("bFormat.ImageMouseOver")));
            this.bFormat.ImageNormal = ((System.Drawing.Image)(resources.GetObject("bFormat.ImageNormal")));
            this.bFormat.ImagePressed = ((System.Drawing.Image)(resources.GetObject("bFormat.ImagePressed")));
            this.bFormat.InnerBorderColor = System.Drawing.Color.LightGray;
            this.bFormat.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.bFormat.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.bFormat.Location = new System.Drawing.Point(333, 212);
            this.bFormat.Name = "bFormat";
            this.bFormat.OffsetPressedContent = true;
            this.bFormat.Size = new System.Drawing.Size(14, 13);
            this.bFormat.StretchImage = false;
            this.bFormat.TabIndex = 20;
            this.bFormat.TextDropShadow = true;
            this.bFormat.UseVisualStyleBackColor = true;
            this.bFormat.Click += new System.EventHandler(this.bFormat_Click);
            // 
            // tbFormat
            // 
            this.tbFormat.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbFormat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbFormat.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tbFormat.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.tbFormat.Location = new System.Drawing.Point(60, 204);
            this.tbFormat.Multiline = true;
            this.tbFormat.Name = "tbFormat";
            this.tbFormat.ReadOnly = true;
            this.tbFormat.Size = new System.Drawing.Size(268, 28);
            this.tbFormat.TabIndex = 19;
            this.tbFormat.Text = "Apple iPhone 5 (best)  \r\n(1280*720, H.264, 3Mbit/s, AAC 160Kbit/s, 48 kHz)";
            this.tbFormat.Click += new System.EventHandler(this.bFormat_Click);
            // 
            // cancel
            // 
            this.cancel.BackColor = System.Drawing.Color.Transparent;
            this.cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancel.BackgroundImage")));
            this.cancel.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.cancel.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.cancel.Location = new System.Drawing.Point(250, 182);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(106, 28);
            this.cancel.TabIndex = 7;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = false;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlProgress.BackgroundImage")));
            this.pnlProgress.Controls.Add(this.lConversion);
            this.pnlProgress.Controls.Add(this.lDownload);
            this.pnlProgress.Controls.Add(this.cancel);
            this.pnlProgress.Controls.Add(this.prbDownload);
            this.pnlProgress.Controls.Add(this.lDownConv);
            this.pnlProgress.Location = new System.Drawing.Point(0, 0);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(605, 297);
            this.pnlProgress.TabIndex = 19;
            this.pnlProgress.Visible = false;
            // 
            // lConversion
            // 
            this.lConversion.AutoSize = true;
            this.lConversion.BackColor = System.Drawing.Color.Transparent;
            this.lConversion.Font = new System.Drawing.Font("Arial", 13.25F);
            this.lConversion.Location = new System.Drawing.Point(244, 110);
            this.lConversion.Name = "lConversion";
            this.lConversion.Size = new System.Drawing.Size(101, 21);
            this.lConversion.TabIndex = 23;
            this.lConversion.Text = "Conversion";
            this.lConversion.Visible = false;
            // 
            // lDownload
            // 
            this.lDownload.AutoSize = true;
            this.lDownload.BackColor = System.Drawing.Color.Transparent;
            this.lDownload.Font = new System.Drawing.Font("Arial", 13.25F);
            this.lDownload.Location = new System.Drawing.Point(253, 110);
            this.lDownload.Name = "lDownload";
            this.lDownload.Size = new System.Drawing.Size(90, 21);
            this.lDownload.TabIndex = 24;
            this.lDownload.Text = "Download";
            this.lDownload.Visible = false;
            // 
            // prbDownload
            // 
            this.prbDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(51)))), ((int)(((byte)(46)))));
            this.prbDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("prbDownload.BackgroundImage")));
            this.prbDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(51)))), ((int)(((byte)(46)))));
            this.prbDownload.Location = new System.Drawing.Point(53, 143);
            this.prbDownload.Name = "prbDownload";
            this.prbDownload.Size = new System.Drawing.Size(497, 34);
            this.prbDownload.TabIndex = 3;
            this.prbDownload.Value = 0F;
            // 
            // lDownConv
            // 
            this.lDownConv.AutoSize = true;
            this.lDownConv.BackColor = System.Drawing.Color.Transparent;
            this.lDownConv.Font = new System.Drawing.Font("Arial", 13.25F);
            this.lDownConv.Image = ((System.Drawing.Image)(resources.GetObject("lDownConv.Image")));
            this.lDownConv.Location = new System.Drawing.Point(347, 110);
            this.lDownConv.Name = "lDownConv";
            this.lDownConv.Size = new System.Drawing.Size(0, 21);
            this.lDownConv.TabIndex = 19;
            // 
            // FormDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(605, 297);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormDownload";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrilaRel";
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormDownload_MouseMove);
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hover shows the accent color, and MouseLeave restores the grey.
        /// </summary>
        private void bSettings_MouseEnter(object sender, EventArgs e)
        {
            bSettings.ForeColor = Color.FromArgb(166, 51, 46);
        }

        private void bSettings_MouseLeave(object sender, EventArgs e)
        {
            bSettings.ForeColor = Color.FromArgb(120, 120, 120);
        }

        private void bHelp_MouseEnter(object sender, EventArgs e)
        {
            bHelp.ForeColor = Color.FromArgb(166, 51, 46);
        }

        private void bHelp_MouseLeave(object sender, EventArgs e)
        {
            bHelp.ForeColor = Color.FromArgb(120, 120, 120);
        }

        private void bConvert_MouseEnter(object sender, EventArgs e)
        {
            bConvert.FlatAppearance.BorderColor = Color.FromArgb(166, 51, 46);
        }

        private void bConvert_MouseLeave(object sender, EventArgs e)
        {
            bConvert.FlatAppearance.BorderColor = Color.FromArgb(160, 160, 160);
        }

        /// <summary>
        /// The text turns light grey while disabled and darker when enabled. tbLink_TextChanged and
        /// the finish handlers toggle Enabled.
        /// </summary>
        private void bConvert_EnabledChanged(object sender, EventArgs e)
        {
            if (bConvert.Enabled)
                bConvert.ForeColor = Color.FromArgb(120, 120, 120);
            else
                bConvert.ForeColor = Color.FromArgb(200, 200, 200);
        }
        #endregion
    }
}
