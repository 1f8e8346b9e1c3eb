/*
 * Names the file after the running launcher executable in its own directory, and can produce a
 * matching temporary-file descriptor.
 */
using System.IO;

namespace CyleDor.MJFileInfo
{
    public class MJConnector : MJFileInfo
    {
        public MJConnector()
        {

        }



        public MJConnector(string u, string v) : base(u, v)
        {

        }



        public override string getFileName()
        {
            return Path.GetFileName(LauncherStartup.LauncherProgram.executablePath);
        }



        /// <summary>
        /// The copy carries the same Url and Ver, and it resolves to the same name with ".tmp"
        /// appended, in the same directory.
        /// </summary>
        public MJConnectorTmp toTemp()
        {
            return new MJConnectorTmp(Url, Ver);
        }
    }
}
