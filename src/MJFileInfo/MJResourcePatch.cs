using CyleDor.MJCommons;

namespace CyleDor.MJFileInfo
{
    /// <summary>
    /// The patch archive, unpacked into the game folder in the game folder.
    /// </summary>
    public class MJResourcePatch : MJFileInfo
    {
        public override string getFileName()
        {
            return "ResourcePatch.zip";
        }



        public override string getPath()
        {
            return MJL1Path.getPath();
        }
    }
}
