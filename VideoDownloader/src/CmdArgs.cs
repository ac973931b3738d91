/*
 * Holds the command-line settings passed to the download form. The default constructor sets done
 * to false, while Program starts it at true and clears it only for a convert: or download
 * argument.
 */
namespace VideoDownloader
{
    public class CmdArgs
    {
        public bool _hasId;
        public bool _convert;
        public string _id;
        public int _type;
        public bool _done;

        public CmdArgs()
        {
            _hasId = false;
            _convert = true;
            _id = "";
            _type = 0;
            _done = false;
        }

        public CmdArgs(bool hasId, string id, bool done, bool convert, int type)
        {
            _hasId = hasId;
            _convert = convert;
            _id = id;
            _type = type;
            _done = done;
        }
    }
}
