/*
 * Names a fixed executable whose folder comes from MJL1Path.getPath rather than the launcher
 * directory, so every inherited helper acts there.
 */
using CyleDor.MJCommons;

namespace CyleDor.MJFileInfo
{
    public class MJL1Launcher : MJFileInfo
    {
        /// <summary>
        /// getFileName returns this static name, so code can refer to the name without an instance.
        /// </summary>
        public static readonly string NAME = "Lineage_setResource.exe";

        public MJL1Launcher()
        {

        }



        public MJL1Launcher(string u, string v) : base(u, v)
        {

        }



        public override string getFileName()
        {
            return NAME;
        }



        public override string getPath()
        {
            return MJL1Path.getPath();
        }
    }
}
