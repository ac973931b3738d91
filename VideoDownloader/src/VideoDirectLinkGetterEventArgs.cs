/*
 * Carries either the outcome of a VideoDirectLinkGetter run or a progress tick to its event
 * handlers. The seven-argument constructor builds outcomes and the two-argument constructor builds
 * ticks.
 */
using System;
using System.Collections.Generic;
using System.Net;


namespace VideoDownloader
{
    public sealed class VideoDirectLinkGetterEventArgs : EventArgs
    {
        public string DirectLink { get; private set; }
        public HttpWebRequest DownloadRequest { get; private set; }
        public CookieCollection Cookies { get; private set; }
        public string FileName { get; private set; }
        public string Title { get; private set; }
        public string Content { get; private set; }
        public int Progress { get; private set; }
        public int Status { get; private set; }
        private List<string> URLs { get; set; }
        /// <summary>
        /// Progress is fixed at -1 here, which tells an outcome apart from a tick.
        /// </summary>
        public VideoDirectLinkGetterEventArgs(HttpWebRequest request, string fileName, string title, string content, int status, List<string> urls, CookieCollection cookies)
        {
            Cookies = cookies;
            DownloadRequest = request;
            FileName = fileName;
            Title = title;
            Content = content;
            Status = status;
            URLs = urls;
            Progress = -1;
        }
        /// <summary>
        /// Only progress and status are set here; every reference property stays null.
        /// </summary>
        public VideoDirectLinkGetterEventArgs(int progress, int status)
        {
            Progress = progress;
            Status = status;
        }
    }
}
