/*
 * Points to the launcher executable's file name with ".tmp" appended, kept in the launcher
 * directory inherited from the base class; for example, "Launcher.exe" becomes "Launcher.exe.tmp".
 */
using System.IO;

namespace CyleDor.MJFileInfo
{
    public class MJConnectorTmp : MJFileInfo
    {
        public MJConnectorTmp()
        {

        }



        public MJConnectorTmp(string u, string v) : base(u, v)
        {

        }



        public override string getFileName()
        {
            return string.Format("{0}{1}",
                    Path.GetFileName(LauncherStartup.LauncherProgram.executablePath),
                    ".tmp");
        }
    }
}
