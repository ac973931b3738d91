using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System;

namespace VideoDownloader
{
	/// <summary>
	/// One progress report, built on the worker thread and read on the thread that handles
	/// ProgressChanged.
	/// </summary>
	public sealed class DownloaderEventArgs : EventArgs
	{
		public long BytesRead
        {
            get;
            private set;
        }

        public long TotalBytes
        {
            get;
            private set;
        }

        public long Speed
        {
            get;
            private set;
        }

        public Downloader.DownloaderState State
        {
            get;
            private set;
        }

        public string Message
        {
            get;
            private set;
        }

        public int Percent
        {
            get;
            private set;
        }

		public DownloaderEventArgs(Int64 bytesRead, Int64 totalBytes, Int64 speed, Downloader.DownloaderState state, string message)
		{
			BytesRead = bytesRead;
			TotalBytes = totalBytes;
			State = state;
			Message = message;
			Percent = 0;
			if (State != Downloader.DownloaderState.stopped && TotalBytes > 0) {
				// Integer percentage, for example 512000 of 2048000 bytes gives 25. It stays 0 for
				// a stopped report or when TotalBytes is 0, which also avoids a division by zero.
				Percent = Convert.ToInt32(BytesRead * 100 / TotalBytes);
			}
			Speed = speed;
		}
	}

	/// <summary>
	/// Runs one download at a time on a BackgroundWorker and, when a bar and label are given,
	/// mirrors progress on them.
	/// </summary>
	public sealed class Downloader
	{

		#region Constructors
		public Downloader()
		{
			InitBackgroundWorker();
			this.Progress = null;
		}

		public Downloader(PBar progressBar, Label lprogress)
		{
			this.lProgress = lprogress;
			this.Progress = progressBar;
			InitBackgroundWorker();
		}
		#endregion
		#region Public Members

		/// <summary>
		/// The current state of the download.
		/// </summary>
		public enum DownloaderState
        {
            stopped = -1,
            cancelled = 0,
            started = 1,
            resumed = 2,
            paused = 3,
            downloading = 4,
            completed = 5
        }
		#endregion

		#region Private Members

		private void InitBackgroundWorker()
		{
			isStopProcess = false;
			// This replaces the worker created by the field initializer and attaches the handlers
			// to the new instance only.
			bgwr = new BackgroundWorker();
			bgwr.WorkerSupportsCancellation = true;
			bgwr.WorkerReportsProgress = true;
			this.bgwr.DoWork += this.Download;
			this.bgwr.ProgressChanged += this.UpdateByWorker;
		}

		private int BufferLength = 2048;
		/// <summary>
		/// The backgroundworker responsible for asynchronously downloading the file.
		/// </summary>
		private BackgroundWorker bgwr = new BackgroundWorker();

		/// <summary>
		/// The current state of the download.
		/// </summary>
		private DownloaderState state = DownloaderState.stopped;

		private long oldSpeed = 0;
		/// <summary>
		/// Stopwatch for downloading speed checking
		/// </summary>
		private Stopwatch st = new Stopwatch();
		private int dscount = 0;

		private long DownloadSpeed {
			get {
				if (st.ElapsedMilliseconds > 1000) {
					long ms = st.ElapsedMilliseconds;
					st.Stop();
					st.Reset();
					st.Start();
					if (ms < 0)
						ms = 0;
					// The speed is recomputed only after more than one second, so ms is above 1000
					// here. Every read counts as one full buffer, so 600 reads of 2048 bytes over
					// 1200 ms give 1024 bytes per millisecond.
					oldSpeed = BufferLength * dscount / ms;
					dscount = 0;
				}
				// Between recalculations the last computed speed is returned and the read count
				// keeps growing.
				dscount = dscount + 1;
				return oldSpeed;
			}
		}

		private Stream strResponse;
		private FileStream strLocal;
		private HttpWebRequest webRequest;
		private HttpWebResponse webResponse;
		private string fileName;
		private Int64 fileSize;
		private Int64 startWriteFilePosition = 0;
		private bool isStopProcess = false;
		private bool goStop = false;
		private Int64 bytesWritten = 0;
		private bool goPause = false;

