/*
 * Extracts the zip archive named by fInfo into the directory that fInfo gives, and reports
 * progress, errors and completion through delegates the caller sets. decodeSync reads entries one
 * by one, creates their subdirectories, skips any entry whose resolved path would leave the target
 * directory, and writes file contents through a shared 2048-byte buffer. decodeAsync runs the same
 * work on a thread pool thread, so the callbacks then run off the UI thread.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using CyleDor.MJFileInfo;
using System.IO;
using System.Threading;

namespace CyleDor.MJCommons {
	public class MJZipDecoder {
		public MJFileInfo.MJFileInfo fInfo {
			get; set;
		}
		private onIOCompleted completed;
		public onIOCompleted Completed {
			get {
				return completed;
			}
			set {
				completed = value;
			}
		}
		private onIOChanged changed;
		public onIOChanged Changed {
			get {
				return changed;
			}
			set {
				changed = value;
			}
		}
		private onIOError error;
		public onIOError Error {
			get {
				return error;
			}
			set {
				error = value;
			}
		}
		private DirectoryInfo CreateDirectory(string dirName) {
			DirectoryInfo instance = new DirectoryInfo(dirName);
			if (!instance.Exists) {
				instance.Create();
			}
			return instance;
		}
		/// <summary>
		/// Returns the part before the last separator, looking for a backslash first and falling
		/// back to a slash; "a/b/c.txt" gives "a/b", and "c.txt" gives an empty string, so no
		/// directory is made.
		/// </summary>
		private String GetDirectoryName(string path) {
			String t = String.Empty;
			Int32 index = path.LastIndexOf('\\');
			if (index <= 0) {
				index = path.LastIndexOf('/');
			}
			if (index > 0) {
				t = path.Substring(0, index);
			}
			return t;
		}
		private void CreateDirectory(DirectoryInfo root, string dir) {
			string name = GetDirectoryName(dir);
			if (string.IsNullOrEmpty(name)) {
				return;
			}
			if (!Directory.Exists(System.IO.Path.Combine(root.FullName, name))) {
				root.CreateSubdirectory(name);
			}
		}
		private bool IsInsideRoot(DirectoryInfo root, string path) {
			string rootPath = root.FullName;
			// The trailing separator stops a sibling such as C:\outx from counting as inside
			// C:\out.
			if (!rootPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) {
				rootPath += System.IO.Path.DirectorySeparatorChar;
			}
			return path.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase);
		}
		private void writeFile(ZipInputStream stream, byte[] data, FileInfo info) {
			using (FileStream fos = info.Create()) {
				while (true) {
					Int32 length = stream.Read(data, 0, data.Length);
					if (length == 0) {
						break;
					}
					fos.Write(data, 0, length);
				}
				fos.Close();
			}
		}
		public bool decodeSync() {
			if (fInfo == null) {
				return false;
			}
			FileStream fs = null;
			ZipInputStream stream = null;
			try {
				fs = new FileStream(fInfo.getTotalPath(), FileMode.Open, FileAccess.Read);
				stream = new ZipInputStream(fs);
				Byte[] data = new Byte[2048];
				DirectoryInfo root = CreateDirectory(fInfo.getPath());
				ZipEntry entry = stream.GetNextEntry();
				// The first entry that can't be written fails the decode once the rest are out.
				Exception failure = null;
				while (entry != null) {
					try {
						// Entry names are resolved to absolute paths so that names containing ..
						// can be checked against the root; rejected entries are skipped, and the
						// finally block still moves on to the next entry.
						string target = System.IO.Path.GetFullPath(System.IO.Path.Combine(root.FullName, entry.Name));
						if (!IsInsideRoot(root, target)) {
							continue;
						}
						CreateDirectory(root, entry.Name);
						FileInfo info = new FileInfo(target);
						while (info.Attributes != FileAttributes.Directory) {
							writeFile(stream, data, info);
							break;
						}
					} catch (Exception e) {
						if (failure == null) {
							failure = e;
						}
					} finally {
						if (fs.Length != 0 && Changed != null) {
							// Progress measures how much of the compressed file has been read:
							// 1024 of 4096 bytes reports 25.
							Changed((int)(fs.Position * 100 / fs.Length));
						}
						entry = stream.GetNextEntry();
					}
				}
				// Rethrowing passes the first entry failure to the outer catch, which reports it
				// through Error and returns false.
				if (failure != null) {
					throw failure;
				}
			} catch (Exception e) {
				if (Error != null) {
					Error(e);
				}
				return false;
			} finally {
				if (stream != null) {
					stream.Close();
					stream.Dispose();
					stream = null;
				}
				if (fs != null) {
					fs.Close();
					fs.Dispose();
					fs = null;
				}
			}
			return true;
		}
		public bool decodeAsync() {
			if (fInfo == null) {
				return false;
			}
			ThreadPool.QueueUserWorkItem(new WaitCallback(delegate {
				// Completed is called only when decoding succeeds; a true return only means the
				// work was queued.
				if (decodeSync() && Completed != null) {
					Completed(fInfo, true);
				}
			}));
			return true;
		}
		public void dispose() {
			fInfo = null;
		}
	}
}
