/*
 * Carries one progress percent and one status text, both fixed at construction, as the payload of
 * a parser progress event.
 */
using System;

namespace VideoDownloader
{
    public sealed class VideoParserEventArgs : EventArgs
    {
        public string Status { get; private set; }
        public int Percent { get; private set; }
        public VideoParserEventArgs(int percent, string status)
        {
            Percent = percent;
            Status = status;
        }
    }
}