        public PBar Progress
        {
            get;
            private set;
        }

        public Label lProgress
        {
            get;
            private set;
        }

        public bool IsPaused
        {
            get;
            private set;
        }

        #endregion

        #region Events
        public event EventHandler<DownloaderEventArgs> UpdateProgress;

		/// <summary>
		/// Invokes the UpdateProgress eventhandler.
		/// </summary>
		private void OnUpdateProgress(DownloaderEventArgs e)
		{
			EventHandler<DownloaderEventArgs> handler = UpdateProgress;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler<DownloaderEventArgs> Finished;

		/// <summary>
		/// Invokes the Finished eventhandler.
		/// </summary>
		private void OnFinished(DownloaderEventArgs e)
		{
			EventHandler<DownloaderEventArgs> handler = Finished;
			if (handler != null)
				handler(this, e);

		}

		public event EventHandler<DownloaderEventArgs> ErrorOccured;

		/// <summary>
		/// Invokes the ErrorOccured eventhandler.
		/// </summary>
		private void OnError(DownloaderEventArgs e)
		{
            EventHandler<DownloaderEventArgs> handler = ErrorOccured;
            if (handler != null)
                handler(this, e);
		}

		/// <summary>
		/// Updates the percentage and calls the UpdateProgress and Finished event.
		/// </summary>
		private void UpdateByWorker(object sender, ProgressChangedEventArgs e)
		{
			var downloaderEArgs = (e.UserState as DownloaderEventArgs);
			if (downloaderEArgs != null) {
				// ProgressChanged runs through the context that RunWorkerAsync captured, which is
				// the UI thread when the download is started from a form. That makes it possible
				// to touch the bar and label here.
				state = downloaderEArgs.State;
                if (this.Progress != null)
                {
                    this.Progress.Value = downloaderEArgs.Percent;
                    lProgress.Text = downloaderEArgs.Percent + "%";
                }
				OnUpdateProgress(downloaderEArgs);
				if (downloaderEArgs.State == DownloaderState.completed) {
					OnFinished(downloaderEArgs);
				}
				// A stopped report counts as an error unless its message is exactly "Stopped", so
				// a user stop never raises ErrorOccured.
				if (downloaderEArgs.State == DownloaderState.stopped && downloaderEArgs.Message != "Stopped") {
					OnError(downloaderEArgs);
				}
			} else {
				state = DownloaderState.stopped;
                if (this.Progress != null)
                {
                    this.Progress.Value = 0;
                    lProgress.Text = "0%";
                }
				// Any report whose UserState is not a DownloaderEventArgs is shown as a stopped
				// download at 0%.
				OnUpdateProgress(new DownloaderEventArgs(0, 0, DownloadSpeed, DownloaderState.stopped, "Nothing"));
			}
		}
		#endregion

		#region Methods
		private void Reset()
		{
			goPause = false;
			goStop = false;
			startWriteFilePosition = 0;
			isStopProcess = false;
			state = DownloaderState.stopped;
			IsPaused = false;
			fileName = null;
		}

		/// <summary>
		/// Starts downloading the file for the given request.
		/// </summary>
		/// <param name="request">The request of the file.</param>
		/// <param name="DownloadToFullPath">The full path of the local file.</param>
		public void Start(HttpWebRequest request, string DownloadToFullPath)
		{
			//Just start when it's not downloading
			if (state == DownloaderState.stopped || state == DownloaderState.completed) {
				// A stopped run ends after its next buffer. It is awaited here, so that it still
				// sees its stop flag and path, and the worker is free for the new run.
				while (bgwr.IsBusy)
					Application.DoEvents();
				// Clears the pause and stop flags left over from a previous run before the new
				// request and path are stored.
				Reset();
				this.webRequest = request;
				this.fileName = DownloadToFullPath;
				if (File.Exists(fileName)) {
					// An existing file's length becomes the starting offset for the progress
					// totals.
					startWriteFilePosition = new FileInfo(fileName).Length;
				}
				this.IsPaused = false;
				try {
					bgwr.RunWorkerAsync();
				} catch (Exception e) {
					bgwr.CancelAsync();
					MessageBox.Show(e.Message, e.Source);
				}
			} else {
                MessageBox.Show("A download is already running. Please either stop the current download or await for its completion before starting a new one.", "Download in progress", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Stops the download.
		/// </summary>
		public void Stop()
		{
			try {
				// The worker sees this flag after its next buffer. The state is set to stopped
				// immediately in the finally block, so Start is accepted again.
				goStop = true;
				bgwr.CancelAsync();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Stop");
				isStopProcess = true;
				// With isStopProcess set, Download only reports "Stopped" and returns.
				bgwr.RunWorkerAsync();
			} finally {
				state = DownloaderState.stopped;
				startWriteFilePosition = 0;
			}
		}

		/// <summary>
		/// Pause/Resume the download.
		/// </summary>
		public void PauseResume()
		{
			if (bgwr != null) {
				if (state != DownloaderState.stopped && state != DownloaderState.cancelled) {
					if (!IsPaused) {
						try {
							goPause = true;
							IsPaused = true;
							// The worker checks goPause only between reads, so the response and
							// both streams are closed here as well.
							bgwr.ReportProgress(Convert.ToInt32(bytesWritten * 100 / fileSize + startWriteFilePosition),
								new DownloaderEventArgs(bytesWritten, fileSize + startWriteFilePosition, DownloadSpeed, DownloaderState.paused,
									"Paused"));
							webResponse.Close();
							strResponse.Close();
							strLocal.Close();
						} catch (Exception ex) {
							// ObjectDisposedException means the streams were already closed. The
							// pause is reported again, and if that report fails the state is set
							// directly.
							if (ex is ObjectDisposedException) {
								try {
									bgwr.ReportProgress(Convert.ToInt32(bytesWritten * 100 / fileSize + startWriteFilePosition),
										new DownloaderEventArgs(bytesWritten, fileSize + startWriteFilePosition, DownloadSpeed, DownloaderState.paused,
											"Paused"));
								} catch {
									state = DownloaderState.paused;
								}
							}
						}
					} else {
						goPause = false;
						IsPaused = false;
						// On resume the offset is taken again from the file's length on disk. If
						// the file is gone the offset stays 0 and the download starts over.
						startWriteFilePosition = 0;
						state = DownloaderState.resumed;
						if (File.Exists(fileName)) {
							startWriteFilePosition = new FileInfo(fileName).Length;
						} else {
							MessageBox.Show(string.Format("Nothing to resume.\nThe downloaded file {0} doesn't exist\nNew downloading process will be initiated after clicking \"Ok\"", fileName), "Resume error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						bgwr.RunWorkerAsync();
					}
				}
			} else {
				MessageBox.Show("A download does not appear to be in progress.", "Could not pause", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}


		/// <summary>
		/// Downloads the resource of the request to a local file.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void Download(object sender, DoWorkEventArgs e)
		{
			if (isStopProcess) {
				goPause = false;
				bgwr.ReportProgress(0, new DownloaderEventArgs(0, 0, DownloadSpeed, DownloaderState.stopped, "Stopped"));
				isStopProcess = false;
				return;
			}

			try {
				// Convert.ToInt32 throws OverflowException for an existing file longer than
				// int.MaxValue bytes, and the catch below reports that as a download error.
				int position = Convert.ToInt32(startWriteFilePosition);
				// A resumed download skips this first "Started" report.
				if (state != DownloaderState.resumed && state != DownloaderState.stopped) {
					//firstly notify that the downloader is started. other thread can know this and can show appropriate message
					bgwr.ReportProgress(0, new DownloaderEventArgs(position, fileSize + position, DownloadSpeed, DownloaderState.started,
							"Started"));
				} else if (state == DownloaderState.stopped) {
					bgwr.ReportProgress(0, new DownloaderEventArgs(0, 0, DownloadSpeed, DownloaderState.started,
							"Started"));
				}
				//Init webResponse
				this.webResponse = (HttpWebResponse)webRequest.GetResponse();
				// An answer that is not video raises ErrorOccured and ends the run.
				if (!webResponse.ContentType.Contains("video")) {
					bgwr.ReportProgress(-1, new DownloaderEventArgs(fileSize, fileSize, DownloadSpeed, DownloaderState.stopped,
					"Download Error"));
					return;
				}
				// Only a partial answer (a request with a range) continues the file on disk; a
				// whole answer writes it anew.
				if (webResponse.StatusCode != HttpStatusCode.PartialContent)
					position = 0;
				// ContentLength is -1 when the server sends no length. The stream is then read
				// to its end.
				fileSize = this.webResponse.ContentLength; //TotalBytesToReceive
				if (fileSize != 0L) {
					this.strResponse = webResponse.GetResponseStream();
					//Init localFile
					if (position == 0)
						this.strLocal = new FileStream(this.fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
					else
						this.strLocal = new FileStream(this.fileName, FileMode.Append, FileAccess.Write, FileShare.Read);

					//Let's start writing the file
					bgwr.ReportProgress(Convert.ToInt32(strLocal.Length * 100 / fileSize + position),
						new DownloaderEventArgs(strLocal.Length, fileSize + position, DownloadSpeed, DownloaderState.started,
							"Started"));

					int byteSize;
					byte[] downBuffer = new byte[BufferLength];
					st.Start();
					while ((byteSize = strResponse.Read(downBuffer, 0, downBuffer.Length)) > 0) {
						//Now write file with byte size
						this.strLocal.Write(downBuffer, 0, byteSize);

						bytesWritten = strLocal.Length;
						// The bar shows DownloaderEventArgs.Percent, which stays 0 while the size is
						// unknown.
						var progress = new DownloaderEventArgs(bytesWritten, fileSize + position, DownloadSpeed,
								DownloaderState.downloading, "Downloading");
						bgwr.ReportProgress(progress.Percent, progress);

						//Teoretically if the download is paused or stopped,
						//do your stuff when this happens
						if (goPause) {
							progress = new DownloaderEventArgs(bytesWritten, fileSize + position, DownloadSpeed, DownloaderState.paused,
									"Paused");
							bgwr.ReportProgress(progress.Percent, progress);

							// Returning here still runs the finally block, which closes both
							// streams and stops the stopwatch.
							return;
						}

						if (goStop) {
							bgwr.ReportProgress(0, new DownloaderEventArgs(0, 0, DownloadSpeed, DownloaderState.stopped, "Stopped"));
							return;
						}
						if (bgwr.CancellationPending) {
							bgwr.ReportProgress(0,
								new DownloaderEventArgs(0, 0, DownloadSpeed, DownloaderState.cancelled, "Cancelled"));
							return;
						}
					}

				}
				if (!bgwr.CancellationPending) {
					fileSize = fileSize + position;
					bgwr.ReportProgress(100,
						new DownloaderEventArgs(fileSize, fileSize, DownloadSpeed, DownloaderState.completed,
							"Download Completed"));
				}

			} catch (Exception err) {
				// A pause closes the streams under a read; the run then ends as paused, which
				// PauseResume has reported already.
				if (goPause)
					return;
				bgwr.ReportProgress(-1, new DownloaderEventArgs(fileSize, fileSize, DownloadSpeed, DownloaderState.stopped,
						"Download Error"));
				MessageBox.Show(err.Message, "Download error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			} finally {

                if (webResponse != null)
                    webResponse.Close();
                if (strResponse != null)
                    strResponse.Close();
                if (strLocal != null)
                    strLocal.Close();
				st.Stop();
				// Only a stop deletes the partial file; a pause keeps it so that a resume can
				// measure its length.
				if (goStop) {
					File.Delete(fileName);
				}
			}
		}
        #endregion

    }
}
