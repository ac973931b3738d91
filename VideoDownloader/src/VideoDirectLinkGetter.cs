/*
 * Runs a VideoParser lookup on a BackgroundWorker and turns its reports into three events.
 * BeginInspectURL packs URL, login, password and an optional quality into an object array, builds
 * a fresh worker and starts Parse. Parse fetches the video data and asks the parser for a download
 * request. WorkerProgressChanged turns a result object at 100 into LinkReceived and one at -1 into
 * ErrorOccured, and turns a string status into Processing. IsActive lets one run start at a time,
 * and Stop clears it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VideoDownloader
{
    public sealed class VideoDirectLinkGetter
    {
        /// <summary>
        /// Optional bar, null unless a constructor received one; it is set to 100 when a link
        /// arrives and to 0 on error, and intermediate percentages never reach it.
        /// </summary>
        public ProgressBar Progress
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Set by BeginInspectURL and cleared by Stop or by the end of the current run; while true,
        /// further BeginInspectURL calls do nothing and parser progress is forwarded.
        /// </summary>
        public bool IsActive
        {
            get;
            private set;
        }
        
        /// <summary>
        /// A new worker per run lets the next RunWorkerAsync start even while a stopped worker is
        /// still busy; the old worker keeps its handlers, which is why they check their sender.
        /// </summary>
        private void InitParser()
        {
            Parser = new BackgroundWorker();
            Parser.WorkerSupportsCancellation = true;
            Parser.WorkerReportsProgress = true;
            Parser.DoWork += Parse;
            Parser.ProgressChanged += WorkerProgressChanged;
            
            IsStopped = false;
        }
        
        VideoParser videoParser = new VideoParser();
        
        BackgroundWorker Parser = new BackgroundWorker();
        
        public VideoDirectLinkGetter()
        {
            InitParser();
            videoParser.Parsing += Parsing;
            videoParser.PriorityFormat = VideoParser.VideoFormat.flv;
        }
        
        public VideoDirectLinkGetter(VideoParser.VideoFormat priorityFormat)
        {
            InitParser();
            videoParser.Parsing += Parsing;
            videoParser.PriorityFormat = priorityFormat;
        }
        
        public VideoDirectLinkGetter(ProgressBar progressBar)
        {
            InitParser();
            videoParser.Parsing += Parsing;
            videoParser.PriorityFormat = VideoParser.VideoFormat.flv;
            Progress = progressBar;
        }
        
        public VideoDirectLinkGetter(VideoParser.VideoFormat priorityFormat, ProgressBar progressBar)
        {
            InitParser();
            videoParser.Parsing += Parsing;
            videoParser.PriorityFormat = priorityFormat;
            Progress = progressBar;
        }
        
        /// <summary>
        /// The argument array holds the URL at 0, the login at 1 and the password at 2.
        /// </summary>
        private void Parse(object sender, DoWorkEventArgs e)
        {
            // The run reports through its own worker, so that Stop, which cancels it, ends its reports.
            var worker = (BackgroundWorker)sender;
            try
            {
                System.Net.HttpWebRequest request = null;
                string fileName = null;
                int status = 0;
                object[] vars = e.Argument as object[];
                worker.ReportProgress(0, "Getting video data");
                // Element 3 exists only when the quality overload started the run; otherwise the
                // parser's quality is reset to null.
                videoParser.Quality = vars.Length > 3 ? (VideoParser.VideoQuality?)vars[3] : null;
                if (videoParser.GetVideoData(vars[0] as string, vars[1] as string, vars[2] as string))
                {
                    worker.ReportProgress(80, "Parsing for direct url");
                    
                    request = videoParser.GetVideoRequest(out fileName, out status);
                    
                    if(request != null)
                    {
                        worker.ReportProgress(99, "Cancelling");
                        // The result carries the request, file name, title, response content,
                        // status, available URLs and the parser's collection as cookies; the
                        // string report that follows ends as a Processing event.
                        worker.ReportProgress(100, new VideoDirectLinkGetterEventArgs(request, fileName, videoParser.VideoTitle, videoParser.ResponseContent, status, videoParser.AvailableVideoURLs(), videoParser.collection));
                        worker.ReportProgress(100, "Done");
                    }
                    else
                    {
                        videoParser.GetVideoRequest(out fileName, out status);
                        // Failure reports carry only the response content and the status; every
                        // other field is null.
                        worker.ReportProgress(-1, new VideoDirectLinkGetterEventArgs(null, null, null, videoParser.ResponseContent, status, null, null));
                    }
                }
                else
                {
                    videoParser.GetVideoRequest(out fileName, out status);
                    worker.ReportProgress(-1, new VideoDirectLinkGetterEventArgs(null, null, null, videoParser.ResponseContent, status, null, null));
                }
            }
            catch (Exception ex)
            {
                // An exception shows a message box and raises ErrorOccured.
                MessageBox.Show(ex.Message, ex.Source);
                worker.ReportProgress(-1, new VideoDirectLinkGetterEventArgs(null, null, null, videoParser.ResponseContent, (int)VideoParser.Status.Processing, null, null));
            }
            finally
            {
                // Cleared in finally so BeginInspectURL accepts a new run even after an exception.
                // A run left behind by Stop leaves the flag to the run that replaced it.
                if (worker == Parser)
                    IsActive = false;
            }
        }
        
        private void WorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {   
            // The reports of a stopped run are dropped, so no link arrives after Stop.
            if (((BackgroundWorker)sender).CancellationPending)
                return;
            VideoDirectLinkGetterEventArgs args = e.UserState as VideoDirectLinkGetterEventArgs;
            if (args != null)
            {
                // A result object at any percentage other than 100 or -1 raises no event.
                if (e.ProgressPercentage == 100)
                {
                    if (Progress != null) Progress.Value = e.ProgressPercentage;
                    OnLinkReceived(args);
                    return;
                }
                if (e.ProgressPercentage == -1)
                {
                    if (Progress != null) Progress.Value = 0;
                    OnError(args);
                    return;
                }
            }
            else
            {
                // String states, including statuses forwarded from the parser, become a Processing
                // event with only the percent; the text itself is not passed on.
                if (e.UserState is string)
                {
                    OnProcessing(new VideoDirectLinkGetterEventArgs(e.ProgressPercentage, (int)VideoParser.Status.Processing ));
                    return;
                }
                // A null or other non-string state counts as an error with empty content.
                if (Progress != null) Progress.Value = 0;
                OnError(new VideoDirectLinkGetterEventArgs(null, null, null, "", (int)VideoParser.Status.Processing, null, null));
            }
        }
        
        public event EventHandler<VideoDirectLinkGetterEventArgs> LinkReceived;
        public event EventHandler<VideoDirectLinkGetterEventArgs> ErrorOccured;
        public event EventHandler<VideoDirectLinkGetterEventArgs> Processing;
        
        private void OnLinkReceived(VideoDirectLinkGetterEventArgs e)
        {
            EventHandler<VideoDirectLinkGetterEventArgs> handler = LinkReceived;
            if(handler != null) handler(this, e);
        }
        private void OnError(VideoDirectLinkGetterEventArgs e)
        {
            EventHandler<VideoDirectLinkGetterEventArgs> handler = ErrorOccured;
            if(handler != null) handler(this, e);            
        }
        private void OnProcessing(VideoDirectLinkGetterEventArgs e)
        {
            EventHandler<VideoDirectLinkGetterEventArgs> handler = Processing;
            if(handler != null) handler(this, e);
        }
        /// <summary>
        /// Forwards the parser's own progress through the current worker, but only while a run is
        /// active.
        /// </summary>
        private void Parsing(object sender, VideoParserEventArgs e)
        {
            if (IsActive)
            {
                Parser.ReportProgress(e.Percent, e.Status);
            }            
        }
        
        /// <summary>
        /// A call made while a run is active is ignored without any signal, so callers can check
        /// IsActive first.
        /// </summary>
        public void BeginInspectURL(string URL, string Login, string Password)
        {
            if (!IsActive)
            {
                InitParser();
                IsActive = true;
                Parser.RunWorkerAsync(new object[] { URL, Login, Password });
            }
        }
        public void BeginInspectURL(string URL, string Login, string Password, VideoParser.VideoQuality Quality)
        {
            if (!IsActive)
            {
                InitParser();
                IsActive = true;
                Parser.RunWorkerAsync(new object[] { URL, Login, Password, Quality });
            }
        }
        
        /// <summary>
        /// True from Stop until the next run starts, because InitParser clears it.
        /// </summary>
        public bool IsStopped { get; private set;}
        
        /// <summary>
        /// Cancellation is only requested: Parse never checks it, so the stopped run works on to
        /// its end while its reports are dropped. Clearing IsActive lets BeginInspectURL start a
        /// new run at once.
        /// </summary>
        public void Stop()
        {
            try
            {
                IsActive = false;
                IsStopped = true;
                Parser.CancelAsync();
            }
            catch (Exception)
            {
            }
        }
        
        
    }
}
