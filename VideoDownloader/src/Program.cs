/*
 * Reads the command-line arguments into a CmdArgs and opens the download form with it; an argument
 * without a known marker is ignored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

namespace VideoDownloader
{    
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //Takes arguments from command line (id / type)
            bool hasId = false;
            string id = "";
            bool done = true;
            int type = 0;
            bool convert = true;
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Contains matches the marker anywhere, but the id is taken as everything
                    // after the first six characters, so YTMP3:abc123 gives abc123, and a bare
                    // YTMP3: leaves hasId false.
                    if (args[i].Contains("YTMP3:"))
                    {
                        //Removing prefix.
                        id = args[i].Substring(6);
                        hasId = id.Length > 0;
                    }
                    if (args[i].Contains("convert:"))
                    {
                        done = false;
                        try
                        {
                            // The rest after the eight-character marker is the type, e.g.
                            // convert:2 gives 2; a non-numeric or empty rest throws, which resets
                            // type to 0 and shows an error, but done stays cleared.
                            type = Convert.ToInt32(args[i].Substring(8));
                        }
                        catch (Exception)
                        {
                            type = 0;
                            MessageBox.Show("Wrong format of command line arguments.", "error");
                        }
                    }
                    // Only this argument sets convert to false, so it takes effect whatever the
                    // order of the arguments.
                    if (args[i].Contains("download"))
                    {
                        done = false;
                        convert = false;
                    }
                }
            }
            Application.Run(new FormDownload(new CmdArgs(hasId, id, done, convert, type)));
        }

        
    }    
}
