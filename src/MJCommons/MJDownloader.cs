/*
 * Downloads the file described by fInfo, either on the caller's thread or on a pool thread. The
 * data goes to a temporary file next to the target, which replaces the target only after the whole
 * download succeeds. The async variant calls the sync one and then reports the file and the result
 * through Completed.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace CyleDor.MJCommons
{
    /// <summary>
    /// Saves fInfo.Url at fInfo's total path, replacing the file that is there.
    /// </summary>
    public class MJDownloader
    {
        public MJFileInfo.MJFileInfo fInfo
        {
            get; set;
        }

        public bool IsHidden
        {
            get; set;
        }

        private onIOCompleted completed;
        public onIOCompleted Completed
        {
            get { return completed; }
            set { completed = value; }
        }



        /// <summary>
        /// The file is fetched beside its target first, so a failed download leaves the old file
        /// as it was.
        /// </summary>
        public bool downloadFileSync()
        {
            if (fInfo == null || string.IsNullOrEmpty(fInfo.Url))
                return false;

            string path = fInfo.getTotalPath();
            // For example, a target of LINALL.BIN is fetched as LINALL.BIN.download in the same
            // folder.
            string temp = path + ".download";
            try
            {
                fInfo.createDirectory();
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(fInfo.Url, temp);
                }
                // The old file is deleted first because File.Move throws when the destination
                // already exists.
                fInfo.delete();
                File.Move(temp, path);
                if (IsHidden)
                    fInfo.hidden();
                return true;
            }
            catch (Exception)
            {
                // Any exception, from the directory, the network or the move, ends here. The
                // leftover temp file is removed and false is returned.
                if (File.Exists(temp))
                    File.Delete(temp);
                return false;
            }
        }



        public bool downloadFileAsync()
        {
            // Only a null fInfo is refused here. An empty Url is still queued and reported to
            // Completed as a failure, so true means only that the work was queued.
            if (fInfo == null)
                return false;

            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate
            {
                bool success = downloadFileSync();
                // Completed runs on the pool thread, so a handler that updates controls has to
                // marshal to the UI thread.
                if (Completed != null)
                    Completed(fInfo, success);
            }));
            return true;
        }
    }
}
