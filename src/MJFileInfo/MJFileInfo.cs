/*
 * Describes a downloadable file by its Url and expected version Ver. Subclasses override
 * getFileName, and some also override getPath, so the shared helpers act on the right disk
 * location. Every helper goes through getTotalPath, which joins getPath and getFileName. The
 * helpers delete the file, create its folder, hide it, or compare the file's embedded FileVersion
 * against Ver.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace CyleDor.MJFileInfo
{
    public class MJFileInfo
    {
        /// <summary>
        /// The negative values mean the check could not be made, while EQUALS and NON_EQUALS come
        /// from an actual comparison.
        /// </summary>
        public enum VERSION_STATUS
        {
            EQUALS = 0,             //버전이 동일
            NON_EQUALS = 1,         //버전이 다름
            INVALID_FILE = -1,      //파일이 존재하지 않음
            INVALID_PATH = -2,
        }

        private string url;
        private string ver;

        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        public string Ver
        {
            get
            {
                return ver;
            }
            set
            {
                ver = value;
            }
        }



        public MJFileInfo()
        {
            Url = string.Empty;
            Ver = string.Empty;
        }



        public MJFileInfo(string u, string v)
        {
            Url = u;
            Ver = v;
        }



        public virtual string getFileName()
        {
            return "RALRAREX.FORMAT";
        }



        public virtual string getPath()
        {
            return Path.GetDirectoryName(LauncherStartup.LauncherProgram.executablePath);
        }



        /// <summary>
        /// The result always uses a backslash separator, so a directory of "C:\\Game" and a file of
        /// "a.exe" give "C:\\Game\\a.exe".
        /// </summary>
        public virtual string getTotalPath()
        {
            return string.Format("{0}\\{1}",
                    getPath(),
                    getFileName());
        }



        public void delete()
        {
            string p = getTotalPath();
            // The loop runs at most once because both paths leave it, so it works as a guarded
            // single delete that does nothing when the file is missing.
            while (!string.IsNullOrEmpty(p))
            {
                if (!File.Exists(p))
                    break;

                File.Delete(p);
                break;
            }
        }



        public void createDirectory()
        {
            string path = getPath();
            if (string.IsNullOrEmpty(path))
                return;

            if (Directory.Exists(path))
                return;

            Directory.CreateDirectory(path);
        }



        public void hidden()
        {
            string path = getTotalPath();

            if (string.IsNullOrEmpty(path))
                return;

            if (!File.Exists(path))
                return;

            FileInfo fi = new FileInfo(path);
            // OR-ing keeps the file's existing attributes and only adds Hidden.
            fi.Attributes |= FileAttributes.Hidden;
        }



        public VERSION_STATUS isVersion()
        {
            string path = getTotalPath();
            if (string.IsNullOrEmpty(path))
                return VERSION_STATUS.INVALID_PATH;

            if (!File.Exists(path))
                return VERSION_STATUS.INVALID_FILE;
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(path);

            // When Ver is empty or the file has no version resource, equalsVersion returns false,
            // so the result is NON_EQUALS rather than an error.
            if (!equalsVersion(Ver, fvi.FileVersion))
                return VERSION_STATUS.NON_EQUALS;

            return VERSION_STATUS.EQUALS;
        }



        public bool equalsVersion(string v1, string v2)
        {
            if (string.IsNullOrEmpty(v1))
                return false;

            if (!string.IsNullOrEmpty(v2))
                return (v1.CompareTo(v2) == 0);

            return false;
        }



        /// <summary>
        /// Both Url and Ver must be non-empty for the entry to be usable.
        /// </summary>
        public virtual bool isValid()
        {
            return (!string.IsNullOrEmpty(Url) && !string.IsNullOrEmpty(Ver));
        }
    }
}
