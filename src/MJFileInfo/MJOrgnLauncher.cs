using CyleDor.MJCommons;

namespace CyleDor.MJFileInfo
{
    /// <summary>
    /// The game's own resource launcher in the game folder.
    /// </summary>
    public class MJOrgnLauncher : MJFileInfo
    {
        public override string getFileName()
        {
            return "lineage.exe";
        }



        public override string getPath()
        {
            return MJL1Path.getPath();
        }
    }
}
