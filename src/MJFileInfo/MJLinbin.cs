using CyleDor.MJCommons;

namespace CyleDor.MJFileInfo
{
    /// <summary>
    /// The game's client binary in the game folder.
    /// </summary>
    public class MJLinbin : MJFileInfo
    {
        public override string getFileName()
        {
            return "LINALL.BIN";
        }



        public override string getPath()
        {
            return MJL1Path.getPath();
        }
    }
}
