namespace CyleDor.MJFileInfo
{
    /// <summary>
    /// The server's music, kept beside the launcher.
    /// </summary>
    public class MJMusic : MJFileInfo
    {
        public override string getFileName()
        {
            return "Music.mp3";
        }
    }
}
