using System;
using System.IO;

namespace CyleDor.MJCommons
{
    public class MJL1Path
    {
        /// <summary>
        /// The game folder with a trailing separator. The launcher only starts in the folder that
        /// holds the game client, so that folder is the working directory.
        /// </summary>
        public static string getPath()
        {
            string path = Environment.CurrentDirectory;
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;
            return path;
        }
    }
}
